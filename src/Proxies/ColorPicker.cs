using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pencil4_Spreadsheet_Max.Max_IF;
using ValueChangedEventArgs = CSharpUtilities.ValueChangedEventArgs<System.Drawing.Color>;

internal static class ControlRefresher2
{
	public static void Refresh(ColorCallback callback, ColorMapEventArgs e) => callback?.Invoke(e);
}
