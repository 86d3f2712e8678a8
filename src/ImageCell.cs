/*
 * Paints and lays out a tree-style grid cell for a PageNode: an indented background band, a hover
 * frame, an insertion marker, dotted connector lines, an expand/collapse glyph and the node's
 * image, all drawn over the base cell painting. The constructor calls UpdateScale, which turns the
 * screen DPI into scale factors and scales the pixel sizes. Initialize saves the unsited padding
 * and enables UpdateLayout. UpdateLayout widens Style.Padding so the text starts after the indent
 * and image. Paint rebuilds GlyphBounds on every pass, and OnMouseDown hit-tests it to expand or
 * collapse the node. The shared fields (imageWidth, imageHeight, imageOffsetY, glyphWidth,
 * indentWidth, contentStart) link layout to painting.
 */
using System.Drawing;
using System.Windows.Forms;

internal sealed class ImageCell : CellBase {
    /// <summary>
    /// Horizontal distance from area.X at which connector lines and insertion lines start.
    /// UpdateScale multiplies it in place, so from construction on it holds device pixels.
    /// </summary>
    private int lineOffset = ConstantProvider.GetInt(30);
    /// <summary>
    /// Side length of the square GlyphBounds. UpdateScale scales it the same way as lineOffset.
    /// </summary>
    private int glyphSize = ConstantProvider.GetInt(42);
    /// <summary>
    /// Ratio of screen DPI to a fixed divisor, set by UpdateScale. The initializer value only lasts
    /// until the constructor runs.
    /// </summary>
    private float scaleX = ConstantProvider.GetFloat(8);
    private float scaleY = ConstantProvider.GetFloat(8);
    /// <summary>
    /// Border style passed to base.Paint in place of the grid's own style when
    /// advancedBorderStyle.All does not equal the tested value. The constructor builds it.
    /// </summary>
    private System.Windows.Forms.DataGridViewAdvancedBorderStyle borderStyle;
    /// <summary>
    /// When set, Paint draws a highlight frame around ContentBounds. It takes effect on the next
    /// paint.
    /// </summary>
    public bool IsHovered = false;
    /// <summary>
    /// Paint reads this on every pass, so a new value shows only after the cell is repainted.
    /// </summary>
    public int InsertionMarker;
    public bool ImagePressed = false;
    public bool TextPressed = false;
    public bool GlyphPressed = false;
    /// <summary>
    /// Chooses between two fixed background colours. Paint uses the chosen colour for the left band
    /// and for the edge pens around the triangle glyph, not for the base cell.
    /// </summary>
    public bool UseAlternateBackground = false;
    public bool IsCurrentRow = false;
    /// <summary>
    /// UpdateLayout reads this to narrow the padding and contentStart, so it must be set before
    /// layout runs. Paint reads it to skip the background band.
    /// </summary>
    public bool IsTextHidden = false;
    /// <summary>
    /// Handed to base.Paint as the cell back colour. The background colour picked from
    /// UseAlternateBackground is kept apart for the band.
    /// </summary>
    public System.Drawing.Color AccentColor = SystemColors.Window;
    /// <summary>
    /// Hit area for OnMouseDown, in the same coordinate space as cellBounds.
    /// </summary>
    public System.Drawing.Rectangle GlyphBounds;
    /// <summary>
    /// Stays -1 until an image has been painted. After that it holds the image's x in cellBounds
    /// space.
    /// </summary>
    public int ImageLeft = -1;
    private byte indentUnit = (byte) ConstantProvider.GetInt(7);
    /// <summary>
    /// Side length in pixels of the visual-styles triangle glyph. UpdateScale sets it, and Paint
    /// halves it to get the tip position.
    /// </summary>
    private byte triangleSize = (byte) ConstantProvider.GetInt(57);
    private byte verticalUnit = (byte) ConstantProvider.GetInt(55);
    /// <summary>
    /// Returns the scaled width from the last UpdateLayout. With no image, that width is the scaled
    /// glyphWidth.
    /// </summary>
    public int GetImageWidth() {
        return imageWidth;
    }
    /// <summary>
    /// Sets default sizes, builds the substitute border, then scales everything. Because
    /// UpdateScale runs last, its scaled glyphWidth replaces the value assigned first.
    /// </summary>
    public ImageCell() {
        glyphWidth = ConstantProvider.GetInt(6);
        contentStart = ConstantProvider.GetInt(5);
        // Until Initialize sets isSited to true, this value alone decides whether UpdateLayout
        // computes anything.
        isSited = ConstantProvider.GetInt(5) != 0;
        borderStyle = new DataGridViewAdvancedBorderStyle();
        borderStyle.Left = (System.Windows.Forms.DataGridViewAdvancedCellBorderStyle)ConstantProvider.GetInt(0);
        borderStyle.Top = (System.Windows.Forms.DataGridViewAdvancedCellBorderStyle)ConstantProvider.GetInt(0);
        borderStyle.Right = (System.Windows.Forms.DataGridViewAdvancedCellBorderStyle)ConstantProvider.GetInt(7);
        borderStyle.Bottom = (System.Windows.Forms.DataGridViewAdvancedCellBorderStyle)ConstantProvider.GetInt(7);
        // Must come after the field initializers, since it multiplies lineOffset and glyphSize in
        // place.
        UpdateScale();
    }

    /// <summary>
    /// Saves the current Style.Padding before any layout changes it. Every UpdateLayout starts
    /// again from this copy, so repeated layouts do not pile up indent.
    /// </summary>
    protected internal void Initialize() {
        unsitedPadding = Style.Padding;
        isSited = true;
        UpdateLayout();
    }
    /// <summary>
    /// Rebuilds Style.Padding, imageWidth/imageHeight, imageOffsetY and contentStart from the saved
    /// padding, the row depth (Level) and the owning node's image. It measures the text's preferred
    /// size with a temporary Graphics taken from the owner control.
    /// </summary>
    protected internal override void UpdateLayout() {
        // When isSited is false the padding and image sizes are never computed, so imageHeight stays as it
        // was.
        if (!isSited) {
            return;
        }
        int num = Level;
        System.Windows.Forms.Padding padding = unsitedPadding;
        PageNode node = OwningNode as PageNode;
        // Without a PageNode owner nothing is measured, and all sizes keep their previous values.
        if (node == null) {
            return;
        }
        System.Drawing.Size preferredSize;
        // The Graphics is disposed in the finally block even if GetPreferredSize throws.
        System.Drawing.Graphics graphics = node.GetOwner().CreateGraphics();
        try {
            preferredSize = GetPreferredSize(graphics, InheritedStyle, RowIndex, new System.Drawing.Size(ConstantProvider.GetInt(5), ConstantProvider.GetInt(5)));
        } finally {
            if (graphics != null) {
                graphics.Dispose();
            }
        }
        System.Drawing.Image image = OwningNode.Image;
        if (image != null) {
            // A fixed margin is added to the raw image size before scaling.
            imageWidth = image.Width + ConstantProvider.GetInt(7);
            imageHeight = image.Height + ConstantProvider.GetInt(7);
        } else {
            // With no image, the glyph column width is reserved instead, so text still lines up
            // with rows that have images.
            imageWidth = glyphWidth;
            imageHeight = ConstantProvider.GetInt(5);
        }
        // Scaling is applied after the margin is added, so imageWidth and imageHeight end up in device pixels,
        // and the padding and image placement are computed from those values.
        imageWidth = (int)(imageWidth * scaleX);
        imageHeight = (int)(imageHeight * scaleY);
        // When the text's preferred height already covers the image, only the left padding grows,
        // by the depth indent plus the image width. Otherwise the top and bottom padding also grow
        // by a share of the image height, and imageOffsetY records that offset for the image position in
        // Paint.
        if (preferredSize.Height >= imageHeight) {
            // Example: saved Left 2, Level 3, indentWidth 19 and imageWidth 24 give a left padding
            // of 2 + 57 + 24 = 83. Top and bottom keep the saved values.
            Style.Padding = new System.Windows.Forms.Padding(padding.Left + num * indentWidth + imageWidth, padding.Top, padding.Right, padding.Bottom);
        } else {
            Style.Padding = new System.Windows.Forms.Padding(padding.Left + num * indentWidth + imageWidth, padding.Top + imageHeight / ConstantProvider.GetInt(7), padding.Right, padding.Bottom + imageHeight / ConstantProvider.GetInt(7));
            // imageOffsetY is assigned only in this branch. The other branch leaves whatever value
            // an earlier layout stored.
            imageOffsetY = ConstantProvider.GetInt(7);
        }
        // contentStart, where the content starts: the depth times glyphWidth, plus the image width and
        // the gap indentMargin.
        contentStart = (num - ConstantProvider.GetInt(0)) * glyphWidth + imageWidth + indentMargin;
        // The left padding is reduced by the current glyphWidth before glyphWidth is overwritten, so these two
        // statements must stay in this order.
        if (IsTextHidden) {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = Style;
            System.Windows.Forms.Padding current = Style.Padding;
            dataGridViewCellStyle.Padding = new System.Windows.Forms.Padding(current.Left - glyphWidth, padding.Top, padding.Right, padding.Bottom);
            glyphWidth = ConstantProvider.GetInt(5);
            contentStart -= ConstantProvider.GetInt(58);
        }
    }

    /// <summary>
    /// Graphics.FromHwnd(IntPtr.Zero) gives a Graphics for the screen, so the scale follows screen
    /// DPI rather than the grid control's own surface. The Graphics is disposed even if reading the
    /// DPI throws.
    /// </summary>
    private void UpdateScale() {
        System.Drawing.Graphics graphics = Graphics.FromHwnd(System.IntPtr.Zero);
        try {
            // If DpiX were twice the divisor, scaleX would be 2 and every width scaled below would
            // double.
            scaleX = graphics.DpiX / ConstantProvider.GetFloat(0);
            scaleY = graphics.DpiY / ConstantProvider.GetFloat(0);
        } finally {
            if (graphics != null) {
                graphics.Dispose();
            }
        }
        // The casts truncate toward zero, so a scaled 7.8 becomes 7.
        indentUnit = (byte)(ConstantProvider.GetFloat(9) * scaleX);
        triangleSize = (byte)(ConstantProvider.GetFloat(10) * scaleX);
        verticalUnit = (byte)(ConstantProvider.GetFloat(11) * scaleY);
        indentWidth = (int)(ConstantProvider.GetFloat(12) * scaleX);
        indentMargin = (int)(ConstantProvider.GetFloat(13) * scaleX);
        glyphWidth = (int)(ConstantProvider.GetFloat(14) * scaleX);
        // These two start from their initializer values and are scaled here in place.
        lineOffset = (int)(lineOffset * scaleX);
        glyphSize = (int)(glyphSize * scaleX);
    }
    /// <summary>
    /// Paints in layers: background colours, then the base cell, the left band, the hover frame,
    /// the insertion marker, connector lines, the glyph and the image. Each later layer draws over
    /// the earlier ones.
    /// </summary>
    protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, System.Windows.Forms.DataGridViewElementStates cellState, object value, object formattedValue, string cellErrorText, System.Windows.Forms.DataGridViewCellStyle cellStyle, System.Windows.Forms.DataGridViewAdvancedBorderStyle advancedBorderStyle, System.Windows.Forms.DataGridViewPaintParts paintParts) {
        PageNode node = OwningNode as PageNode;
        if (node == null) {
            return;
        }
        System.Drawing.Image image = node.Image;
        // A zero imageHeight while an image exists means layout has not run yet, so it is triggered here
        // before any size is used; otherwise the image would be placed with zero height and
        // offset.
        if (imageHeight == 0 && image != null) {
            atj.ivo(this);
        }
        if (UseAlternateBackground) {
            cellStyle.BackColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(95), ConstantProvider.GetInt(96), ConstantProvider.GetInt(97));
        } else {
            cellStyle.BackColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27));
        }
        // The chosen background is kept before BackColor is replaced by AccentColor for
        // base.Paint.
        System.Drawing.Color background = cellStyle.BackColor;
        cellStyle.BackColor = AccentColor;
        if ((int)advancedBorderStyle.All == ConstantProvider.GetInt(0)) {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, cellErrorText, cellStyle, advancedBorderStyle, paintParts);
        } else {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, cellErrorText, cellStyle, borderStyle, paintParts);
        }
        // The band is painted only when text is visible and either the node is not selected or
        // this cell itself is selected.
        if (!IsTextHidden && (!node.Selected || Selected)) {
            System.Windows.Forms.Padding padding = cellStyle.Padding;
            // The band's width is the left padding minus the glyph column, a fixed amount and the
            // indent margins, so it covers the indent to the left of the glyph.
            int width = padding.Left - glyphWidth - ConstantProvider.GetInt(42) - ConstantProvider.GetInt(7) * indentMargin;
            System.Drawing.Brush brush = new SolidBrush(background);
            try {
                graphics.FillRectangle(brush, new System.Drawing.Rectangle(cellBounds.Left + ConstantProvider.GetInt(0), cellBounds.Top, width, cellBounds.Height));
            } finally {
                if (brush != null) {
                    brush.Dispose();
                }
            }
        }
        // area is one indent column wide (indentWidth), starting after the cell's base offset; connectors
        // and the glyph are placed relative to it.
        System.Drawing.Rectangle area = new System.Drawing.Rectangle(cellBounds.X + GlyphMargin, cellBounds.Y, indentWidth, cellBounds.Height - ConstantProvider.GetInt(0));
        if (IsHovered) {
            System.Drawing.Rectangle content = ContentBounds;
            // ContentBounds is relative to the cell, so cellBounds.X is added to place the frame
            // on the grid surface. The height is extended by lineOffset.
            System.Drawing.Rectangle highlight = new System.Drawing.Rectangle(content.X + cellBounds.X, cellBounds.Y + ConstantProvider.GetInt(0), content.Width + ConstantProvider.GetInt(7), content.Height + lineOffset);
            graphics.DrawRectangle(SystemPens.Highlight, highlight);
        }
        // A negative InsertionMarker draws no marker. The values tested below choose a line at
        // the top, a line at the bottom, a filled block with text, or a further top line.
        if (InsertionMarker >= ConstantProvider.GetInt(0)) {
            System.Drawing.Pen pen = new Pen(Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(32), ConstantProvider.GetInt(32), ConstantProvider.GetInt(5)), ConstantProvider.GetFloat(9));
            try {
                if (InsertionMarker == ConstantProvider.GetInt(7)) {
                    // A line just above the row, starting at the connector column and ending near
                    // the cell's right edge.
                    graphics.DrawLine(pen, area.X + lineOffset, cellBounds.Y - ConstantProvider.GetInt(0), cellBounds.Right - ConstantProvider.GetInt(7), cellBounds.Y - ConstantProvider.GetInt(0));
                } else if (InsertionMarker == ConstantProvider.GetInt(3)) {
                    // The same line placed at the row's bottom edge.
                    graphics.DrawLine(pen, area.X + lineOffset, cellBounds.Bottom - ConstantProvider.GetInt(0), cellBounds.Right - ConstantProvider.GetInt(7), cellBounds.Bottom - ConstantProvider.GetInt(0));
                } else if (InsertionMarker == ConstantProvider.GetInt(0)) {
                    System.Drawing.SolidBrush fill = new SolidBrush(Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(32), ConstantProvider.GetInt(32), ConstantProvider.GetInt(5)));
                    try {
                        // Fills the row from just left of the indent area, then redraws the
                        // formatted text over the fill so it stays visible.
                        graphics.FillRectangle(fill, area.X - ConstantProvider.GetInt(54), cellBounds.Y, cellBounds.Width - area.X + ConstantProvider.GetInt(31), cellBounds.Height);
                    } finally {
                        if (fill != null) {
                            fill.Dispose();
                        }
                    }
                    System.Drawing.SolidBrush textBrush = new SolidBrush(Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(62), ConstantProvider.GetInt(62), ConstantProvider.GetInt(62)));
                    try {
                        System.Drawing.Rectangle content = ContentBounds;
                        // formattedValue is cast to string, and the text is drawn at the content's
                        // x in grid coordinates.
                        graphics.DrawString((string)formattedValue, cellStyle.Font, textBrush, content.X + cellBounds.X, cellBounds.Y + ConstantProvider.GetInt(31), StringFormat.GenericDefault);
                    } finally {
                        if (textBrush != null) {
                            textBrush.Dispose();
                        }
                    }
                } else if (InsertionMarker == ConstantProvider.GetInt(30)) {
                    graphics.DrawLine(pen, area.X + lineOffset, cellBounds.Y, cellBounds.Right - ConstantProvider.GetInt(7), cellBounds.Y);
                }
            } finally {
                if (pen != null) {
                    pen.Dispose();
                }
            }
        }
        // Shifts connector lines and the glyph. Top-level rows (Level 0) get a different shift
        // from nested rows.
        int offset = ConstantProvider.GetInt(85);
        if (Level == ConstantProvider.GetInt(0)) {
            offset = ConstantProvider.GetInt(5);
        }
        if (node.GetOwner().ShowLines) {
            System.Drawing.Pen linePen = new Pen(SystemBrushes.GrayText, ConstantProvider.GetFloat(8));
            try {
                linePen.DashStyle = (System.Drawing.Drawing2D.DashStyle)ConstantProvider.GetInt(7);
                // Whether the node is first or last among its visible siblings decides how far the
                // vertical connector runs.
                bool isLast = node.IsLastVisibleSibling();
                bool isFirst = node.IsFirstVisibleSibling();
                int lineLeft = area.X + lineOffset + offset;
                int top = cellBounds.Top;
                // The vertical midpoint of the row, where the horizontal stub joins the vertical
                // line.
                int middle = cellBounds.Top + cellBounds.Height / ConstantProvider.GetInt(7);
                graphics.DrawLine(linePen, lineLeft, middle, area.Right + offset, middle);
                // Example with three top-level rows: the first draws middle to bottom, the second
                // draws top to bottom, and the third draws top to middle, which joins into one
                // line. An only top-level row draws just the stub.
                if (node.Level == ConstantProvider.GetInt(0)) {
                    if (!(isFirst && isLast)) {
                        if (isLast) {
                            graphics.DrawLine(linePen, lineLeft, top, lineLeft, middle);
                        } else if (isFirst) {
                            graphics.DrawLine(linePen, lineLeft, middle, lineLeft, cellBounds.Bottom);
                        } else {
                            graphics.DrawLine(linePen, lineLeft, top, lineLeft, cellBounds.Bottom);
                        }
                    }
                } else {
                    // Nested rows always start their vertical line at the top, because the
                    // parent's line comes down from above. Only the last child stops at the
                    // middle.
                    if (isLast) {
                        graphics.DrawLine(linePen, lineLeft, top, lineLeft, middle);
                    } else {
                        graphics.DrawLine(linePen, lineLeft, top, lineLeft, cellBounds.Bottom);
                    }
                    // Walks up the ancestors, one indentWidth further left each step, until it
                    // reaches the root. A full-height line is drawn for each ancestor that has
                    // children and is not its parent's last visible child, because that ancestor's
                    // siblings continue below this row.
                    PageNode parent = node.GetParentNode();
                    int parentLineX = area.X + lineOffset - indentWidth + offset;
                    while (!parent.IsRoot) {
                        if (parent.HasChildren && !parent.IsLastVisibleSibling()) {
                            graphics.DrawLine(linePen, parentLineX, cellBounds.Top, parentLineX, cellBounds.Bottom);
                        }
                        parent = parent.GetParentNode();
                        parentLineX -= indentWidth;
                    }
                }
            } finally {
                if (linePen != null) {
                    linePen.Dispose();
                }
            }
        }
        // GlyphBounds is rebuilt on every paint and is what OnMouseDown hit-tests, so clicks before
        // the first paint test against an empty rectangle.
        GlyphBounds = new System.Drawing.Rectangle(area.X + offset, area.Y + area.Height / ConstantProvider.GetInt(7) - (int)(ConstantProvider.GetFloat(15) * scaleY), glyphSize, glyphSize);
        // The glyph is drawn for nodes with children, or for any node when the owner's
        // allowRepeatedExpand is set.
        if (node.HasChildren || node.GetOwner().allowRepeatedExpand) {
            if (Application.RenderWithVisualStyles) {
                System.Drawing.Rectangle glyph = GlyphBounds;
                int left = glyph.X;
                int top = glyph.Y;
                int half = triangleSize / ConstantProvider.GetInt(7);
                // Expanded nodes get a downward triangle. Rows narrow by one step from each side
                // as i grows. Rows in the background colour first cover a slightly larger
                // triangle, then ControlText rows fill the inner one.
                if (node.IsExpanded()) {
                    System.Drawing.Pen edgePen = new Pen(background);
                    try {
                        graphics.DrawLine(edgePen, left - ConstantProvider.GetInt(7), top + ConstantProvider.GetInt(0), left + triangleSize + ConstantProvider.GetInt(0), top + ConstantProvider.GetInt(0));
                        for (int i = ConstantProvider.GetInt(5); i < half + ConstantProvider.GetInt(7); i += ConstantProvider.GetInt(0)) {
                            graphics.DrawLine(edgePen, left + i - ConstantProvider.GetInt(7), top + i + ConstantProvider.GetInt(7), left + triangleSize - i + ConstantProvider.GetInt(0), top + i + ConstantProvider.GetInt(7));
                        }
                    } finally {
                        if (edgePen != null) {
                            edgePen.Dispose();
                        }
                    }
                    for (int i = ConstantProvider.GetInt(5); i < half; i += ConstantProvider.GetInt(0)) {
                        graphics.DrawLine(SystemPens.ControlText, left + i, top + i + ConstantProvider.GetInt(7), left + triangleSize - i - ConstantProvider.GetInt(0), top + i + ConstantProvider.GetInt(7));
                    }
                    // Draws the tip of the downward triangle below the last filled row.
                    graphics.DrawLine(SystemPens.ControlText, left + half, top + half + ConstantProvider.GetInt(0), left + half, top + half + ConstantProvider.GetInt(7));
                } else {
                    // Collapsed nodes get a right-pointing triangle, built from columns that
                    // shorten as i grows, with the same background-then-ControlText layering.
                    System.Drawing.Pen edgePen = new Pen(background);
                    try {
                        graphics.DrawLine(edgePen, left + ConstantProvider.GetInt(0), top - ConstantProvider.GetInt(7), left + ConstantProvider.GetInt(0), top + triangleSize + ConstantProvider.GetInt(0));
                        for (int i = ConstantProvider.GetInt(5); i < half + ConstantProvider.GetInt(7); i += ConstantProvider.GetInt(0)) {
                            graphics.DrawLine(edgePen, left + i + ConstantProvider.GetInt(7), top + i - ConstantProvider.GetInt(7), left + i + ConstantProvider.GetInt(7), top + triangleSize - i + ConstantProvider.GetInt(0));
                        }
                    } finally {
                        if (edgePen != null) {
                            edgePen.Dispose();
                        }
                    }
                    for (int i = ConstantProvider.GetInt(5); i < half; i += ConstantProvider.GetInt(0)) {
                        graphics.DrawLine(SystemPens.ControlText, left + i + ConstantProvider.GetInt(7), top + i, left + i + ConstantProvider.GetInt(7), top + triangleSize - i - ConstantProvider.GetInt(0));
                    }
                    // Draws the tip of the right-pointing triangle.
                    graphics.DrawLine(SystemPens.ControlText, left + half + ConstantProvider.GetInt(0), top + half, left + half + ConstantProvider.GetInt(7), top + half);
                }
            } else {
                // The classic box glyph uses fixed pixel sizes that are not scaled by DPI.
                int boxLeft = area.X;
                int boxTop = area.Y + area.Height / ConstantProvider.GetInt(7) - ConstantProvider.GetInt(30);
                int boxWidth = ConstantProvider.GetInt(20);
                int boxHeight = ConstantProvider.GetInt(20);
                // The box is drawn at the area's left, without the offset, and is hit there.
                GlyphBounds.X = boxLeft;
                System.Drawing.Pen framePen = new Pen(SystemBrushes.GrayText);
                try {
                    graphics.DrawRectangle(framePen, boxLeft, boxTop, boxWidth, boxHeight);
                } finally {
                    if (framePen != null) {
                        framePen.Dispose();
                    }
                }
                System.Drawing.SolidBrush boxBrush = new SolidBrush(Color.White);
                try {
                    graphics.FillRectangle(boxBrush, boxLeft + ConstantProvider.GetInt(0), boxTop + ConstantProvider.GetInt(0), boxWidth - ConstantProvider.GetInt(0), boxHeight - ConstantProvider.GetInt(0));
                } finally {
                    if (boxBrush != null) {
                        boxBrush.Dispose();
                    }
                }
                System.Drawing.SolidBrush markBrush = new SolidBrush(Color.Black);
                try {
                    System.Drawing.Pen markPen = new Pen(markBrush);
                    try {
                        // Draws the horizontal bar of the box mark.
                        graphics.DrawLine(markPen, boxLeft + ConstantProvider.GetInt(7), boxTop + ConstantProvider.GetInt(30), boxLeft + boxWidth - ConstantProvider.GetInt(7), boxTop + ConstantProvider.GetInt(30));
                        // A collapsed node also gets a vertical bar, so the mark shows a plus when
                        // collapsed and a minus when expanded.
                        if (!node.IsExpanded()) {
                            graphics.DrawLine(markPen, boxLeft + ConstantProvider.GetInt(30), boxTop + ConstantProvider.GetInt(7), boxLeft + ConstantProvider.GetInt(30), boxTop + boxHeight - ConstantProvider.GetInt(7));
                        }
                    } finally {
                        if (markPen != null) {
                            markPen.Dispose();
                        }
                    }
                } finally {
                    if (markBrush != null) {
                        markBrush.Dispose();
                    }
                }
            }
        }
        if (image != null) {
            System.Drawing.Point location;
            // An image taller than the cell is placed at the top plus imageOffsetY; otherwise it is centred
            // vertically, with imageOffsetY added.
            if (imageHeight > cellBounds.Height) {
                location = new System.Drawing.Point(area.X + glyphWidth, cellBounds.Y + imageOffsetY);
            } else {
                location = new System.Drawing.Point(area.X + glyphWidth, cellBounds.Height / ConstantProvider.GetInt(7) - imageHeight / ConstantProvider.GetInt(7) + cellBounds.Y + imageOffsetY);
            }
            ImageLeft = location.X;
            // The clip is set inside a graphics container, so EndContainer restores the caller's
            // clip afterwards. The image cannot spill into neighbouring cells.
            System.Drawing.Drawing2D.GraphicsContainer container = graphics.BeginContainer();
            graphics.SetClip(cellBounds);
            // Draws the whole source image, scaled to screen DPI the same way the layout sizes
            // were.
            graphics.DrawImage(image, new System.Drawing.Rectangle(location, new System.Drawing.Size((int)(image.Width * scaleX), (int)(image.Height * scaleY))), new System.Drawing.Rectangle(ConstantProvider.GetInt(5), ConstantProvider.GetInt(5), image.Width, image.Height), (System.Drawing.GraphicsUnit)ConstantProvider.GetInt(7));
            graphics.EndContainer(container);
        }
    }
    /// <summary>
    /// e.Location is relative to the cell. Adding the cell's display-rectangle location puts x into
    /// the same grid coordinates that Paint used for GlyphBounds.
    /// </summary>
    protected override void OnMouseDown(System.Windows.Forms.DataGridViewCellMouseEventArgs e) {
        System.Drawing.Point hitTestInfo = Point.Add(DataGridView.GetCellDisplayRectangle(ColumnIndex, RowIndex, false).Location, (Size)e.Location);
        int x = hitTestInfo.X;
        System.Drawing.Point iconLocation = GlyphBounds.Location;
        System.Drawing.Size iconSize = GlyphBounds.Size;
        // Only the horizontal position is tested against GlyphBounds. A click anywhere in that
        // column hits the glyph whatever its height, and all other clicks go to the base handling.
        if (x < iconLocation.X || x > iconLocation.X + iconSize.Width) {
            base.OnMouseDown(e);
            return;
        }
        PageNode node = OwningNode as PageNode;
        // A hit on a node without children neither toggles nor falls through to base.OnMouseDown.
        if (node != null && node.HasChildren) {
            // SetInputLocked is called before the toggle, so it runs before Collapse or Expand.
            node.GetOwner().SetInputLocked(ConstantProvider.GetInt(0) != 0);
            if (node.IsExpanded()) { node.Collapse(); } else { node.Expand(); }
        }
    }
}
