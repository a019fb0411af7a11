/*
 * Defines a screen that holds one Gauntlet layer. On initialization the layer takes focus and
 * input, and the layer is dropped when the screen is finalized.
 */
using TaleWorlds.Core;
using TaleWorlds.Engine.GauntletUI;
using TaleWorlds.Engine.Screens;
using TaleWorlds.InputSystem;
using TaleWorlds.Library;


namespace tortosa
{
    public class BuyMenuScreen : ScreenBase
    {
        private GauntletLayer _gauntletLayer;

        private bool _firstRender;

        protected override void OnFinalize()
        {
            base.OnFinalize();
            // The layer is cleared after base finalization so this screen keeps no reference to
            // it.
            this._gauntletLayer = null;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this._gauntletLayer = new GauntletLayer(100, "GauntletLayer");
            this._gauntletLayer.IsFocusLayer = true;
            base.AddLayer(this._gauntletLayer);
            // Claims every input kind for this layer, and focus then moves to it, so screens
            // beneath do not receive input while this screen is open.
            this._gauntletLayer.InputRestrictions.SetInputRestrictions(true, InputUsageMask.All);
            ScreenManager.TrySetFocus(this._gauntletLayer);
            this._firstRender = true;
        }

        protected override void OnFrameTick(float dt)
        {
            base.OnFrameTick(dt);
            InputContext input = this._gauntletLayer.Input;

        }
    }
}
