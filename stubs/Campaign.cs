// Stand-in for the game engine, not the engine: the campaign, its behaviours, menus, hero and party.
using System;
using System.Collections.Generic;
using TaleWorlds.CampaignSystem.GameMenus;
using TaleWorlds.Core;

namespace TaleWorlds.CampaignSystem
{
    /// <summary>
    /// Empty here, unlike the game's Campaign, which holds the whole campaign state.
    /// </summary>
    public class Campaign : GameType
    {
    }

    public interface IDataStore
    {
    }

    public abstract class CampaignBehaviorBase
    {
        public abstract void RegisterEvents();

        public abstract void SyncData(IDataStore dataStore);
    }

    public class CampaignGameStarter : IGameStarter
    {
        public List<CampaignBehaviorBase> Behaviors { get; } = new List<CampaignBehaviorBase>();

        // The options of each menu, in index order.
        public Dictionary<string, List<GameMenuOption>> Menus { get; } = new Dictionary<string, List<GameMenuOption>>();

        public void AddBehavior(CampaignBehaviorBase campaignBehavior)
        {
            this.Behaviors.Add(campaignBehavior);
        }

        /// <summary>
        /// The optionId, isLeave and isRepeatable arguments are ignored here, while the game keeps
        /// them on the option.
        /// </summary>
        public void AddGameMenuOption(string menuId, string optionId, string optionText, GameMenuOption.OnConditionDelegate condition, GameMenuOption.OnConsequenceDelegate consequence, bool isLeave, int index, bool isRepeatable = false)
        {
            List<GameMenuOption> options;
            if (!this.Menus.TryGetValue(menuId, out options))
            {
                options = new List<GameMenuOption>();
                this.Menus[menuId] = options;
            }
            options.Insert(options.FindLastIndex(o => o.Index <= index) + 1, new GameMenuOption(optionText, index, condition, consequence));
        }
    }

    public class CampaignEvent<T>
    {
        private readonly List<Action<T>> _listeners = new List<Action<T>>();

        /// <summary>
        /// The owner is dropped here, so listeners cannot be removed by owner as they can in the
        /// game.
        /// </summary>
        public void AddNonSerializedListener(object owner, Action<T> action)
        {
            this._listeners.Add(action);
        }

        internal void Invoke(T argument)
        {
            foreach (Action<T> listener in this._listeners)
            {
                listener(argument);
            }
        }
    }

    public static class CampaignEvents
    {
        public static CampaignEvent<CampaignGameStarter> OnSessionLaunchedEvent { get; internal set; } = new CampaignEvent<CampaignGameStarter>();
    }

    public class CharacterObject
    {
        // The troops that the host loaded from the module's data, by id.
        internal static readonly Dictionary<string, CharacterObject> All = new Dictionary<string, CharacterObject>();

        public string StringId { get; }

        public string Name { get; }

        internal CharacterObject(string stringId, string name)
        {
            this.StringId = stringId;
            this.Name = name;
        }

        public static CharacterObject Find(string id)
        {
            CharacterObject character;
            All.TryGetValue(id, out character);
            return character;
        }
    }

    public class Hero
    {
        public static Hero MainHero { get; internal set; }

        public int Gold { get; private set; }

        internal Hero(int gold)
        {
            this.Gold = gold;
        }

        public void ChangeHeroGold(int changeAmount)
        {
            this.Gold += changeAmount;
        }
    }

    public class MobileParty
    {
        public static MobileParty MainParty { get; internal set; }

        public List<(CharacterObject Character, int Number)> MemberRoster { get; } = new List<(CharacterObject Character, int Number)>();

        public void AddElementToMemberRoster(CharacterObject element, int numberToAdd, bool insertAtFront)
        {
            if (numberToAdd == 0)
            {
                return;
            }
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }
            int at = this.MemberRoster.FindIndex(e => e.Character == element);
            if (at >= 0)
            {
                this.MemberRoster[at] = (element, this.MemberRoster[at].Number + numberToAdd);
            }
            else
            {
                this.MemberRoster.Insert(insertAtFront ? 0 : this.MemberRoster.Count, (element, numberToAdd));
            }
        }
    }
}

namespace TaleWorlds.CampaignSystem.GameMenus
{
    public class MenuCallbackArgs
    {
        public GameMenuOption.LeaveType optionLeaveType;

        public bool IsEnabled = true;
    }

    public class GameMenuOption
    {
        /// <summary>
        /// Only Trade is defined here, unlike the game's enum, which has many leave types.
        /// </summary>
        public enum LeaveType
        {
            Trade
        }

        public delegate bool OnConditionDelegate(MenuCallbackArgs args);

        public delegate void OnConsequenceDelegate(MenuCallbackArgs args);

        public string Text { get; }

        public int Index { get; }

        public OnConditionDelegate Condition { get; }

        public OnConsequenceDelegate Consequence { get; }

        internal GameMenuOption(string text, int index, OnConditionDelegate condition, OnConsequenceDelegate consequence)
        {
            this.Text = text;
            this.Index = index;
            this.Condition = condition;
            this.Consequence = consequence;
        }
    }
}
