/*
 * Adds two recruitment options to the town keep menu that trade the main hero's gold for troops in
 * the main party. On session launch, the behavior adds the options. Each option's condition
 * delegate greys it out while gold is below its cost. Each option's consequence calls a purchase
 * method that checks gold again, shows a message, deducts the cost and adds troops by character
 * id. No state is saved.
 */
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.GameMenus;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;


namespace tortosa
{
    public class AddBuyMenu : CampaignBehaviorBase
    {
        /// <summary>
        /// Price of the single-troop option. The 1000 shown in its menu label is literal text, so
        /// the label and this field must be changed together; the same holds for cohortCost and
        /// 5000.
        /// </summary>
        private int retinueCost = 1000;

        private int cohortCost = 5000;

        /// <summary>
        /// Looks up the character object by id and adds that many of it to the main party's member
        /// roster.
        /// </summary>
        public void AddTroopById(string id, int amount)
        {
            MobileParty.MainParty.AddElementToMemberRoster(CharacterObject.Find(id), amount, false);
        }

        public void AddEliteImperialRetinue()
        {
            this.AddTroopById("arbo2", 5 );
            this.AddTroopById(""  , 0);
            this.AddTroopById("" , 0);
            this.AddTroopById("", 0);
            this.AddTroopById(""  , 0);
            this.AddTroopById("", 0);
            this.AddTroopById(""  , 0);
            this.AddTroopById("", 0);
        }

        public void AddImperialRetinue()
        {
            this.AddTroopById("arbo2",  1);
            this.AddTroopById("", 0);
            this.AddTroopById("", 0);
            this.AddTroopById("", 0);
            this.AddTroopById("", 0);
            this.AddTroopById("", 0);
        }

        public void AddEliteCohort()
        {
            // Gold is checked again here because the menu condition only disables the option. With
            // 4999 gold this branch fails and nothing is deducted.
            if (Hero.MainHero.Gold >= this.cohortCost)
            {

                InformationManager.DisplayMessage(new InformationMessage("招募了5名托尔托萨女民兵.."));
                // The cost is taken before the troops are added; 6000 gold leaves the hero 1000.
                Hero.MainHero.ChangeHeroGold(-this.cohortCost);
                this.AddEliteImperialRetinue();
            }
            else
            {
                InformationManager.DisplayMessage(new InformationMessage("没有足够的钱用来招募.."));
            }
        }

        public void AddSimpleCohort()
        {
            if (Hero.MainHero.Gold >= this.retinueCost)
            {
                InformationManager.DisplayMessage(new InformationMessage("招募了1名托尔托萨女民兵.."));
                Hero.MainHero.ChangeHeroGold(-this.retinueCost);
                this.AddImperialRetinue();
            }
            else
            {
                InformationManager.DisplayMessage(new InformationMessage("没有足够的钱用来招募.."));
            }
        }

        private void OnSessionLaunched(CampaignGameStarter campaignGameStarter)
        {
            // The condition delegate runs when the menu is built. Returning true keeps the option
            // visible, while IsEnabled greys it out below the cost. The 4 and 5 passed to the two
            // calls set the options' places in the menu.
            campaignGameStarter.AddGameMenuOption("town_keep", "town_enter_entr_option", "{=tortosaS1}招募1名托尔托萨女民兵(1000{GOLD_ICON}第纳尔)",  delegate (MenuCallbackArgs args)
            {
                args.optionLeaveType = GameMenuOption.LeaveType.Trade;
                args.IsEnabled = (Hero.MainHero.Gold >= this.retinueCost);
                
                return true;
            },  delegate (MenuCallbackArgs args)
            {
                this.AddSimpleCohort();
            }, false, 4, false);
            campaignGameStarter.AddGameMenuOption("town_keep", "town_enter_entr_option", "{=tortosaS2}招募5名托尔托萨女民兵(5000{GOLD_ICON}第纳尔)", delegate (MenuCallbackArgs args)
            {
                args.optionLeaveType = GameMenuOption.LeaveType.Trade;
                args.IsEnabled = (Hero.MainHero.Gold >= this.cohortCost);

                return true;
            },  delegate (MenuCallbackArgs args)
            {
                this.AddEliteCohort();
            }, false, 5, false);
        }

        public override void RegisterEvents()
        {
            // The listener is non-serialized, so it is registered again on each load instead of
            // being saved.
            CampaignEvents.OnSessionLaunchedEvent.AddNonSerializedListener(this, this.OnSessionLaunched);
        }

        /// <summary>
        /// Nothing is synced, so both costs come from the field initializers in every session.
        /// </summary>
        public override void SyncData(IDataStore dataStore)
        {
        }
    }
}
