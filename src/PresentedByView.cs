/*
 * View that finds two sprites by path during validation and does nothing when enabled or disabled.
 */
using RenvaTra.ChainReaction;

public class PresentedByView : View
{
	private tk2dSprite _sprite1;
	private tk2dSprite _sprite2;

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		_sprite1 = GetElement<tk2dSprite>("*/Sprite-RENMEREX");
		_sprite2 = GetElement<tk2dSprite>("*/Sprite-RenvaTra");
	}

	protected override void  OnViewEnabled ()
	{
	}

	protected override void  OnViewDisabled ()
	{
	}
}
