using System;
using System.Collections.Generic;
using System.IO;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.GameMenus;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;

// The host's part: loads the module from its output folder, starts a campaign with the gold given
// and lets standard input choose the town keep's options.
MBSubModuleBase module = GameHost.LoadModule(Path.Combine(AppContext.BaseDirectory, "../../../../src/bin/tortosa"));
List<GameMenuOption> options = GameHost.StartGame(module, new Campaign(), int.Parse(args[0])).Menus["town_keep"];
for (int i = 0; i < options.Count; i++)
{
    Console.WriteLine($"{i + 1}. {options[i].Text} ({(GameHost.IsEnabled(options[i]) ? "enabled" : "greyed")})");
}
string line;
while ((line = Console.ReadLine()) != null)
{
    int number;
    if (!int.TryParse(line, out number) || number < 1 || number > options.Count)
    {
        Console.WriteLine($"{line}: no such option, refused");
        continue;
    }
    if (!GameHost.Choose(options[number - 1]))
    {
        Console.WriteLine($"{number}: greyed, refused");
        continue;
    }
    InformationManager.Messages.ForEach(Console.WriteLine);
    InformationManager.Messages.Clear();
    Console.WriteLine($"gold: {Hero.MainHero.Gold}");
    foreach ((CharacterObject character, int count) in MobileParty.MainParty.MemberRoster)
    {
        Console.WriteLine($"{character.Name}: {count}");
    }
}
