/*
 * Xunit tests that load the built module once and drive it through GameHost as the game would.
 * Each test starts a fresh game, which resets the hero's gold, the main party, the messages and
 * the session event before the module's behaviours are registered. The tests then check the keep
 * menu options, what happens when one is chosen, and the buy screen's focus and input while it is
 * pushed and popped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.GameMenus;
using TaleWorlds.Core;
using TaleWorlds.Engine.GauntletUI;
using TaleWorlds.Engine.Screens;
using TaleWorlds.Library;
using TaleWorlds.MountAndBlade;
using Xunit;

// One class, so that the tests, which share the stand-in's static state, run one at a time.
public class ModuleTests
{
    private static readonly MBSubModuleBase Module = GameHost.LoadModule(Path.Combine(AppContext.BaseDirectory, "../../../../src/bin/tortosa"));

    private static List<GameMenuOption> KeepMenu(int gold)
    {
        return GameHost.StartGame(Module, new Campaign(), gold).Menus["town_keep"];
    }

    [Fact]
    public void CampaignRegistersOneBuyMenuAndOtherGamesNone()
    {
        Assert.Equal("tortosa.Base", Module.GetType().FullName);
        // A Campaign game gets exactly one behaviour, while a plain GameType gets none, so the
        // module adds its behaviour only for campaigns.
        Assert.Equal("tortosa.AddBuyMenu", Assert.Single(GameHost.StartGame(Module, new Campaign(), 0).Behaviors).GetType().FullName);
        Assert.Empty(GameHost.StartGame(Module, new GameType(), 0).Behaviors);
    }

    [Fact]
    public void KeepMenuOptionsAreEnabledFromTheirPrice()
    {
        List<GameMenuOption> options = KeepMenu(1000);
        Assert.Equal(new[] { "{=tortosaS1}招募1名托尔托萨女民兵(1000{GOLD_ICON}第纳尔)", "{=tortosaS2}招募5名托尔托萨女民兵(5000{GOLD_ICON}第纳尔)" }, options.ConvertAll(o => o.Text));
        Assert.Equal(new[] { 4, 5 }, options.ConvertAll(o => o.Index));
        Assert.True(GameHost.IsEnabled(options[0]));
        Assert.False(GameHost.IsEnabled(options[1]));
        // The limits show that an option is enabled when gold is at least its price: 1000 enables
        // the first option and 999 does not, while 5000 enables the second and 4999 does not.
        Assert.False(GameHost.IsEnabled(KeepMenu(999)[0]));
        Assert.True(GameHost.IsEnabled(KeepMenu(5000)[1]));
        Assert.False(GameHost.IsEnabled(KeepMenu(4999)[1]));
    }

    [Fact]
    public void HireOneTakesItsPriceAndAddsOneMilitia()
    {
        Assert.True(GameHost.Choose(KeepMenu(1000)[0]));
        Assert.Equal(new[] { "招募了1名托尔托萨女民兵.." }, InformationManager.Messages);
        // Starting with 1000 and paying the price of 1000 leaves 0.
        Assert.Equal(0, Hero.MainHero.Gold);
        Assert.Equal(("arbo2", 1), Roster());

        CampaignGameStarter starter = GameHost.StartGame(Module, new Campaign(), 999);
        // The method is called through reflection, so the menu's enabled check is skipped and the
        // refusal at 999 gold has to come from the method's own check.
        starter.Behaviors[0].GetType().GetMethod("AddSimpleCohort").Invoke(starter.Behaviors[0], null);
        Assert.Equal(new[] { "没有足够的钱用来招募.." }, InformationManager.Messages);
        Assert.Equal(999, Hero.MainHero.Gold);
        Assert.Empty(MobileParty.MainParty.MemberRoster);
    }

    [Fact]
    public void HireFiveTakesItsPriceAndAddsFiveMilitia()
    {
        Assert.True(GameHost.Choose(KeepMenu(6000)[1]));
        Assert.Equal(new[] { "招募了5名托尔托萨女民兵.." }, InformationManager.Messages);
        // Starting with 6000 and paying 5000 leaves 1000.
        Assert.Equal(1000, Hero.MainHero.Gold);
        Assert.Equal(("arbo2", 5), Roster());
    }

    [Fact]
    public void BuyMenuScreenTakesFocusAndInputUntilPopped()
    {
        ScreenBase screen = (ScreenBase)Activator.CreateInstance(Module.GetType().Assembly.GetType("tortosa.BuyMenuScreen"));
        ScreenManager.PushScreen(screen);
        GauntletLayer layer = Assert.Single(screen.Layers);
        Assert.Equal(100, layer.Order);
        Assert.Same(layer, ScreenManager.FocusedLayer);
        Assert.Equal(InputUsageMask.All, layer.InputRestrictions.Mask);
        ScreenManager.Tick(0.016f);
        // The checks that follow pass only if popping reaches ScreenBase.OnFinalize, which clears
        // the layers and drops the focus.
        ScreenManager.PopScreen();
        Assert.Empty(screen.Layers);
        Assert.Null(ScreenManager.FocusedLayer);
        Assert.Null(ScreenManager.TopScreen);
    }

    /// <summary>
    /// Asserts that the roster holds a single entry and returns its id and count so that they can
    /// be compared as one tuple.
    /// </summary>
    private static (string, int) Roster()
    {
        (CharacterObject character, int count) = Assert.Single(MobileParty.MainParty.MemberRoster);
        return (character.StringId, count);
    }
}
