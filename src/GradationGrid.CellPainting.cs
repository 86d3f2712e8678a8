/*
 * Custom CellPainting handlers for GradationGrid's grids, plus a helper that draws sort arrows.
 * Each handler paints its cell or header with GDI+ and sets e.Handled so the grid skips its own
 * drawing, except PaintSortedHeader when a column has no sort glyph. PaintSwatchCell routes colour
 * swatch cells to PaintCell, which takes the swatch colour from the cell's ColorMarker tag. Sizes
 * come from the control's horizontalScale and scaleFactor fields, or from the screen DPI read
 * inside the handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class GradationGrid : UserControl
{
    /// <summary>
    /// The grids' CellPainting: colour swatch cells (kind 5) are painted by PaintCell; every other
    /// cell keeps the grid's own painting.
    /// </summary>
    private void PaintSwatchCell(object sender, DataGridViewCellPaintingEventArgs e)
    {
        // Negative indexes mean header cells, so headers are left out before the column kind is
        // resolved.
        if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && ResolveColumnKind(sender, e.RowIndex, e.ColumnIndex) == ConstantProvider.GetInt(31))
        {
            PaintCell(sender, e);
        }
    }

    private void PaintCell(object sender, DataGridViewCellPaintingEventArgs e)
    {
        // The cast assumes the event is raised by a GridView; any other sender throws
        // InvalidCastException.
        GridView grid = (GridView)sender;

        int columnKind = ResolveColumnKind(sender, e.RowIndex, e.ColumnIndex);

        // The background is first set from the selection state; a swatch cell then overrides it
        // below.
        if (grid.Rows[e.RowIndex].Selected)
        {
            e.CellStyle.BackColor = grid.DefaultCellStyle.SelectionBackColor;

            // Only the current row gets HighlightColor; other selected rows keep the selection
            // colour.
            if (grid.CurrentRow == grid.Rows[e.RowIndex])
            {
                e.CellStyle.BackColor = grid.HighlightColor;
            }
        }
        else
        {
            // Unselected rows get a fixed ARGB background instead of the style's own BackColor.
            e.CellStyle.BackColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(8), ConstantProvider.GetInt(8), ConstantProvider.GetInt(8));
        }

        bool drawEmptyMark = false;

        // For other column kinds only the selection background above applies.
        if (columnKind == ConstantProvider.GetInt(31))
        {
            DataGridViewCell cell = grid[e.ColumnIndex, e.RowIndex];
            // Cell.Tag must hold a ColorMarker or null; any other object makes this cast throw.
            ColorMarker marker = cell.Tag != null ? (ColorMarker)cell.Tag : null;

            Color markerColor = marker == null ? Color.Empty : marker.Color;

            // A cell with no marker gets the plain background and is flagged for the empty mark
            // drawn after the border.
            if (marker == null)
            {
                drawEmptyMark = true;
                e.CellStyle.BackColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(8), ConstantProvider.GetInt(8), ConstantProvider.GetInt(8));
            }
            else
            {
                // The marker colour becomes the whole cell background after passing through
                // ToDisplayColor.
                e.CellStyle.BackColor = ToDisplayColor(markerColor);
            }
        }

        // Only background and border are painted, so the cell's value text never appears over the
        // swatch.
        e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);

        // The empty mark is a diagonal in GridColor from the bottom-left corner up to the
        // top-right.
        if (drawEmptyMark)
        {
            Brush brush = new SolidBrush(grid.GridColor);

            try
            {
                Pen pen = new Pen(brush);

                try
                {
                    e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Top - 1);
                }
                finally
                {
                    if (pen != null)
                        pen.Dispose();
                }
            }
            finally
            {
                if (brush != null)
                    brush.Dispose();
            }
        }

        // Without this the grid would repaint the cell its own way and hide the swatch.
        e.Handled = true;
    }

    private void PaintCellText(object sender, DataGridViewCellPaintingEventArgs e)
    {
        e.PaintBackground(e.CellBounds, true);

        StringFormat format = new StringFormat();
        format.Alignment = StringAlignment.Near;
        format.LineAlignment = StringAlignment.Center;
        // Format flags and the rectangles below are computed on every paint.
        format.FormatFlags = (StringFormatFlags)ConstantProvider.GetInt(106);
        format.Trimming = StringTrimming.None;

        Padding padding = e.CellStyle.Padding;

        // Text bounds inset by the raw padding on each side, minus 2 pixels so the text stays
        // inside the drawn frame.
        Rectangle textBounds = new Rectangle(
            e.CellBounds.X + padding.Left,
            e.CellBounds.Y + padding.Top,
            e.CellBounds.Width - (padding.Left + padding.Right) - 2,
            e.CellBounds.Height - (padding.Top + padding.Bottom) - 2);

        int scaledLeft = (int)Math.Round(padding.Left * horizontalScale, MidpointRounding.AwayFromZero);
        int scaledTop = (int)Math.Round(padding.Top * scaleFactor, MidpointRounding.AwayFromZero);

        // The filled frame uses scaled padding, with the left inset reused on the right and the
        // top inset reused on the bottom, so it sits centred in the cell.
        Rectangle fillBounds = new Rectangle(
            e.CellBounds.X + scaledLeft,
            e.CellBounds.Y + scaledTop,
            e.CellBounds.Width - scaledLeft * 2 - 2,
            e.CellBounds.Height - scaledTop * 2 - 2);

        Brush backBrush;

        // For the matching cell the text moves right and down and the frame is filled with a fixed
        // grey instead of the style's back colour.
        if (e.RowIndex == highlightedColumnIndex && e.ColumnIndex == highlightedRowIndex)
        {
            textBounds.Width = textBounds.Width - (int)(ConstantProvider.GetFloat(15) * horizontalScale);
            textBounds.X = textBounds.X + (int)(ConstantProvider.GetFloat(15) * horizontalScale);
            textBounds.Y = textBounds.Y + (int)scaleFactor;

            backBrush = new SolidBrush(Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(173), ConstantProvider.GetInt(173), ConstantProvider.GetInt(173)));
        }
        else
        {
            backBrush = new SolidBrush(e.CellStyle.BackColor);
        }

        using (backBrush)
        {
            e.Graphics.FillRectangle(backBrush, fillBounds);
        }

        using (Brush textBrush = new SolidBrush(e.CellStyle.ForeColor))
        {
            e.Graphics.DrawString(Convert.ToString(e.Value), e.CellStyle.Font, textBrush, textBounds, format);
        }

        // The grey outline is drawn last so it sits on top of the fill.
        e.Graphics.DrawRectangle(Pens.Gray, fillBounds);

        e.Handled = true;
    }

    private void PaintCheckBoxCell(object sender, DataGridViewCellPaintingEventArgs e)
    {
        e.PaintBackground(e.CellBounds, true);

        bool isChecked = Convert.ToBoolean(e.Value);

        Rectangle box;

        // Check box sizing uses scale factors from the screen DPI, not the control's fields.
        using (Graphics screen = Graphics.FromHwnd(IntPtr.Zero))
        {
            float scaleX = screen.DpiX / ConstantProvider.GetFloat(0);
            float scaleY = screen.DpiY / ConstantProvider.GetFloat(0);

            int boxSize = (int)(ConstantProvider.GetFloat(21) * scaleY);

            // Horizontally the box starts a fixed scaled offset left of the cell's centre;
            // vertically it is centred, then raised by one scaled pixel.
            box = new Rectangle(
                e.CellBounds.X + e.CellBounds.Width / 2 - (int)(ConstantProvider.GetFloat(11) * scaleX),
                e.CellBounds.Y + (e.CellBounds.Height - boxSize) / 2 - (int)scaleY,
                boxSize,
                boxSize);
        }

        using (Brush brush = new SolidBrush(Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(8), ConstantProvider.GetInt(8), ConstantProvider.GetInt(8))))
        {
            e.Graphics.FillRectangle(brush, box);
        }

        e.Graphics.DrawRectangle(Pens.Gray, box);

        if (isChecked)
        {
            using (Pen pen = new Pen(e.CellStyle.ForeColor, ConstantProvider.GetFloat(8)))
            {
                // The tick is drawn column by column as vertical segments scaleFactor tall,
                // starting 2 pixels inside the box at mid-height.
                int left = box.X + 2;
                int top = box.Y + box.Height / 2;
                int dy = 0;
                int dx = 0;

                // The first stroke goes down one pixel per column until it passes two thirds of
                // the box height. For a 13-pixel box at Y 0 it starts at 6 and draws 6, 7, 8 and
                // 9, then breaks.
                for (; dx < box.Width - 3; dx++)
                {
                    e.Graphics.DrawLine(pen, left + dx, top + dy, left + dx, top + dy + scaleFactor);

                    if (top + dy > box.Y + 2 * box.Height / 3)
                        break;

                    dy++;
                }

                // Stepping back one row and forward one column makes the rising stroke start next
                // to the bottom of the falling one (column 4 at row 8 in that example).
                dy--;
                dx++;

                // The second stroke rises one pixel per column until 3 pixels short of the box's
                // right edge.
                for (; dx < box.Width - 3; dx++)
                {
                    e.Graphics.DrawLine(pen, left + dx, top + dy, left + dx, top + dy + scaleFactor);
                    dy--;
                }
            }
        }

        e.Handled = true;
    }

    private void DrawSortArrow(Graphics g, Rectangle bounds, SortOrder sortOrder)
    {
        Point origin = new Point(0, 0);
        Rectangle area = bounds;
        // These starting values are replaced straight away by the DPI-based scales.
        float scaleX = ConstantProvider.GetFloat(8);
        float scaleY = ConstantProvider.GetFloat(8);

        using (Graphics screen = Graphics.FromHwnd(IntPtr.Zero))
        {
            scaleX = screen.DpiX / ConstantProvider.GetFloat(0);
            scaleY = screen.DpiY / ConstantProvider.GetFloat(0);
        }

        // The area is moved down a pixel and shrunk by scaled amounts. The arrow's origin is
        // placed a scaled distance past the shrunk right edge and centred vertically on
        // arrowHeight.
        area.Offset(0, 1);
        area.Width = area.Width - (int)(ConstantProvider.GetFloat(33) * scaleX);
        area.Height = area.Height - (int)(ConstantProvider.GetFloat(9) * scaleY);

        origin = new Point(area.Right + (int)(ConstantProvider.GetFloat(4) * scaleX), area.Top + (area.Height - arrowHeight) / 2);
        origin.Y = origin.Y - 1;

        int leftMargin = (int)(ConstantProvider.GetFloat(15) * scaleX);
        int rightMargin = (int)(ConstantProvider.GetFloat(9) * scaleX);

        // Ascending: a grey band of two base lines at the bottom, then rows that get shorter going
        // upward, with a white triangle pointing up on top of it.
        if (sortOrder == SortOrder.Ascending)
        {
            using (Pen pen = new Pen(Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(115), ConstantProvider.GetInt(115), ConstantProvider.GetInt(115))))
            {
                g.DrawLine(pen, origin.X - leftMargin, origin.Y + arrowHeight, origin.X + arrowWidth + rightMargin, origin.Y + arrowHeight);
                g.DrawLine(pen, origin.X - leftMargin, origin.Y + arrowHeight + scaleY, origin.X + arrowWidth + rightMargin, origin.Y + arrowHeight + scaleY);

                for (int i = 0; i < arrowWidth / 2 + leftMargin; i++)
                {
                    g.DrawLine(pen, origin.X + i - leftMargin, origin.Y + arrowHeight - i - scaleY, origin.X + arrowWidth - i + rightMargin, origin.Y + arrowHeight - i - scaleY);
                }
            }

            for (int i = 0; i < arrowWidth / 2; i++)
            {
                g.DrawLine(Pens.White, origin.X + i, origin.Y + arrowHeight - i - scaleY, origin.X + arrowWidth - i - scaleX, origin.Y + arrowHeight - i - scaleY);
            }

            // A one-column white line marks the ascending arrow's apex.
            g.DrawLine(Pens.White, origin.X + arrowWidth / 2, origin.Y + arrowHeight - arrowWidth / 2 - scaleY, origin.X + arrowWidth / 2, origin.Y + arrowHeight - arrowWidth / 2);
            return;
        }

        // Descending mirrors this: the base lines sit at the top and the rows go down from a
        // scaled offset, so the triangle points down.
        int bodyOffset = (int)(ConstantProvider.GetFloat(9) * scaleY);

        using (Pen pen = new Pen(Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(115), ConstantProvider.GetInt(115), ConstantProvider.GetInt(115))))
        {
            g.DrawLine(pen, origin.X - leftMargin, origin.Y + scaleY, origin.X + arrowWidth + rightMargin, origin.Y + scaleY);
            g.DrawLine(pen, origin.X - leftMargin, origin.Y, origin.X + arrowWidth + rightMargin, origin.Y);

            // Three extra grey rows beyond half the arrow width make the band wider than the white
            // triangle.
            for (int i = 0; i < arrowWidth / 2 + 3; i++)
            {
                g.DrawLine(pen, origin.X + i - leftMargin, origin.Y + i + bodyOffset, origin.X + arrowWidth - i + rightMargin, origin.Y + i + bodyOffset);
            }
        }

        for (int i = 0; i < arrowWidth / 2; i++)
        {
            g.DrawLine(Pens.White, origin.X + i, origin.Y + i + bodyOffset, origin.X + arrowWidth - i - scaleX, origin.Y + i + bodyOffset);
        }

        // A one-column white line joins the descending arrow's base to its apex.
        g.DrawLine(Pens.White, origin.X + arrowWidth / 2, origin.Y + arrowWidth / 2 + scaleY, origin.X + arrowWidth / 2, origin.Y + arrowWidth / 2 + bodyOffset);
    }

    private void PaintSortedHeader(object sender, DataGridViewCellPaintingEventArgs e)
    {
        GridView grid = (GridView)sender;

        SortOrder glyph = grid.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection;

        // Unsorted headers leave Handled false, so the grid paints them normally.
        if (glyph != SortOrder.None)
        {
            e.PaintBackground(e.CellBounds, true);
            // The header is painted with the parts chosen by the provider value, then the custom
            // arrow is drawn on top.
            e.Paint(e.CellBounds, (DataGridViewPaintParts)ConstantProvider.GetInt(20));

            DrawSortArrow(e.Graphics, e.CellBounds, glyph);

            e.Handled = true;
        }
    }
}
