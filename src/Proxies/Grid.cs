using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

// Calls of the sheet on its two grids: columns, rows, cells, cell styles, selection, current cell,
// sorting, editing and redraw, the combo boxes and data tables behind its combo columns, and the
// tree grids' row nodes (PageNode) and node lists.

internal static class ColumnCollectionSource
{
	public static DataGridViewColumnCollection GetColumns(DataGridView grid) => grid.Columns;

	public static DataGridViewColumnCollection ksc(DataGridView grid) => grid.Columns;
}

internal static class ColumnCatalog
{
	public static DataGridViewColumn lkx(DataGridViewColumnCollection columns, string name) => columns[name];

	public static DataGridViewColumn GetColumn(DataGridViewColumnCollection columns, string name) => columns[name];

	public static DataGridViewColumn Find(DataGridViewColumnCollection columns, string name) => columns[name];
}

internal static class ColumnLookup
{
	public static DataGridViewColumn GetColumn(DataGridViewColumnCollection columns, int index) => columns[index];
}

internal static class ColumnHandleProvider
{
	public static int jsy(DataGridViewBand band) => band.Index;

	public static int GetIndex(DataGridViewBand band) => band.Index;

	public static int IndexOf(DataGridViewBand band) => band.Index;

	public static int GetHandle(DataGridViewBand band) => band.Index;
}

internal static class ControlTextWriter
{
	public static void SetText(DataGridViewColumn column, string text) => column.HeaderText = text;

	public static void Write(DataGridViewColumn column, string text) => column.HeaderText = text;
}

internal static class ColumnHeaderWriter2
{
	public static void SetText(Control control, string text) => control.Text = text;

	public static void Write(Control control, string text) => control.Text = text;
}

internal static class ColumnVisibilitySetter
{
	public static void Set(DataGridViewColumn column, bool visible) => column.Visible = visible;
}

internal static class byp
{
	public static void lgb(DataGridViewColumn column, bool visible) => column.Visible = visible;
}

// Its argument is a float, so the column's FillWeight, not its SortMode. The handler is wired to no
// event.
internal static class ColumnSortModeSetter
{
	public static void Set(DataGridViewColumn column, float weight) => column.FillWeight = weight;
}

internal static class ColumnEventReader
{
	public static DataGridViewColumn GetColumn(DataGridViewColumnEventArgs e) => e.Column;
}

internal static class ButtonColumnStyler
{
	public static void SetFlatStyle(DataGridViewButtonColumn column, FlatStyle style) => column.FlatStyle = style;
}

internal static class CheckBoxStyler
{
	public static void SetFlatStyle(DataGridViewCheckBoxColumn column, FlatStyle style) => column.FlatStyle = style;
}

internal static class ColumnCellAccessor
{
	public static DataGridViewCellStyle GetStyle(DataGridViewColumn column) => column.DefaultCellStyle;
}

internal static class ViewModelReader
{
	public static DataGridViewCellStyle Read(DataGridViewCell cell) => cell.Style;

	public static DataGridViewCellStyle GetStyle(DataGridViewCell cell) => cell.Style;
}

internal static class AlignmentWriter
{
	public static void SetAlignment(DataGridViewCellStyle style, DataGridViewContentAlignment alignment) => style.Alignment = alignment;
}

// Its colour is always a text colour (as ContrastingTextColor gives), whatever the alias
// SetBackColor says.
internal static class CellBindingWriter
{
	public static void Write(DataGridViewCellStyle style, Color color) => style.ForeColor = color;

	public static void Apply(DataGridViewCellStyle style, Color color) => style.ForeColor = color;

	public static void SetBackColor(DataGridViewCellStyle style, Color color) => style.ForeColor = color;
}

internal static class BindingSourceLookup
{
	public static DataGridViewCellStyle Find(DataGridView grid) => grid.DefaultCellStyle;
}

internal static class BindingSourceFactory
{
	public static Color Create(DataGridViewCellStyle style) => style.ForeColor;
}

// Guess: the grid's selected-text colour, copied to each column beside its text colour.
internal static class ColumnDataLookup
{
	public static Color Find(DataGridViewCellStyle style) => style.SelectionForeColor;
}

internal static class ColumnDataWriter
{
	public static void Apply(DataGridViewCellStyle style, Color color) => style.SelectionForeColor = color;
}

internal static class ReadOnlyWriter
{
	public static void Set(DataGridViewCell cell, bool readOnly) => cell.ReadOnly = readOnly;

	public static void SetReadOnly(DataGridView grid, bool readOnly) => grid.ReadOnly = readOnly;
}

internal static class RowChildrenProvider
{
	public static DataGridViewRowCollection GetRows(DataGridView grid) => grid.Rows;

	public static DataGridViewRowCollection Rows(DataGridView grid) => grid.Rows;

	public static DataGridViewRowCollection lgl(DataGridView grid) => grid.Rows;
}

internal static class bsb
{
	public static DataGridViewRowCollection ksy(DataGridView grid) => grid.Rows;
}

internal static class RowChildSelector
{
	public static DataGridViewRow At(DataGridViewRowCollection rows, int index) => rows[index];

	public static DataGridViewRow GetRow(DataGridViewRowCollection rows, int index) => rows[index];

	public static DataGridViewRow jek(DataGridViewRowCollection rows, int index) => rows[index];
}

internal static class CountReader
{
	public static int Count(DataGridViewRowCollection rows) => rows.Count;

	public static int GetCount(DataGridViewRowCollection rows) => rows.Count;
}

internal static class RowVisibilityChecker
{
	public static bool IsVisible(DataGridViewRow row) => row.Visible;
}

internal static class RowVisibilitySetter
{
	public static void SetVisible(DataGridViewRow row, bool visible) => row.Visible = visible;
}

internal static class RowSelectionChecker
{
	public static bool IsSelected(DataGridViewRow row) => row.Selected;
}

internal static class RowStateReader
{
	public static bool IsMarked(DataGridViewRow row) => row.Selected;
}

internal static class RowSelectionSetter
{
	public static void SetSelected(DataGridViewRow row, bool selected) => row.Selected = selected;
}

// Guess: no caller tells which int of a new row is meant; a divider height of 0 is valid.
internal static class SelectionSetter
{
	public static void Set(DataGridViewRow row, int height) => row.DividerHeight = height;
}

internal static class SingletonHolder151
{
	public static object ktc(DataGridViewRow row) => row.Tag;
}

internal static class RowCellsReader
{
	public static DataGridViewCellCollection Cells(DataGridViewRow row) => row.Cells;

	public static DataGridViewCellCollection GetCells(DataGridViewRow row) => row.Cells;
}

internal static class RowItemLookup
{
	public static DataGridViewCellCollection jfe(DataGridViewRow row) => row.Cells;

	public static DataGridViewCellCollection Lookup(DataGridViewRow row) => row.Cells;

	public static DataGridViewCellCollection Find(DataGridViewRow row) => row.Cells;

	public static DataGridViewCellCollection GetRow(DataGridViewRow row) => row.Cells;
}

internal static class bfz
{
	public static DataGridViewCellCollection juu(DataGridViewRow row) => row.Cells;
}

internal static class RowCellLocator
{
	public static DataGridViewCell jfg(DataGridViewCellCollection cells, int index) => cells[index];

	public static DataGridViewCell GetCell(DataGridViewCellCollection cells, int index) => cells[index];

	public static DataGridViewCell At(DataGridViewCellCollection cells, int index) => cells[index];

	public static DataGridViewCell Locate(DataGridViewCellCollection cells, int index) => cells[index];
}

internal static class CellFinder
{
	public static DataGridViewCell Find(DataGridViewCellCollection cells, string columnName) => cells[columnName];
}

internal static class CellAccessor
{
	public static DataGridViewCell GetCell(DataGridView grid, int columnIndex, int rowIndex) => grid[columnIndex, rowIndex];

	public static DataGridViewCell lxn(DataGridView grid, int columnIndex, int rowIndex) => grid[columnIndex, rowIndex];
}

internal static class CellValueReader
{
	public static object Read(DataGridViewCell cell) => cell.Value;

	public static object lyd(DataGridViewCell cell) => cell.Value;
}

// A slot with no parameter for its row is made read-only (ShowPage), and that is what is tested.
internal static class CellNullCheck
{
	public static bool IsEmpty(DataGridViewCell cell) => cell.ReadOnly;

	public static bool Check(DataGridViewCell cell) => cell.ReadOnly;

	public static bool IsNull(DataGridViewCell cell) => cell.ReadOnly;

	public static bool lyt(DataGridViewCell cell) => cell.ReadOnly;
}

internal static class CellColumnIndexReader
{
	public static int mcg(DataGridViewCell cell) => cell.ColumnIndex;
}

internal static class CellRowIndexReader
{
	public static int mce(DataGridViewCell cell) => cell.RowIndex;
}

internal static class ColumnTypeAccessor
{
	public static Type jau(object value) => value.GetType();
}

internal static class TypeMatcher
{
	public static bool kte(Type type, Type other) => type == other;
}

internal static class CellColumnResolver
{
	public static int GetColumnIndex(DataGridViewCellEventArgs e) => e.ColumnIndex;

	public static int lyb(DataGridViewCellEventArgs e) => e.ColumnIndex;
}

internal static class CellIndexResolver
{
	public static int GetRowIndex(DataGridViewCellEventArgs e) => e.RowIndex;

	public static int jhe(DataGridViewCellEventArgs e) => e.RowIndex;
}

internal static class CellEventArgsFactory
{
	public static DataGridViewCellEventArgs Create(int columnIndex, int rowIndex) => new DataGridViewCellEventArgs(columnIndex, rowIndex);
}

internal static class IconLookup
{
	public static ColorMarker lil(Color color, int row, int column) => new ColorMarker(color, row, column);

	public static ColorMarker Find(Color color, int row, int column) => new ColorMarker(color, row, column);

	public static ColorMarker Lookup(Color color, int row, int column) => new ColorMarker(color, row, column);
}

internal static class GridSelectionSource
{
	public static DataGridViewSelectedRowCollection GetSelectedRows(DataGridView grid) => grid.SelectedRows;

	public static DataGridViewSelectedRowCollection SelectedRows(DataGridView grid) => grid.SelectedRows;

	public static DataGridViewSelectedRowCollection kyq(DataGridView grid) => grid.SelectedRows;
}

internal static class CollectionCountReader
{
	public static int GetCount(DataGridViewSelectedRowCollection rows) => rows.Count;

	public static int jtc(DataGridViewSelectedRowCollection rows) => rows.Count;
}

internal static class SelectionClearer
{
	public static void Clear(DataGridView grid) => grid.ClearSelection();
}

internal static class SelectionResetter
{
	public static void Reset(DataGridView grid) => grid.ClearSelection();
}

internal static class EditStateResetter
{
	public static void Reset(DataGridView grid) => grid.CancelEdit();
}

// Guess: brings the named column into view.
internal static class GridColumnSelector
{
	public static void Select(DataGridView grid, int columnIndex) => grid.FirstDisplayedScrollingColumnIndex = columnIndex;
}

internal static class CellResolver
{
	public static DataGridViewCell Resolve(DataGridView grid) => grid.CurrentCell;

	public static DataGridViewCell lxv(DataGridView grid) => grid.CurrentCell;
}

internal static class CurrentCellSetter
{
	public static void SetCurrentCell(DataGridView grid, DataGridViewCell cell) => grid.CurrentCell = cell;
}

internal static class CurrentCellWriter
{
	public static void Set(DataGridView grid, DataGridViewCell cell) => grid.CurrentCell = cell;
}

internal static class FirstCellReader
{
	public static DataGridViewCell GetFirstDisplayedCell(DataGridView grid) => grid.FirstDisplayedCell;
}

internal static class FirstRowReader
{
	public static int GetFirstDisplayedRowIndex(DataGridView grid) => grid.FirstDisplayedScrollingRowIndex;
}

internal static class FirstRowWriter
{
	public static void SetFirstDisplayedRowIndex(DataGridView grid, int index) => grid.FirstDisplayedScrollingRowIndex = index;
}

internal static class SortedColumnReader
{
	public static DataGridViewColumn GetSortedColumn(DataGridView grid) => grid.SortedColumn;
}

internal static class cjc
{
	public static DataGridViewColumn mbc(DataGridView grid) => grid.SortedColumn;
}

internal static class ctq
{
	public static SortOrder mwf(DataGridView grid) => grid.SortOrder;
}

internal static class GridSorter
{
	public static void Sort(DataGridView grid, DataGridViewColumn column, ListSortDirection direction) => grid.Sort(column, direction);
}

internal static class CellContentReader
{
	public static DataGridViewColumnHeaderCell GetHeaderCell(DataGridViewColumn column) => column.HeaderCell;
}

internal static class CellLayoutFlagReader
{
	public static SortOrder GetSortGlyph(DataGridViewColumnHeaderCell cell) => cell.SortGlyphDirection;
}

internal static class SortGlyphSetter
{
	public static void SetSortGlyph(DataGridViewColumnHeaderCell cell, SortOrder order) => cell.SortGlyphDirection = order;
}

internal static class csa
{
	public static void msy(DataGridViewSortCompareEventArgs e, bool handled) => e.Handled = handled;
}

internal static class ctj
{
	public static int mvr(DataGridViewSortCompareEventArgs e) => e.RowIndex1;
}

internal static class ctk
{
	public static int mvt(DataGridViewSortCompareEventArgs e) => e.RowIndex2;
}

internal static class ctn
{
	public static DataGridViewColumn mvz(DataGridViewSortCompareEventArgs e) => e.Column;
}

internal static class ctp
{
	public static void mwd(DataGridViewSortCompareEventArgs e, int result) => e.SortResult = result;
}

internal static class SingletonHolder236
{
	public static void kzq(DataGridView grid, int columnIndex) => grid.InvalidateColumn(columnIndex);
}

internal static class GridEditEnder
{
	public static bool EndEdit(DataGridView grid) => grid.EndEdit();
}

internal static class GridEditCommitter
{
	public static void Commit(Control control) => control.Update();
}

internal static class GridRefresher
{
	public static void Refresh(Control control) => control.Refresh();
}

internal static class blq
{
	public static void kgc(Control control) => control.Refresh();
}

internal static class GridVisibilityChecker
{
	public static bool IsVisible(Control control) => control.Visible;
}

internal static class GridStateReader
{
	public static bool IsActive(Control control) => control.Visible;
}

internal static class nk
{
	public static bool gjw(Control control) => control.Visible;
}

internal static class FocusReader
{
	public static bool IsFocused(Control control) => control.Focused;
}

internal static class ControlSizeSetter
{
	public static void lau(Control control, bool autoSize) => control.AutoSize = autoSize;
}

internal static class BoundsReader
{
	public static Rectangle Read(Control control) => control.Bounds;
}

internal static class BoundsWriter
{
	public static void Write(Control control, Rectangle bounds) => control.Bounds = bounds;
}

// Guess, as in GradationGrid.Events ScrollLeft, which puts gridView at lineGrid's bottom.
internal static class OffsetReader
{
	public static int Read(Control control) => control.Bottom;
}

internal static class RectYWriter
{
	public static void SetY(ref Rectangle rect, int y) => rect.Y = y;
}

internal static class UpdateTargetProvider
{
	public static IntPtr GetTarget(Control control) => control.Handle;
}

internal static class bue
{
	public static IntPtr kxe(Control control) => control.Handle;
}

internal static class UpdateBeginner
{
	public static void Begin(IntPtr handle) => RedrawHelper.BeginBulkUpdate(handle);
}

internal static class buf
{
	public static void kxg(IntPtr handle) => RedrawHelper.BeginBulkUpdate(handle);
}

internal static class UpdateEnder
{
	public static void End(IntPtr handle) => RedrawHelper.EndBulkUpdate(handle);
}

internal static class buh
{
	public static void kxk(IntPtr handle) => RedrawHelper.EndBulkUpdate(handle);
}

internal static class BindingPositionReader
{
	public static int GetPosition(ComboBox comboBox) => comboBox.SelectedIndex;
}

internal static class BindingTableReader
{
	public static int GetMode(ComboBox comboBox) => comboBox.SelectedIndex;
}

internal static class ColumnIndexReader
{
	public static int Read(ComboBox comboBox) => comboBox.SelectedIndex;
}

internal static class bie
{
	public static int jze(ComboBox comboBox) => comboBox.SelectedIndex;
}

internal static class ControlBinder
{
	public static void SetPosition(ComboBox comboBox, int index) => comboBox.SelectedIndex = index;

	public static void lbk(ComboBox comboBox, int index) => comboBox.SelectedIndex = index;
}

internal static class ControlWidthSetter
{
	public static void lbw(ComboBox comboBox, int style) => comboBox.DropDownStyle = (ComboBoxStyle)style;
}

internal static class EventAttacher
{
	public static void Attach(ComboBox comboBox, EventHandler handler) => comboBox.SelectedIndexChanged += handler;

	public static void lca(ComboBox comboBox, EventHandler handler) => comboBox.SelectedIndexChanged += handler;
}

internal static class ItemsHandlerSetter
{
	public static void Detach(ComboBox comboBox, EventHandler handler) => comboBox.SelectedIndexChanged -= handler;

	public static void lby(ComboBox comboBox, EventHandler handler) => comboBox.SelectedIndexChanged -= handler;
}

internal static class CellStyleLookup
{
	public static ComboBox.ObjectCollection GetItems(ComboBox comboBox) => comboBox.Items;

	public static ComboBox.ObjectCollection GetList(ComboBox comboBox) => comboBox.Items;

	public static ComboBox.ObjectCollection kuc(ComboBox comboBox) => comboBox.Items;
}

internal static class CellFormatWriter
{
	public static void SetItem(ComboBox.ObjectCollection items, int index, string text) => items[index] = text;
}

internal static class ColumnDataSourceReader
{
	public static IList Read(DataGridViewComboBoxColumn column) => ((IListSource)column.DataSource).GetList();
}

internal static class ListItemReader
{
	public static object At(IList list, int index) => list[index];
}

internal static class cbf
{
	public static object llh(IList list, int index) => list[index];
}

// Row(DataRowView) is the call of DataRowViewReader; GradationGrid.28 calls it under this name.
internal static class DataRowReader
{
	public static object GetItem(DataRow row, int index) => row[index];

	public static DataRow Row(DataRowView view) => view.Row;
}

internal static class DataRowItemReader
{
	public static object GetItem(DataRow row, int index) => row[index];

	public static object Item(DataRow row, int index) => row[index];
}

internal static class biw
{
	public static object kao(DataRow row, int index) => row[index];
}

internal static class DictionaryWriter
{
	public static void lcq(Dictionary<int, string> map, int key, string value) => map.Add(key, value);
}

internal static class RowListFactory
{
	public static List<DataGridViewRow> Create() => new List<DataGridViewRow>();
}

internal static class RowListReader
{
	public static DataGridViewRow GetAt(List<DataGridViewRow> rows, int index) => rows[index];
}

internal static class RowListWriter
{
	public static void Add(List<DataGridViewRow> rows, DataGridViewRow row) => rows.Add(row);
}

internal static class EnumeratorFactory
{
	public static IEnumerator izk(IEnumerable items) => items.GetEnumerator();
}

internal static class RowEnumeratorFactory
{
	public static IEnumerator Create(IEnumerable rows) => rows.GetEnumerator();
}

internal static class EnumeratorMoveNext3
{
	public static bool MoveNext(IEnumerator items) => items.MoveNext();

	public static bool hao(IEnumerator items) => items.MoveNext();
}

internal static class EnumeratorCurrent
{
	public static object GetCurrent(IEnumerator items) => items.Current;

	public static object izm(IEnumerator items) => items.Current;
}

internal static class StringBuilderText
{
	public static string ToText(object value) => value.ToString();

	public static string ggw(object value) => value.ToString();

	public static string GetText(object value) => value.ToString();

	public static string Text(object value) => value.ToString();
}

// string.Concat, whatever the aliases Format and Lookup say.
internal static class KeyLookup
{
	public static string gbh(string first, string second) => string.Concat(first, second);

	public static string Lookup(string first, string second) => string.Concat(first, second);

	public static string Format(string first, string second) => string.Concat(first, second);
}

internal static class ho
{
	public static int fyj(string text) => text.Length;
}

internal static class ButtonValueReader
{
	public static string Read(object value) => Convert.ToString(value);

	public static string mcy(object value) => Convert.ToString(value);
}

internal static class ValueExtractor
{
	public static double Extract(object value) => Convert.ToDouble(value);

	public static double mci(object value) => Convert.ToDouble(value);
}

internal static class RowSourceReader
{
	public static PageRenderer GetItems(GridView grid) => grid.GetNodes();

	public static PageRenderer GetRows(GridView grid) => grid.GetNodes();

	public static PageRenderer lin(GridView grid) => grid.GetNodes();

	public static PageRenderer Read(GridView grid) => grid.GetNodes();
}

internal static class RowSelector
{
	public static PageNode Select(PageRenderer nodes, string text) => nodes.CreateNode(text);
}

internal static class ItemResetter
{
	public static void Reset(PageRenderer nodes) => nodes.Clear();
}

internal static class cgx
{
	public static void lwr(PageRenderer nodes) => nodes.Clear();
}

// Unsites every node (GridView.RemoveAllNodeRows, as Dispose does).
internal static class cgv
{
	public static void lwn(GridView grid) => grid.RemoveAllNodeRows();
}

internal static class RowLinkSetter
{
	public static void Link(GridView grid, DataGridViewRow row) => grid.SetCurrentRow(row);

	public static void lwp(GridView grid, DataGridViewRow row) => grid.SetCurrentRow(row);
}

internal static class byw
{
	public static PageNode lgp(GridView grid, DataGridViewRow row) => grid.AsGridRow(row);
}

// With KeyChecker and GroupKeyChecker: a row that is open (has children and is expanded), the
// state SaveLineTreeState keeps for the rebuild.
internal static class RowKeyReader
{
	public static PageNode GetKey(GridView grid, DataGridViewRow row) => grid.AsGridRow(row);
}

internal static class KeyChecker
{
	public static bool HasKey(PageNode node) => node.HasChildren;
}

internal static class GroupKeyChecker
{
	public static bool IsGroup(PageNode node) => node.IsExpanded();
}

// The input lock holds until the next mouse release, so the moved current cell is not undone.
internal static class GridFlagWriter
{
	public static void Set(GridView grid, bool locked) => grid.SetInputLocked(locked);
}

// Selection changes are ignored while a node expands or collapses.
internal static class ControlEnabledChecker
{
	public static bool mud(GridView grid) => grid.GetIsLoading();
}

internal static class ChildPresenceChecker
{
	public static bool HasChildren(PageNode node) => node.HasChildren;
}

internal static class ChildRowsProvider
{
	public static PageRenderer GetChildren(PageNode node) => node.GetNodes();
}

internal static class NodeChildrenReader
{
	public static PageRenderer GetChildren(PageNode node) => node.GetNodes();
}

internal static class ExpansionChecker
{
	public static bool IsExpanded(PageNode node) => node.IsExpanded();
}

// PageNode.IsExpandable and IsSelectable are the node's expand and collapse.
internal static class RowExpander
{
	public static void Expand(PageNode node) => node.Expand();
}

internal static class RowCollapser
{
	public static void Collapse(PageNode node) => node.Collapse();
}

internal static class NodeParentReader
{
	public static PageNode GetParent(PageNode node) => node.GetParentNode();
}

internal static class RowOwnerReader
{
	public static PageNode GetOwner(PageNode node) => node.GetParentNode();
}

// The tree cell, whose AccentColor the caller sets (GradationGrid.8 writes it as slot.Height).
internal static class ColumnSlotProvider
{
	public static ImageCell Get(PageNode node) => node.GetCell();
}

internal static class asu
{
	public static Guid iuk(PageNode node) => node.NodeId;
}

internal static class bfs
{
	public static List<PageNode> jug() => new List<PageNode>();
}

internal static class bgm
{
	public static void jvu(List<PageNode> nodes, PageNode node) => nodes.Add(node);
}

internal static class ctl
{
	public static int mvv(List<PageNode> nodes) => nodes.Count;
}

internal static class ctm
{
	public static PageNode mvx(List<PageNode> nodes, int index) => nodes[index];
}

internal static class NodeListEnumeratorFactory
{
	public static List<PageNode>.Enumerator Create(List<PageNode> nodes) => nodes.GetEnumerator();
}

internal static class NodeListEnumeratorMoveNext
{
	public static bool MoveNext(ref List<PageNode>.Enumerator nodes) => nodes.MoveNext();
}

internal static class NodeListEnumeratorCurrent
{
	public static PageNode GetCurrent(ref List<PageNode>.Enumerator nodes) => nodes.Current;
}

internal static class ItemEnumeratorFactory
{
	public static IEnumerator<ItemBase> Create(IEnumerable<ItemBase> items) => items.GetEnumerator();
}

internal static class ItemEnumeratorCurrent
{
	public static ItemBase GetCurrent(IEnumerator<ItemBase> items) => items.Current;
}

internal static class NodeStateReader
{
	public static int GetState(INode node) => node.SelectedState;
}

internal static class NodeListWriter
{
	public static void Add(List<INode> nodes, INode node) => nodes.Add(node);
}
