using System.Windows.Forms;
using Pencil4_Spreadsheet_IF.Data;

/// <summary>
/// グラデーション設定の一覧
/// </summary>
public sealed partial class GradationGrid : UserControl
{
    /// <summary>
    /// マテリアル　チェックボックス変更
    /// </summary>
    private void ApplyColumnUpdates(object sender, DataGridViewCellEventArgs e)
    {
        // The cell value is read once up front; for bool columns every selected row takes this
        // same value, and a null value makes the bool cast throw.
        GridView d = (GridView)sender;
        object new_data = d[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == ApprovedColumn2.Index)
        {
            // The value from the edited cell goes to every selected row; the cast to IMtlNode
            // assumes each selected row in this grid is a material node and throws otherwise.
            foreach (DataGridViewRow row in d.SelectedRows)
            {
                ((IMtlNode)GetRowItem(d, row)).Mtl.Params.Approved = (bool)new_data;
            }
        }
        else if (e.ColumnIndex == HiddenColumn2.Index)
        {
            foreach (DataGridViewRow row in d.SelectedRows)
            {
                ((IMtlNode)GetRowItem(d, row)).Mtl.Params.Hidden = (bool)new_data;
            }
        }
        else if (e.ColumnIndex == ColorColumn2.Index)
        {
            foreach (DataGridViewRow row in d.SelectedRows)
            {
                ((IMtlNode)GetRowItem(d, row)).Mtl.Params.ColorOn = (bool)new_data;
            }
        }
        else if (e.ColumnIndex == ReadOnlyColumn2.Index)
        {
            foreach (DataGridViewRow row in d.SelectedRows)
            {
                ((IMtlNode)GetRowItem(d, row)).Mtl.Params.ReadOnly = (bool)new_data;
            }
        }
    }

    /// <summary>
    /// ライン　セル変更
    /// </summary>
    private void ApplyCellChange(object sender, DataGridViewCellEventArgs e)
    {
        GridView d = (GridView)sender;
        object new_data = d[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == dataView.Index)
        {
            foreach (DataGridViewRow row in d.SelectedRows)
            {
                INode node = GetRowItem(d, row);
                // Rows that are not lines are skipped, so a mixed selection changes only its line
                // rows.
                if (node.NodeType == NodeType.Line)
                {
                    ((ILineNode)node).Line.Params.SizeType = (LineSizeType)(int)new_data;
                }
            }
        }
        else if (e.ColumnIndex == ShowFlagColumn.Index)
        {
            foreach (DataGridViewRow row in d.SelectedRows)
            {
                INode node = GetRowItem(d, row);
                if (node.NodeType == NodeType.Line)
                {
                    ((ILineNode)node).Line.Params.ShowFlag = (bool)new_data;
                }
            }
        }
        else if (e.ColumnIndex == ReferenceColumn.Index)
        {
            foreach (DataGridViewRow row in d.SelectedRows)
            {
                INode node = GetRowItem(d, row);
                if (node.NodeType == NodeType.Line)
                {
                    ILineNode line = (ILineNode)node;
                    // Read this row's own cell rather than the edited cell's value, since each
                    // selected row may hold a different entry; new_data is overwritten here, so
                    // later branches must not rely on its first value.
                    new_data = d[e.ColumnIndex, row.Index].Value;
                    line.Line.Params.Reference = ConvertToIndex(new_data);
                    // Write the stored Reference back so the cell shows the parsed form, not what
                    // was typed; any change the setter makes to the value becomes visible here.
                    d[e.ColumnIndex, row.Index].Value = line.Line.Params.Reference;
                }
            }
        }
        else if (e.ColumnIndex == ConfirmColumn.Index)
        {
            foreach (DataGridViewRow row in d.SelectedRows)
            {
                INode node = GetRowItem(d, row);
                if (node.NodeType == NodeType.Line)
                {
                    ((ILineNode)node).Line.Params.Confirm = (bool)new_data;
                }
            }
        }
        else if (e.ColumnIndex == NoteColumn.Index)
        {
            foreach (DataGridViewRow row in d.SelectedRows)
            {
                INode node = GetRowItem(d, row);
                if (node.NodeType == NodeType.Line)
                {
                    ((ILineNode)node).Line.Params.Note = (bool)new_data;
                }
            }
        }
        else if (e.ColumnIndex == TitleColumn.Index)
        {
            foreach (DataGridViewRow row in d.SelectedRows)
            {
                INode node = GetRowItem(d, row);
                if (node.NodeType == NodeType.Line)
                {
                    ILineNode line = (ILineNode)node;
                    new_data = d[e.ColumnIndex, row.Index].Value;
                    // Title goes through ParseNumber like Reference and Quantity, and the cell is
                    // rewritten with the stored value.
                    line.Line.Params.Title = ConvertToIndex(new_data);
                    d[e.ColumnIndex, row.Index].Value = line.Line.Params.Title;
                }
            }
        }
        else if (e.ColumnIndex == FormulaColumn.Index)
        {
            foreach (DataGridViewRow row in d.SelectedRows)
            {
                INode node = GetRowItem(d, row);
                if (node.NodeType == NodeType.Line)
                {
                    ILineNode line = (ILineNode)node;
                    new_data = d[e.ColumnIndex, row.Index].Value;
                    line.Line.Params.Formula = (string)new_data;
                    // The cell is rewritten only when IsValidText rejects the stored Formula
                    // against what was typed, so accepted text stays exactly as entered.
                    if (!AreApproximatelyEqual(line.Line.Params.Formula, (string)new_data))
                    {
                        // Show the stored Formula in display form so the cell matches what the
                        // line now holds.
                        d[e.ColumnIndex, row.Index].Value = FormatDouble(line.Line.Params.Formula);
                    }
                }
            }
        }
        else if (e.ColumnIndex == PriceColumn.Index)
        {
            foreach (DataGridViewRow row in d.SelectedRows)
            {
                INode node = GetRowItem(d, row);
                if (node.NodeType == NodeType.Line)
                {
                    ILineNode line = (ILineNode)node;
                    new_data = d[e.ColumnIndex, row.Index].Value;
                    line.Line.Params.Price = (string)new_data;
                    // Same rule as the Formula column: Price is stored as typed and the cell is
                    // replaced only when the stored text fails IsValidText.
                    if (!AreApproximatelyEqual(line.Line.Params.Price, (string)new_data))
                    {
                        d[e.ColumnIndex, row.Index].Value = FormatDouble(line.Line.Params.Price);
                    }
                }
            }
        }
        else if (e.ColumnIndex == QuantityColumn.Index)
        {
            foreach (DataGridViewRow row in d.SelectedRows)
            {
                INode node = GetRowItem(d, row);
                if (node.NodeType == NodeType.Line)
                {
                    ILineNode line = (ILineNode)node;
                    new_data = d[e.ColumnIndex, row.Index].Value;
                    // Quantity is stored through ParseNumber and then written back, so the cell
                    // shows the number as it was stored.
                    line.Line.Params.Quantity = ConvertToIndex(new_data);
                    d[e.ColumnIndex, row.Index].Value = line.Line.Params.Quantity;
                }
            }
        }
        else if (e.ColumnIndex == LockedColumn.Index)
        {
            foreach (DataGridViewRow row in d.SelectedRows)
            {
                INode node = GetRowItem(d, row);
                if (node.NodeType == NodeType.Line)
                {
                    ((ILineNode)node).Line.Params.Locked = (bool)new_data;
                }
            }
        }
    }

    /// <summary>
    /// ラインセット　セル変更
    /// </summary>
    private void ApplyToggleChange(object sender, DataGridViewCellEventArgs e)
    {
        GridView d = (GridView)sender;
        object new_data = d[e.ColumnIndex, e.RowIndex].Value;

        if (e.ColumnIndex == VisibleColumn.Index)
        {
            foreach (DataGridViewRow row in d.SelectedRows)
            {
                INode node = GetRowItem(d, row);
                // Rows that are not line sets are left as they are, so selecting line and line set
                // rows together changes only the line sets.
                if (node.NodeType != NodeType.Lineset)
                {
                    continue;
                }
                ((ILinesetNode)node).Lineset.Params.Visible = (bool)new_data;
            }
        }
        else if (e.ColumnIndex == ExportColumn.Index)
        {
            foreach (DataGridViewRow row in d.SelectedRows)
            {
                INode node = GetRowItem(d, row);
                if (node.NodeType != NodeType.Lineset)
                {
                    continue;
                }
                ILinesetNode lineset = (ILinesetNode)node;
                // Each selected row's own Export cell is parsed, not the edited one; the stored
                // result is written back so the cell shows it in normalized form.
                new_data = d[e.ColumnIndex, row.Index].Value;
                lineset.Lineset.Params.Export = ConvertToIndex(new_data);
                d[e.ColumnIndex, row.Index].Value = lineset.Lineset.Params.Export;
            }
        }
    }
}
