/*
 * Builds a screen that, on initialize, creates one Gauntlet layer, makes it the focus layer, adds
 * it and routes all input to it; on finalize the reference to that layer is cleared.
 */
using TaleWorlds.Engine.Screens;
using TaleWorlds.Engine.GauntletUI;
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
			_gauntletLayer = null;
		}
		protected override void OnInitialize()
		{
			base.OnInitialize();
			this._gauntletLayer = new GauntletLayer(100, "GauntletLayer");
			this._gauntletLayer.IsFocusLayer = true;
			base.AddLayer(this._gauntletLayer);
			// Passing InputUsageMask.All lets this layer take every kind of input while the screen
			// is active.
			this._gauntletLayer.InputRestrictions.SetInputRestrictions(true, InputUsageMask.All);
			ScreenManager.TrySetFocus(this._gauntletLayer);
			_firstRender = true;
		}

		protected override void OnFrameTick(float dt)
		{
			base.OnFrameTick(dt);
			InputContext input = _gauntletLayer.Input;
		}
	}
}
