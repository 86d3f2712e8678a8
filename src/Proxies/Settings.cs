using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pencil4_Spreadsheet_IF.Data;

internal static class RowIndexReader
{
	public static IMtlBasicSetting lgr(IMtlNode node) => node.MtlBasic;
}
