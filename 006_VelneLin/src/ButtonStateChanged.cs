/*
 * Handler signature for events that carry ButtonStateEventArgs.
 */
namespace VelneLin
{
	public delegate void ButtonStateChanged(object sender, ButtonStateEventArgs args);
}
