// Stand-in for the game engine, not the engine: the host's steps that load a module, start a game
// and choose a menu option, shared by the example and the tests.
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.GameMenus;
using TaleWorlds.Core;

namespace TaleWorlds.MountAndBlade
{
    public static class GameHost
    {
        // Reads the module's descriptor, loads its DLL, creates and loads its sub-module, and
        // registers the troops of the data files that the descriptor names.
        public static MBSubModuleBase LoadModule(string folder)
        {
            XElement module = XDocument.Load(Path.Combine(folder, "SubModule.xml")).Root;
            XElement subModuleXml = module.Element("SubModules").Element("SubModule");
            Assembly dll = Assembly.LoadFrom(Path.Combine(folder, Value(subModuleXml, "DLLName")));
            MBSubModuleBase subModule = (MBSubModuleBase)Activator.CreateInstance(dll.GetType(Value(subModuleXml, "SubModuleClassType"), true));
            subModule.OnSubModuleLoad();
            foreach (XElement xml in module.Element("Xmls").Elements("XmlNode"))
            {
                string path = Path.Combine(folder, "ModuleData", xml.Element("XmlName").Attribute("path").Value + ".xml");
                foreach (XElement troop in XDocument.Load(path).Root.Elements("NPCCharacter"))
                {
                    string id = troop.Attribute("id").Value;
                    CharacterObject.All[id] = new CharacterObject(id, troop.Attribute("name").Value);
                }
            }
            return subModule;
        }

        // Starts a game with a main hero holding the gold and an empty main party, then launches
        // the session.
        public static CampaignGameStarter StartGame(MBSubModuleBase subModule, GameType gameType, int gold)
        {
            InformationManager.Messages.Clear();
            Hero.MainHero = new Hero(gold);
            MobileParty.MainParty = new MobileParty();
            CampaignEvents.OnSessionLaunchedEvent = new CampaignEvent<CampaignGameStarter>();
            CampaignGameStarter starter = new CampaignGameStarter();
            subModule.OnGameStart(new Game(gameType), starter);
            foreach (CampaignBehaviorBase behavior in starter.Behaviors)
            {
                behavior.RegisterEvents();
            }
            CampaignEvents.OnSessionLaunchedEvent.Invoke(starter);
            return starter;
        }

        public static bool IsEnabled(GameMenuOption option)
        {
            MenuCallbackArgs args = new MenuCallbackArgs();
            return option.Condition(args) && args.IsEnabled;
        }

        // Runs the option's consequence only when it is enabled; a greyed option is refused.
        public static bool Choose(GameMenuOption option)
        {
            if (!IsEnabled(option))
            {
                return false;
            }
            option.Consequence(new MenuCallbackArgs());
            return true;
        }

        private static string Value(XElement parent, string name)
        {
            return parent.Element(name).Attribute("value").Value;
        }
    }
}
