/*
 * Adds two paid recruiting options to the town keep menu each time a campaign session launches.
 * Each option is shown but greyed out while the main hero has less gold than its price. Choosing
 * one checks the gold again, deducts the price, shows a message and adds the troops to the main
 * party: 1,000 gold buys one "arbo2" troop and 5,000 buys five.
 */
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.GameMenus;
using TaleWorlds.Core;
using TaleWorlds.Engine.Screens;

namespace tortosa
{
    public class AddBuyMenu : CampaignBehaviorBase
    {
        /// <summary>
        /// Price of the one-troop option, read both by the menu's enable check and by
        /// AddSimpleCohort; the message text and the menu label repeat 1000 as a literal, so all
        /// three must change together.
        /// </summary>
        private int retinueCost = 1000;
        /// <summary>
        /// Price of the five-troop option, used the same way as retinueCost; its message and menu
        /// label repeat 5000 as a literal.
        /// </summary>
        private int cohortCost = 5000;

        /// <summary>
        /// Finds the troop template by its string id and adds that many of it to the main party's
        /// member roster.
        /// </summary>
        public void AddTroopById(string id, int amount)
        {
            MobileParty.MainParty.AddElementToMemberRoster(CharacterObject.Find(id), amount, false);
        }

        public void AddEliteImperialRetinue()
        {

            AddTroopById("arbo2", 5);
            AddTroopById("", 0);
            AddTroopById("", 0);
            AddTroopById("", 0);
            AddTroopById("", 0);
            AddTroopById("", 0);
            AddTroopById("", 0);
            AddTroopById("", 0);
        }

        public void AddImperialRetinue()
        {
            AddTroopById("arbo2", 1);
            AddTroopById("", 0);
            AddTroopById("", 0);
            AddTroopById("", 0);
            AddTroopById("", 0);
            AddTroopById("", 0);
        }

        public void AddEliteCohort()
        {

            // Gold is checked again here, so the purchase cannot overdraw, even though the menu
            // already disables the option; with 4,200 gold the player sees the refusal and nothing
            // changes.
            if (Hero.MainHero.Gold >= cohortCost)
            {
                InformationManager.DisplayMessage(new InformationMessage("Recruiting Tortosa for 5,000 denars.."));
                // The gold is deducted before the troops are added, and the same field is used for
                // the check and the charge, so they cannot disagree.
                Hero.MainHero.ChangeHeroGold(-cohortCost);
                AddEliteImperialRetinue();
            }
            else
            {
                InformationManager.DisplayMessage(new InformationMessage("Not Enough Money to Recruit.."));
            }

         }

        public void AddSimpleCohort()
        {

            if (Hero.MainHero.Gold >= retinueCost)
            {
                InformationManager.DisplayMessage(new InformationMessage("Recruiting Tortosa for 1,000 denars.."));
                Hero.MainHero.ChangeHeroGold(-retinueCost);
                AddImperialRetinue();
            }
            else
            {
                InformationManager.DisplayMessage(new InformationMessage("Not Enough Money to Recruit.."));
            }

        }

       

        /// <summary>
        /// Both options are added to the "town_keep" menu with the same option id; the final
        /// argument, 4 or 5, sets each option's place in the menu.
        /// </summary>
        void OnSessionLaunched(CampaignGameStarter campaignGameStarter)
        {
            campaignGameStarter.AddGameMenuOption("town_keep", "town_enter_entr_option", "{=tortosaS1}Recruit 1 Tortosa Militia (1000{GOLD_ICON})", delegate (MenuCallbackArgs args)
            {
                args.optionLeaveType = GameMenuOption.LeaveType.Recruit;
                // The condition always returns true, so the option is always listed; IsEnabled
                // only greys it out, for example at 999 gold.
                args.IsEnabled = Hero.MainHero.Gold >= retinueCost;
                return true;
            },
                      delegate (MenuCallbackArgs args)
                      {
                          AddSimpleCohort();
                          return;
                      }, false, 4);

            campaignGameStarter.AddGameMenuOption("town_keep", "town_enter_entr_option", "{=tortosaS2}Recruit 5 Tortosa Militia (5000{GOLD_ICON})", delegate (MenuCallbackArgs args)
            {
                args.optionLeaveType = GameMenuOption.LeaveType.Recruit;
                args.IsEnabled = Hero.MainHero.Gold >= cohortCost;
                return true;
            },
                      delegate (MenuCallbackArgs args)
                      {
                          AddEliteCohort();
                          return;
                      }, false, 5);
        }

        public override void RegisterEvents()
        {
            // A non-serialized listener is not saved with the game, so this registration runs
            // again each time a session launches.
            CampaignEvents.OnSessionLaunchedEvent.AddNonSerializedListener(this, this.OnSessionLaunched);
        }

        /// <summary>
        /// Nothing is saved or loaded, because the behaviour keeps no state beyond its two fixed
        /// prices.
        /// </summary>
        public override void SyncData(IDataStore dataStore)
        {

        }
    }
}
