using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

internal static class BindingPositionReader
{
	public static int GetPosition(ComboBox comboBox) => comboBox.SelectedIndex;
}

internal static class RowEnumeratorFactory
{
	public static IEnumerator Create(IEnumerable rows) => rows.GetEnumerator();
}
