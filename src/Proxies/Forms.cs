using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Max;

internal static class bxu
{
	public static void lek(IList items, string text) => items.Add(text);
}
