// Stand-in for the game engine, not the engine: the game, its sub-module base and its messages.
using System.Collections.Generic;
using TaleWorlds.Core;

namespace TaleWorlds.Core
{
    public class GameType
    {
    }

    public class Game
    {
        public GameType GameType { get; }

        internal Game(GameType gameType)
        {
            this.GameType = gameType;
        }
    }

    public interface IGameStarter
    {
    }

    public class InformationMessage
    {
        public string Information { get; }

        public InformationMessage(string information)
        {
            this.Information = information;
        }
    }

    public static class InformationManager
    {
        // The texts shown, in order, so that the host can print them.
        public static List<string> Messages { get; } = new List<string>();

        public static void DisplayMessage(InformationMessage message)
        {
            Messages.Add(message.Information);
        }
    }
}

namespace TaleWorlds.MountAndBlade
{
    public abstract class MBSubModuleBase
    {
        protected internal virtual void OnSubModuleLoad()
        {
        }

        protected internal virtual void OnGameStart(Game game, IGameStarter gameStarterObject)
        {
        }
    }
}
