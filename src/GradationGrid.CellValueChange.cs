using System;
using System.Windows.Forms;

/// <summary>
/// グラデーション用データグリッド<br/>
/// Gradation grid<br/>
/// </summary>
public sealed partial class GradationGrid : UserControl {

    /// <summary>
    /// セルの値が変更された<br/>
    /// Cell value changed<br/>
    /// </summary>
    private void HandleCellValueChanged(object sender, DataGridViewCellEventArgs e) {
        // A number entry (whole numbers in kind 2) is handled before a combo choice (copied to the
        // selected rows) on each change the user made in the editor: autoFit, set by the editor's
        // key and selection handlers, tells it from the sheet's own writes.
        if (!autoFit) return;
        autoFit = false;
        int kind = ResolveColumnKind(sender, e.RowIndex, e.ColumnIndex);
        if (kind == ConstantProvider.GetInt(7) || kind == ConstantProvider.GetInt(3)) ApplyCellValue(sender, e, kind == ConstantProvider.GetInt(7));
        if (kind == ConstantProvider.GetInt(0)) CopyComboValueToSelection(sender, e);
    }

    private void OnCellFormatting(object sender, DataGridViewCellEventArgs e) {
    }

    /// <summary>
    /// 選択行のコンボボックスに同じ値を設定する<br/>
    /// Set the same value to the combo boxes of the selected rows<br/>
    /// </summary>
    private void CopyComboValueToSelection(object sender, DataGridViewCellEventArgs e) {
        GridView grid = (GridView)sender;
        // The value is read from the edited cell and copied to each selected row in the same
        // column; read-only cells keep their own value.
        object value = ((DataGridViewComboBoxCell)grid.Rows[e.RowIndex].Cells[e.ColumnIndex]).Value;
        foreach (DataGridViewRow row in grid.SelectedRows) {
            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)row.Cells[e.ColumnIndex];
            if (!cell.ReadOnly) {
                cell.Value = value;
            }
        }
        // Invalidate repaints the grid so every changed row shows its new value.
        grid.Invalidate();
    }

    /// <summary>
    /// 状態表示を更新する<br/>
    /// Update the status text<br/>
    /// </summary>
    internal void UpdateStatusText(int state) {
        // The label is made visible for every state, including ones outside 1 to 4, which leave
        // the previous text in place.
        statusLabel2.Visible = true;
        switch (state) {
        case 1:
            statusLabel2.Text = ResourceLookup.GetText(EncodedStringTable.GetString(6472));
            return;
        case 2:
            statusLabel2.Text = ResourceLookup.GetText(EncodedStringTable.GetString(6494));
            return;
        case 3:
            statusLabel2.Text = ResourceLookup.GetText(EncodedStringTable.GetString(6500));
            return;
        case 4:
            statusLabel2.Text = ResourceLookup.GetText(EncodedStringTable.GetString(6506));
            return;
        default:
            return;
        }
    }

    /// <summary>
    /// 最初に見つかった文字列を置き換える<br/>
    /// Replace the first occurrence<br/>
    /// </summary>
    public string ReplaceFirstOccurrence(string text, string search, string replacement) {
        // An ordinal match spans exactly search.Length characters, which the cut below relies on.
        int at = text.IndexOf(search, StringComparison.Ordinal);
        if (at < 0) {
            return text;
        }
        // Keeps the text before the match, inserts the replacement, then resumes after the matched
        // length; e.g. "a-b-c" with "-" and "+" gives "a+b-c".
        return string.Concat(text.Substring(0, at), replacement, text.Substring(at + search.Length));
    }

}// end GradationGrid
