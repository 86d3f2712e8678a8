using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing;
using System.Windows.Forms;

/// <summary>Guess: folds two channels into one level (the largest).</summary>
internal static class cbs
{
	public static int lmh(int first, int second) => Math.Max(first, second);
}
