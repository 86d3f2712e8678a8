/*
 * A button that passes false to the base NotifyDefault whatever it is told, so it never takes the
 * default-button look, and draws a two-pixel blue frame over its normal face while focused.
 */
using System.Drawing;
using System.Windows.Forms;

internal sealed class DefaultBorderButton : Button
{
	public DefaultBorderButton()
	{
	}

	public override void NotifyDefault(bool value)
	{
		base.NotifyDefault(false);
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);
		if (this.Focused)
		{
			Rectangle rectangle = new Rectangle(1, 1, this.ClientSize.Width - 3, this.ClientSize.Height - 3);
			using (Pen pen = new Pen(Color.FromArgb(255, 125, 162, 206), 2f))
			{
				e.Graphics.DrawRectangle(pen, rectangle);
			}
		}
	}
}
