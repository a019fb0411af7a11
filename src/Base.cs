/*
 * Acts as the module entry point: when a game starts as a campaign, it adds the buy-menu behavior
 * to the campaign starter. Other game types get nothing.
 */
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;
using TaleWorlds.CampaignSystem;

namespace tortosa
{
    public class Base : MBSubModuleBase
    {
        AddBuyMenu _buyMenuBehavior;

        protected override void OnSubModuleLoad()
        {
        }

        protected override void OnGameStart(Game game, IGameStarter gameStarterObject)
        {
            // Only campaigns are handled, and the cast to CampaignGameStarter below depends on
            // this check.
            if (game.GameType is Campaign)
            {
                CampaignGameStarter gameInitializer = (CampaignGameStarter)gameStarterObject;
                AddBehaviours(gameInitializer);
            }
        }

        private void AddBehaviours(CampaignGameStarter gameInitializer)
        {
            _buyMenuBehavior = new AddBuyMenu();
            gameInitializer.AddBehavior(_buyMenuBehavior);
        }
    }
}
