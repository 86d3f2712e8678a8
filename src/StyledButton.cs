/*
 * A button that can't receive focus, since its Selectable style is turned off.
 */
using System.Windows.Forms;

internal sealed class StyledButton : Button
{
	public StyledButton()
	{
		this.SetStyle(ControlStyles.Selectable, false);
	}
}
