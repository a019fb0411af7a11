/*
 * Registers the recruiting behaviour only for campaign games: on game start, any other game type
 * returns early, and for a campaign the starter is cast and given a new AddBuyMenu.
 */
using TaleWorlds.CampaignSystem;
using TaleWorlds.MountAndBlade;
using TaleWorlds.Core;

namespace tortosa
{
	public class Base : MBSubModuleBase
	{
		private AddBuyMenu _buyMenuBehavior;

		protected override void OnSubModuleLoad()
		{
		}
		
		protected override void OnGameStart(Game game, IGameStarter gameStarterObject)
		{
			if (!(game.GameType is Campaign)) return;
			// The cast relies on the check above, since campaign games supply a
			// CampaignGameStarter.
			CampaignGameStarter gameInitializer = (CampaignGameStarter)gameStarterObject;
			AddBehaviours(gameInitializer);
		}

		private void AddBehaviours(CampaignGameStarter gameInitializer)
		{
			_buyMenuBehavior = new AddBuyMenu();
			gameInitializer.AddBehavior(_buyMenuBehavior);
		}
		
	}
}
