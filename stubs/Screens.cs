// Stand-in for the game engine, not the engine: screens, their layers and input.
using System.Collections.Generic;
using TaleWorlds.Engine.GauntletUI;
using TaleWorlds.InputSystem;
using TaleWorlds.Library;

namespace TaleWorlds.Engine.Screens
{
    public abstract class ScreenBase
    {
        public List<GauntletLayer> Layers { get; } = new List<GauntletLayer>();

        protected internal virtual void OnInitialize()
        {
        }

        protected internal virtual void OnFrameTick(float dt)
        {
        }

        protected internal virtual void OnFinalize()
        {
            // The screen's layers are released, and the focus with them.
            if (this.Layers.Contains(ScreenManager.FocusedLayer))
            {
                ScreenManager.FocusedLayer = null;
            }
            this.Layers.Clear();
        }

        public void AddLayer(GauntletLayer layer)
        {
            this.Layers.Add(layer);
        }
    }

    public static class ScreenManager
    {
        private static readonly Stack<ScreenBase> Screens = new Stack<ScreenBase>();

        public static ScreenBase TopScreen => Screens.Count > 0 ? Screens.Peek() : null;

        public static GauntletLayer FocusedLayer { get; internal set; }

        public static void PushScreen(ScreenBase screen)
        {
            Screens.Push(screen);
            screen.OnInitialize();
        }

        public static void Tick(float dt)
        {
            TopScreen?.OnFrameTick(dt);
        }

        public static void PopScreen()
        {
            Screens.Pop().OnFinalize();
        }

        public static void TrySetFocus(GauntletLayer layer)
        {
            if (layer.IsFocusLayer)
            {
                FocusedLayer = layer;
            }
        }
    }
}

namespace TaleWorlds.Engine.GauntletUI
{
    public class GauntletLayer
    {
        public int Order { get; }

        public bool IsFocusLayer { get; set; }

        public InputContext Input { get; } = new InputContext();

        public InputRestrictions InputRestrictions { get; } = new InputRestrictions();

        /// <summary>
        /// The name argument is dropped here, while the game's layer keeps it.
        /// </summary>
        public GauntletLayer(int localOrder, string name)
        {
            this.Order = localOrder;
        }
    }
}

namespace TaleWorlds.InputSystem
{
    /// <summary>
    /// Empty here, unlike the game's input context, which tracks keys and hotkeys.
    /// </summary>
    public class InputContext
    {
    }
}

namespace TaleWorlds.Library
{
    public enum InputUsageMask
    {
        None,
        All
    }

    public class InputRestrictions
    {
        public bool MouseVisibility { get; private set; }

        public InputUsageMask Mask { get; private set; }

        public void SetInputRestrictions(bool isMouseVisible, InputUsageMask mask)
        {
            this.MouseVisibility = isMouseVisible;
            this.Mask = mask;
        }
    }
}
