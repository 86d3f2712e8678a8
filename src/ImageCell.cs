internal sealed class ImageCell : CellBase {
    private int lineOffset = ConstantProvider.GetInt(30);
    private int glyphSize = ConstantProvider.GetInt(42);
    private float scaleX = ConstantProvider.GetFloat(8);
    private float scaleY = ConstantProvider.GetFloat(8);
    private System.Windows.Forms.DataGridViewAdvancedBorderStyle borderStyle;
    public bool IsHovered = false;
    public int InsertionMarker;
    public bool ImagePressed = false;
    public bool TextPressed = false;
    public bool GlyphPressed = false;
    public bool UseAlternateBackground = false;
    public bool IsCurrentRow = false;
    public bool IsTextHidden = false;
    public System.Drawing.Color AccentColor = bcm.jnu();
    public System.Drawing.Rectangle GlyphBounds;
    public int ImageLeft = -1;
    private byte indentUnit = (byte) ConstantProvider.GetInt(7);
    private byte triangleSize = (byte) ConstantProvider.GetInt(57);
    private byte verticalUnit = (byte) ConstantProvider.GetInt(55);
    public int GetImageWidth() {
        return imageWidth;
    }
    public ImageCell() {
        // These base defaults are replaced by the DPI-based values when UpdateScale runs.
        glyphWidth = ConstantProvider.GetInt(6);
        contentStart = ConstantProvider.GetInt(5);
        isSited = ConstantProvider.GetInt(5) != 0;
        borderStyle = bcn.jnw();
        bco.jny(borderStyle, (System.Windows.Forms.DataGridViewAdvancedCellBorderStyle)ConstantProvider.GetInt(0));
        bcp.joa(borderStyle, (System.Windows.Forms.DataGridViewAdvancedCellBorderStyle)ConstantProvider.GetInt(0));
        bcq.joc(borderStyle, (System.Windows.Forms.DataGridViewAdvancedCellBorderStyle)ConstantProvider.GetInt(7));
        bcr.joe(borderStyle, (System.Windows.Forms.DataGridViewAdvancedCellBorderStyle)ConstantProvider.GetInt(7));
        UpdateScale();
    }

    protected internal void Initialize() {
        unsitedPadding = Style.Padding;
        isSited = true;
        UpdateLayout();
    }
    protected internal override void UpdateLayout() {
        // When isSited is false the padding and image sizes are never computed, so imageHeight stays as it
        // was.
        if (!isSited) {
            return;
        }
        int num = atk.ivq(this);
        System.Windows.Forms.Padding padding = unsitedPadding;
        // Cells whose item is not a PageNode keep their current padding.
        PageNode node = atl.ivs(this) as PageNode;
        if (node == null) {
            return;
        }
        System.Drawing.Size preferredSize;
        System.Drawing.Graphics graphics = atm.ivu(bcu.jok(node));
        // The measuring Graphics is released in finally, even if measuring throws.
        try {
            preferredSize = GetPreferredSize(graphics, atn.ivw(this), ato.ivy(this), new System.Drawing.Size(ConstantProvider.GetInt(5), ConstantProvider.GetInt(5)));
        } finally {
            if (graphics != null) {
                DisposeHelper.gbn(graphics);
            }
        }
        System.Drawing.Image image = atq.iwc(atl.ivs(this));
        if (image != null) {
            imageWidth = ImageWidthReader.iwe(image) + ConstantProvider.GetInt(7);
            imageHeight = ImageHeightReader.iwg(image) + ConstantProvider.GetInt(7);
        } else {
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
        if (HeightReader.ggm(ref preferredSize) >= imageHeight) {
            PaddingWriter.ivk(atg.ivi(this), new System.Windows.Forms.Padding(att.iwi(ref padding) + num * indentWidth + imageWidth, atu.iwk(ref padding), atv.iwm(ref padding), atw.iwo(ref padding)));
        } else {
            PaddingWriter.ivk(atg.ivi(this), new System.Windows.Forms.Padding(att.iwi(ref padding) + num * indentWidth + imageWidth, atu.iwk(ref padding) + imageHeight / ConstantProvider.GetInt(7), atv.iwm(ref padding), atw.iwo(ref padding) + imageHeight / ConstantProvider.GetInt(7)));
            imageOffsetY = ConstantProvider.GetInt(7);
        }
        // contentStart is the content start: the depth times the indent step, plus the image width and the
        // gap indentMargin.
        contentStart = (num - ConstantProvider.GetInt(0)) * glyphWidth + imageWidth + indentMargin;
        // The left padding is reduced by the current glyphWidth before glyphWidth is overwritten, so these two
        // statements must stay in this order.
        if (IsTextHidden) {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = atg.ivi(this);
            System.Windows.Forms.Padding current = ati.ivm(atg.ivi(this));
            PaddingWriter.ivk(dataGridViewCellStyle, new System.Windows.Forms.Padding(att.iwi(ref current) - glyphWidth, atu.iwk(ref padding), atv.iwm(ref padding), atw.iwo(ref padding)));
            glyphWidth = ConstantProvider.GetInt(5);
            contentStart -= ConstantProvider.GetInt(58);
        }
    }

    private void UpdateScale() {
        // The Graphics is created only to read the screen DPI; it is released before the derived
        // sizes are computed.
        System.Drawing.Graphics graphics = GraphicsFactory2.gfs(System.IntPtr.Zero);
        try {
            scaleX = DpiHelper.fzz(graphics) / ConstantProvider.GetFloat(0);
            scaleY = GraphicsMeasure.gab(graphics) / ConstantProvider.GetFloat(0);
        } finally {
            if (graphics != null) {
                DisposeHelper.gbn(graphics);
            }
        }
        // The byte casts drop the high bits, so a scaled size above 255 wraps round instead of
        // clamping.
        indentUnit = (byte)(ConstantProvider.GetFloat(9) * scaleX);
        triangleSize = (byte)(ConstantProvider.GetFloat(10) * scaleX);
        verticalUnit = (byte)(ConstantProvider.GetFloat(11) * scaleY);
        indentWidth = (int)(ConstantProvider.GetFloat(12) * scaleX);
        indentMargin = (int)(ConstantProvider.GetFloat(13) * scaleX);
        glyphWidth = (int)(ConstantProvider.GetFloat(14) * scaleX);
        // lineOffset and glyphSize are scaled in place, so each extra call to UpdateScale
        // multiplies them again, while the other sizes are rebuilt from constants every time.
        lineOffset = (int)(lineOffset * scaleX);
        glyphSize = (int)(glyphSize * scaleX);
    }
    protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, System.Windows.Forms.DataGridViewElementStates cellState, object value, object formattedValue, string cellErrorText, System.Windows.Forms.DataGridViewCellStyle cellStyle, System.Windows.Forms.DataGridViewAdvancedBorderStyle advancedBorderStyle, System.Windows.Forms.DataGridViewPaintParts paintParts) {
        PageNode node = atl.ivs(this) as PageNode;
        if (node == null) {
            return;
        }
        System.Drawing.Image image = atq.iwc(node);
        // A zero imageHeight while an image exists means layout has not run yet, so it is triggered here
        // before any size is used; otherwise the image would be placed with zero height and
        // offset.
        if (imageHeight == 0 && image != null) {
            atj.ivo(this);
        }
        if (UseAlternateBackground) {
            MarginWriter.jom(cellStyle, ColorFactory2.guq(ConstantProvider.GetInt(32), ConstantProvider.GetInt(95), ConstantProvider.GetInt(96), ConstantProvider.GetInt(97)));
        } else {
            MarginWriter.jom(cellStyle, ColorFactory2.guq(ConstantProvider.GetInt(32), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27)));
        }
        // The background is read before AccentColor is written into the same style, because the
        // fill and the glyph edge pens below need the row background colour rather than the
        // accent.
        System.Drawing.Color background = CellStyleFactory.joo(cellStyle);
        MarginWriter.jom(cellStyle, AccentColor);
        // When the caller's advanced border style equals the constant tested here, it is used as
        // given; any other value is replaced by this cell's own borderStyle set up in the
        // constructor.
        if ((int)bcx.joq(advancedBorderStyle) == ConstantProvider.GetInt(0)) {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, cellErrorText, cellStyle, advancedBorderStyle, paintParts);
        } else {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, cellErrorText, cellStyle, borderStyle, paintParts);
        }
        if (!IsTextHidden && (!azf.jhg(node) || bcz.jou(this))) {
            System.Windows.Forms.Padding padding = ati.ivm(cellStyle);
            // The fill width comes from the left padding minus the glyph and gap sizes, so it
            // covers the indent area to the left of the content.
            int width = att.iwi(ref padding) - glyphWidth - ConstantProvider.GetInt(42) - ConstantProvider.GetInt(7) * indentMargin;
            System.Drawing.Brush brush = GraphicsBrushFactory.jje(background);
            try {
                DrawBackground.jjg(graphics, brush, new System.Drawing.Rectangle(RectLeft.jju(ref cellBounds) + ConstantProvider.GetInt(0), RectTop.ixq(ref cellBounds), width, RectHeight.gar(ref cellBounds)));
            } finally {
                if (brush != null) {
                    DisposeHelper.gbn(brush);
                }
            }
        }
        // area is one indent column wide (dpi), starting after the cell's base offset; connectors
        // and the glyph are placed relative to it.
        System.Drawing.Rectangle area = new System.Drawing.Rectangle(RectLeftResolver.ghs(ref cellBounds) + atz.iwu(this), RectSizeReader.ghu(ref cellBounds), indentWidth, RectHeight.gar(ref cellBounds) - ConstantProvider.GetInt(0));
        if (IsHovered) {
            System.Drawing.Rectangle content = bda.jow(this);
            // The highlight spans the content area and extends by lineOffset in height.
            System.Drawing.Rectangle highlight = new System.Drawing.Rectangle(RectLeftResolver.ghs(ref content) + RectLeftResolver.ghs(ref cellBounds), RectSizeReader.ghu(ref cellBounds) + ConstantProvider.GetInt(0), CellBoundsReader.gap(ref content) + ConstantProvider.GetInt(7), RectHeight.gar(ref content) + lineOffset);
            RectangleFiller.jjq(graphics, bdb.joy(), highlight);
        }
        // A negative Alignment draws no insertion marker. The values tested below choose a line at
        // the top, a line at the bottom, a filled block with text, or a further top line.
        if (InsertionMarker >= ConstantProvider.GetInt(0)) {
            System.Drawing.Pen pen = bdc.jpa(ColorFactory2.guq(ConstantProvider.GetInt(32), ConstantProvider.GetInt(32), ConstantProvider.GetInt(32), ConstantProvider.GetInt(5)), ConstantProvider.GetFloat(9));
            try {
                if (InsertionMarker == ConstantProvider.GetInt(7)) {
                    aum.ixu(graphics, pen, RectLeftResolver.ghs(ref area) + lineOffset, RectSizeReader.ghu(ref cellBounds) - ConstantProvider.GetInt(0), RectRight.ixs(ref cellBounds) - ConstantProvider.GetInt(7), RectSizeReader.ghu(ref cellBounds) - ConstantProvider.GetInt(0));
                } else if (InsertionMarker == ConstantProvider.GetInt(3)) {
                    aum.ixu(graphics, pen, RectLeftResolver.ghs(ref area) + lineOffset, aun.ixw(ref cellBounds) - ConstantProvider.GetInt(0), RectRight.ixs(ref cellBounds) - ConstantProvider.GetInt(7), aun.ixw(ref cellBounds) - ConstantProvider.GetInt(0));
                } else if (InsertionMarker == ConstantProvider.GetInt(0)) {
                    System.Drawing.SolidBrush fill = GraphicsBrushFactory.jje(ColorFactory2.guq(ConstantProvider.GetInt(32), ConstantProvider.GetInt(32), ConstantProvider.GetInt(32), ConstantProvider.GetInt(5)));
                    try {
                        bdd.jpc(graphics, fill, RectLeftResolver.ghs(ref area) - ConstantProvider.GetInt(54), RectSizeReader.ghu(ref cellBounds), CellBoundsReader.gap(ref cellBounds) - RectLeftResolver.ghs(ref area) + ConstantProvider.GetInt(31), RectHeight.gar(ref cellBounds));
                    } finally {
                        if (fill != null) {
                            DisposeHelper.gbn(fill);
                        }
                    }
                    System.Drawing.SolidBrush textBrush = GraphicsBrushFactory.jje(ColorFactory2.guq(ConstantProvider.GetInt(32), ConstantProvider.GetInt(62), ConstantProvider.GetInt(62), ConstantProvider.GetInt(62)));
                    try {
                        System.Drawing.Rectangle content = bda.jow(this);
                        bdg.jpi(graphics, (string)formattedValue, TextColorProvider.jpe(cellStyle), textBrush, RectLeftResolver.ghs(ref content) + RectLeftResolver.ghs(ref cellBounds), RectSizeReader.ghu(ref cellBounds) + ConstantProvider.GetInt(31), bdf.jpg());
                    } finally {
                        if (textBrush != null) {
                            DisposeHelper.gbn(textBrush);
                        }
                    }
                } else if (InsertionMarker == ConstantProvider.GetInt(30)) {
                    aum.ixu(graphics, pen, RectLeftResolver.ghs(ref area) + lineOffset, RectSizeReader.ghu(ref cellBounds), RectRight.ixs(ref cellBounds) - ConstantProvider.GetInt(7), RectSizeReader.ghu(ref cellBounds));
                }
            } finally {
                if (pen != null) {
                    DisposeHelper.gbn(pen);
                }
            }
        }
        int offset = ConstantProvider.GetInt(85);
        // Top-level rows use a different horizontal offset for connectors and the glyph than
        // nested rows do.
        if (atk.ivq(this) == ConstantProvider.GetInt(0)) {
            offset = ConstantProvider.GetInt(5);
        }
        if (aue.ixe(bcu.jok(node))) {
            System.Drawing.Pen linePen = aug.ixi(FallbackBrush.ixg(), ConstantProvider.GetFloat(8));
            try {
                auh.ixk(linePen, (System.Drawing.Drawing2D.DashStyle)ConstantProvider.GetInt(7));
                bool isLast = bdh.jpk(node);
                bool isFirst = bdi.jpm(node);
                int lineLeft = RectLeftResolver.ghs(ref area) + lineOffset + offset;
                int top = RectTop.ixq(ref cellBounds);
                int middle = RectTop.ixq(ref cellBounds) + RectHeight.gar(ref cellBounds) / ConstantProvider.GetInt(7);
                aum.ixu(graphics, linePen, lineLeft, middle, RectRight.ixs(ref area) + offset, middle);
                // For top-level nodes an only child gets no vertical line. The last child's line
                // stops at the middle of the row, and the first child's line starts there, so the
                // trunk does not run past either end.
                if (atx.iwq(node) == ConstantProvider.GetInt(0)) {
                    if (!(isFirst && isLast)) {
                        if (isLast) {
                            aum.ixu(graphics, linePen, lineLeft, top, lineLeft, middle);
                        } else if (isFirst) {
                            aum.ixu(graphics, linePen, lineLeft, middle, lineLeft, aun.ixw(ref cellBounds));
                        } else {
                            aum.ixu(graphics, linePen, lineLeft, top, lineLeft, aun.ixw(ref cellBounds));
                        }
                    }
                } else {
                    // Below the top level the line always enters from the row top, and it
                    // continues to the bottom unless this is the last sibling.
                    if (isLast) {
                        aum.ixu(graphics, linePen, lineLeft, top, lineLeft, middle);
                    } else {
                        aum.ixu(graphics, linePen, lineLeft, top, lineLeft, aun.ixw(ref cellBounds));
                    }
                    PageNode parent = bdj.jpo(node);
                    int parentLineX = RectLeftResolver.ghs(ref area) + lineOffset - indentWidth + offset;
                    // Walks up the ancestors. For each one that passes asa.isw and has later
                    // siblings, a vertical continuation line is drawn, one indent column further
                    // left per level.
                    while (!bdk.jpq(parent)) {
                        if (asa.isw(parent) && !bdh.jpk(parent)) {
                            aum.ixu(graphics, linePen, parentLineX, RectTop.ixq(ref cellBounds), parentLineX, aun.ixw(ref cellBounds));
                        }
                        parent = bdj.jpo(parent);
                        parentLineX -= indentWidth;
                    }
                }
            } finally {
                if (linePen != null) {
                    DisposeHelper.gbn(linePen);
                }
            }
        }
        // GlyphBounds is rebuilt on every paint and is what OnMouseDown hit-tests, so clicks before
        // the first paint test against an empty rectangle.
        GlyphBounds = new System.Drawing.Rectangle(RectLeftResolver.ghs(ref area) + offset, RectSizeReader.ghu(ref area) + RectHeight.gar(ref area) / ConstantProvider.GetInt(7) - (int)(ConstantProvider.GetFloat(15) * scaleY), glyphSize, glyphSize);
        if (asa.isw(node) || aup.iya(bcu.jok(node))) {
            // Two glyph styles exist: a triangle when bdl.jps is true, otherwise a framed box with
            // a bar mark.
            if (bdl.jps()) {
                System.Drawing.Rectangle glyph = GlyphBounds;
                int left = RectLeftResolver.ghs(ref glyph);
                int top = RectSizeReader.ghu(ref glyph);
                int half = triangleSize / ConstantProvider.GetInt(7);
                if (bdm.jpu(node)) {
                    System.Drawing.Pen edgePen = baj.jjo(background);
                    try {
                        // Background-coloured edge lines are drawn first and reach one step past
                        // the filled rows. The filled rows and then the tip are drawn over them,
                        // so the triangle gets a clean outline against the connectors.
                        aum.ixu(graphics, edgePen, left - ConstantProvider.GetInt(7), top + ConstantProvider.GetInt(0), left + triangleSize + ConstantProvider.GetInt(0), top + ConstantProvider.GetInt(0));
                        for (int i = ConstantProvider.GetInt(5); i < half + ConstantProvider.GetInt(7); i += ConstantProvider.GetInt(0)) {
                            aum.ixu(graphics, edgePen, left + i - ConstantProvider.GetInt(7), top + i + ConstantProvider.GetInt(7), left + triangleSize - i + ConstantProvider.GetInt(0), top + i + ConstantProvider.GetInt(7));
                        }
                    } finally {
                        if (edgePen != null) {
                            DisposeHelper.gbn(edgePen);
                        }
                    }
                    for (int i = ConstantProvider.GetInt(5); i < half; i += ConstantProvider.GetInt(0)) {
                        aum.ixu(graphics, bdn.jpw(), left + i, top + i + ConstantProvider.GetInt(7), left + triangleSize - i - ConstantProvider.GetInt(0), top + i + ConstantProvider.GetInt(7));
                    }
                    aum.ixu(graphics, bdn.jpw(), left + half, top + half + ConstantProvider.GetInt(0), left + half, top + half + ConstantProvider.GetInt(7));
                } else {
                    System.Drawing.Pen edgePen = baj.jjo(background);
                    try {
                        aum.ixu(graphics, edgePen, left + ConstantProvider.GetInt(0), top - ConstantProvider.GetInt(7), left + ConstantProvider.GetInt(0), top + triangleSize + ConstantProvider.GetInt(0));
                        for (int i = ConstantProvider.GetInt(5); i < half + ConstantProvider.GetInt(7); i += ConstantProvider.GetInt(0)) {
                            aum.ixu(graphics, edgePen, left + i + ConstantProvider.GetInt(7), top + i - ConstantProvider.GetInt(7), left + i + ConstantProvider.GetInt(7), top + triangleSize - i + ConstantProvider.GetInt(0));
                        }
                    } finally {
                        if (edgePen != null) {
                            DisposeHelper.gbn(edgePen);
                        }
                    }
                    for (int i = ConstantProvider.GetInt(5); i < half; i += ConstantProvider.GetInt(0)) {
                        aum.ixu(graphics, bdn.jpw(), left + i + ConstantProvider.GetInt(7), top + i, left + i + ConstantProvider.GetInt(7), top + triangleSize - i - ConstantProvider.GetInt(0));
                    }
                    aum.ixu(graphics, bdn.jpw(), left + half + ConstantProvider.GetInt(0), top + half, left + half + ConstantProvider.GetInt(7), top + half);
                }
            } else {
                int boxLeft = RectLeftResolver.ghs(ref area);
                int boxTop = RectSizeReader.ghu(ref area) + RectHeight.gar(ref area) / ConstantProvider.GetInt(7) - ConstantProvider.GetInt(30);
                int boxWidth = ConstantProvider.GetInt(20);
                int boxHeight = ConstantProvider.GetInt(20);
                // The box is drawn at the area's left, without the offset, and is hit there.
                GlyphBounds.X = boxLeft;
                System.Drawing.Pen framePen = bdo.jpy(FallbackBrush.ixg());
                try {
                    bdp.jqa(graphics, framePen, boxLeft, boxTop, boxWidth, boxHeight);
                } finally {
                    if (framePen != null) {
                        DisposeHelper.gbn(framePen);
                    }
                }
                System.Drawing.SolidBrush boxBrush = GraphicsBrushFactory.jje(bdq.jqc());
                try {
                    bdd.jpc(graphics, boxBrush, boxLeft + ConstantProvider.GetInt(0), boxTop + ConstantProvider.GetInt(0), boxWidth - ConstantProvider.GetInt(0), boxHeight - ConstantProvider.GetInt(0));
                } finally {
                    if (boxBrush != null) {
                        DisposeHelper.gbn(boxBrush);
                    }
                }
                System.Drawing.SolidBrush markBrush = GraphicsBrushFactory.jje(EmptyTableFactory.jjm());
                try {
                    System.Drawing.Pen markPen = bdo.jpy(markBrush);
                    try {
                        aum.ixu(graphics, markPen, boxLeft + ConstantProvider.GetInt(7), boxTop + ConstantProvider.GetInt(30), boxLeft + boxWidth - ConstantProvider.GetInt(7), boxTop + ConstantProvider.GetInt(30));
                        // The horizontal bar is always drawn; the vertical bar is added only when
                        // bdm.jpu is false, which turns the mark into a cross.
                        if (!bdm.jpu(node)) {
                            aum.ixu(graphics, markPen, boxLeft + ConstantProvider.GetInt(30), boxTop + ConstantProvider.GetInt(7), boxLeft + ConstantProvider.GetInt(30), boxTop + boxHeight - ConstantProvider.GetInt(7));
                        }
                    } finally {
                        if (markPen != null) {
                            DisposeHelper.gbn(markPen);
                        }
                    }
                } finally {
                    if (markBrush != null) {
                        DisposeHelper.gbn(markBrush);
                    }
                }
            }
        }
        if (image != null) {
            System.Drawing.Point location;
            // An image taller than the cell is placed at the top plus imageOffsetY; otherwise it is centred
            // vertically, with imageOffsetY added.
            if (imageHeight > RectHeight.gar(ref cellBounds)) {
                location = new System.Drawing.Point(RectLeftResolver.ghs(ref area) + glyphWidth, RectSizeReader.ghu(ref cellBounds) + imageOffsetY);
            } else {
                location = new System.Drawing.Point(RectLeftResolver.ghs(ref area) + glyphWidth, RectHeight.gar(ref cellBounds) / ConstantProvider.GetInt(7) - imageHeight / ConstantProvider.GetInt(7) + RectSizeReader.ghu(ref cellBounds) + imageOffsetY);
            }
            // ImageLeft takes the image's x position, not an index.
            ImageLeft = PointHelper.gha(ref location);
            // The clip is set inside a saved container and restored afterwards, so the image
            // cannot spill over neighbouring cells and the clip does not leak into later painting.
            System.Drawing.Drawing2D.GraphicsContainer container = aua.iww(graphics);
            aub.iwy(graphics, cellBounds);
            // The destination size is the scaled image size, while the source rectangle is the
            // whole unscaled image.
            bdr.jqe(graphics, image, new System.Drawing.Rectangle(location, new System.Drawing.Size((int)(ImageWidthReader.iwe(image) * scaleX), (int)(ImageHeightReader.iwg(image) * scaleY))), new System.Drawing.Rectangle(ConstantProvider.GetInt(5), ConstantProvider.GetInt(5), ImageWidthReader.iwe(image), ImageHeightReader.iwg(image)), (System.Drawing.GraphicsUnit)ConstantProvider.GetInt(7));
            aud.ixc(graphics, container);
        }
    }
    protected override void OnMouseDown(System.Windows.Forms.DataGridViewCellMouseEventArgs e) {
        System.Drawing.Point hitTestInfo = bds.jqg(awc.jba(this), aus.iyg(e));
        int x = PointHelper.gha(ref hitTestInfo);
        System.Drawing.Point iconLocation = RectLocation.jjc(ref GlyphBounds);
        System.Drawing.Size iconSize = bdt.jqi(ref GlyphBounds);
        // Only the horizontal position is tested against GlyphBounds. A click anywhere in that
        // column hits the glyph whatever its height, and all other clicks go to the base handling.
        if (x < PointHelper.gha(ref iconLocation) || x > PointHelper.gha(ref iconLocation) + DimensionConverter.gbd(ref iconSize)) {
            base.OnMouseDown(e);
            return;
        }
        PageNode node = atl.ivs(this) as PageNode;
        // Expansion toggles only for PageNode items that pass asa.isw; clicks on other items
        // inside the glyph column do nothing.
        if (node != null && asa.isw(node)) {
            bdv.jqm(bcu.jok(node), ConstantProvider.GetInt(0) != 0);
            if (node.IsExpanded()) { node.Collapse(); } else { node.Expand(); }
        }
    }
}
