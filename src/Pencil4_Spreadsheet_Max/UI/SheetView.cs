/*
 * Shows the stops of each given line as a stack of rows in a picture box. The user marks stops
 * with a click or a rubber band and drags them, and a range slider below the rows moves or spreads
 * a selection of several stops. RebuildLines creates one CellGrid per line. The mouse handlers
 * mark stops through SelectStops, ProcessDrag moves them on each mouse move, and MouseUp commits
 * the result through the attached document's undo manager. Copy stores stop pairs from the current
 * zone list and Paste writes them into every row. AttachDocument must run before lines are rebuilt
 * or the mouse is used, because most handlers dereference the static CurrentDocument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Max;

namespace Pencil4_Spreadsheet_Max.UI
{
    internal sealed class SheetView : UserControl
    {
        #region private Member Variables

        /// <summary>
        /// Static, so every SheetView instance shares one attached document. AttachDocument sets
        /// it, and CommitChanges, the mouse and button handlers, and RebuildLines (when its height
        /// changes) dereference it without a null check.
        /// </summary>
        public static GradationGrid CurrentDocument;
        /// <summary>
        /// Spans the picture box width at sliderTop. It is created in the constructor after
        /// InitializeComponent, so it is null while the designer setup runs.
        /// </summary>
        private RangeSlider rangeSlider;
        /// <summary>
        /// sliderTop sits sliderSpacing below gridBottom, and gridBottom is marginTop plus the row
        /// area plus HeaderHeight. RebuildLines recomputes both whenever the number of rows changes
        /// the row area.
        /// </summary>
        private int sliderTop;
        private int gridBottom;
        private int mouseX;
        private int mouseY;
        private int marginLeft;
        private int marginTop;
        private int graphHeight;
        public int HeaderHeight;
        private int sliderSpacing;
        private Size baseSize;
        /// <summary>
        /// Static, so the ScaleToDpi call in each constructor rewrites it for every instance, and
        /// RebuildLines reads the scaled value.
        /// </summary>
        private static int minRowHeight = ConstantProvider.GetInt(31);
        /// <summary>
        /// Last rubber-band rectangle, already clipped to the picture box by GetSelectionRectangle.
        /// </summary>
        private Rectangle selectionRect;
        /// <summary>
        /// dragStart is the press point, dragCurrent the latest pointer position, and dragPrevious
        /// the position ProcessDrag last consumed, so each drag step moves by the difference from
        /// dragPrevious only.
        /// </summary>
        private Point dragStart;
        private Point dragCurrent;
        private Point dragPrevious;
        /// <summary>
        /// 0 when idle, 1 after a press on a stop, 2 during a rubber-band selection, and a
        /// ConstantProvider value for each slider part after a press on the range slider.
        /// ProcessDrag turns 1 into its plain move mode and may switch a slider drag into one of
        /// two spread modes.
        /// </summary>
        private int dragMode;
        private int gridHeight;
        /// <summary>
        /// One CellGrid per line passed to RebuildLines, in the same order. Rows at index
        /// GetInt(16) and beyond are painted dimmed.
        /// </summary>
        private List<CellGrid> grids;
        /// <summary>
        /// Copy buffer: X is the value of the first stop of each pair and Y the value of the
        /// second. Paste is enabled only while it is non-empty.
        /// </summary>
        private List<PointF> savedPoints;
        /// <summary>
        /// False when RebuildLines received no lines. Paint then draws only the empty frame.
        /// </summary>
        private bool hasLines;
        private Cursor customCursor;
        /// <summary>
        /// Chosen by UpdateCursorKind. MouseMove maps 1 to customCursor, 2 to 4 to the west-east
        /// sizing cursor, and anything else to the default cursor.
        /// </summary>
        private int cursorKind;
        /// <summary>
        /// True from press to release. While it is set, MouseMove keeps the cursor kind and the
        /// hovered stop fixed, and SelectStops passes it on to the grids.
        /// </summary>
        private bool mouseDown;
        /// <summary>
        /// Set by ProcessDrag and cleared only on a press. MouseUp commits changes only when it is
        /// set, so a plain click writes nothing.
        /// </summary>
        private bool dragStarted;
        private bool draggedLeft;
        /// <summary>
        /// Only X is used. The slider's middle-part case stores the rounded value of the last
        /// marked stop here, and the spread cases use it as the fixed end.
        /// </summary>
        private Point handlePoint;
        /// <summary>
        /// While true, MouseMove skips ProcessDrag. The drag timer tick runs one ProcessDrag and
        /// clears it.
        /// </summary>
        private bool dragPending;
        /// <summary>
        /// Nearest stop under the pointer within its HitRadius, or null. It is refreshed only while
        /// no button is held.
        /// </summary>
        private GradientStop hoveredStop;
        /// <summary>
        /// Used for the group box caption text.
        /// </summary>
        public Color GridColor;

        private IContainer components;
        private Panel panelMain;
        private GroupBox groupBoxGraph;
        private Label labelMessage;
        private PictureBox pictureBoxGraph;
        private Label labelHint;
        private DefaultBorderButton buttonPaste;
        private DefaultBorderButton buttonCopy;
        private Timer timerDrag;
        private Label labelPositions;

        #endregion

        #region constructor

        /// <summary>
        /// Assigns defaults from ConstantProvider, builds the child controls, then lets ScaleToDpi
        /// overwrite the margins, sizes and row height with DPI-scaled values. gridBottom,
        /// sliderTop and the slider must be computed after that call, or they would use the
        /// unscaled values.
        /// </summary>
        public SheetView()
        {
            marginLeft = ConstantProvider.GetInt(58);
            marginTop = ConstantProvider.GetInt(70);
            graphHeight = ConstantProvider.GetInt(101);
            HeaderHeight = ConstantProvider.GetInt(3);
            sliderSpacing = ConstantProvider.GetInt(78);
            baseSize = new Size(ConstantProvider.GetInt(107), ConstantProvider.GetInt(108));
            grids = new List<CellGrid>();
            savedPoints = new List<PointF>();
            GridColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97));

            InitializeComponent();
            ScaleToDpi();

            // With the dark frame theme, only the hint label's horizontal position changes. Its Y
            // stays as the designer placed it.
            if (GlobalInterface.Instance.ColorManager.AppFrameColorTheme == AppFrameColorTheme.DarkTheme)
            {
                labelHint.Location = new Point(ConstantProvider.GetInt(109), labelHint.Location.Y);
            }

            int graphWidth = pictureBoxGraph.Size.Width;
            gridBottom = marginTop + graphHeight + HeaderHeight;
            sliderTop = gridBottom + sliderSpacing;
            rangeSlider = new RangeSlider(marginLeft, marginLeft + graphWidth, sliderTop);
            dragMode = 0;
            // Both buttons start disabled. RebuildLines and Copy enable them once there are lines
            // or saved points.
            SetButtonEnabled(buttonPaste, false);
            SetButtonEnabled(buttonCopy, false);

            // The scale is the screen DPI divided by a ConstantProvider base value, read from the
            // desktop window's Graphics. The same calculation appears in ScaleToDpi and Paint.
            float scaleX = ConstantProvider.GetFloat(8);
            float scaleY = ConstantProvider.GetFloat(8);
            using (Graphics graph = Graphics.FromHwnd(IntPtr.Zero))
            {
                scaleX = graph.DpiX / ConstantProvider.GetFloat(0);
                scaleY = graph.DpiY / ConstantProvider.GetFloat(0);
            }

            // Builds the move cursor from a resource image scaled to the DPI. The colour of the
            // top-left pixel becomes transparent. The cursor is made from the bitmap's icon
            // handle, and both images are disposed once the cursor exists, while the cursor itself
            // is released in Dispose.
            Image cursorImage = (Image)Pencil4_Spreadsheet.Properties.Resources.ResourceManager().GetObject("cursor-move");
            Bitmap cursorBitmap = new Bitmap(cursorImage, (int)(cursorImage.Width * scaleX), (int)(cursorImage.Height * scaleY));
            cursorBitmap.MakeTransparent(cursorBitmap.GetPixel(0, 0));
            customCursor = new Cursor(cursorBitmap.GetHicon());
            cursorBitmap.Dispose();
            cursorImage.Dispose();
        }

        /// <summary>
        /// Stores the document in the shared static field and loads the localized texts. Call it
        /// before RebuildLines or any mouse input.
        /// </summary>
        public void AttachDocument(GradationGrid document)
        {
            CurrentDocument = document;
            ApplyTexts();
        }

        #endregion

        #region private Methods

        /// <summary>
        /// Picks the cursor kind for the pointer position. It stays 0 unless the slider is active
        /// and TrackMouseDrag reports a part under the pointer. The switch maps activePart 1 to 4
        /// to cases 0 to 3.
        /// </summary>
        private void UpdateCursorKind(int x, int y)
        {
            cursorKind = 0;
            bool found = false;
            if (!rangeSlider.isActive || !rangeSlider.TrackMouseDrag(x, y))
            {
                return;
            }

            switch (rangeSlider.activePart - 1)
            {
                // Part 1 shows its cursor only if some grid's first stop is not mode 2. This is
                // the same Stops[0] check ProcessDrag makes before a grid follows the start
                // handle, so the cursor falls back to the default when no grid could move.
                case 0:
                    cursorKind = ConstantProvider.GetInt(3);
                    foreach (CellGrid grid in grids)
                    {
                        if (grid.Stops[0].Mode != 2)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        cursorKind = 0;
                    }
                    return;
                // Part 2 mirrors part 1 with each grid's last stop, matching the check ProcessDrag
                // makes before a grid follows the end handle.
                case 1:
                    cursorKind = 2;
                    foreach (CellGrid grid in grids)
                    {
                        if (grid.Stops[grid.Stops.Count - 1].Mode != 2)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        cursorKind = 0;
                    }
                    return;
                // Part 3 uses the custom move cursor (kind 1), and part 4 uses a ConstantProvider
                // kind.
                case 2:
                    cursorKind = 1;
                    return;
                case 3:
                    cursorKind = ConstantProvider.GetInt(30);
                    return;
                default:
                    cursorKind = 0;
                    return;
            }
        }

        /// <summary>
        /// Sets Enabled and changes the background colour, so the enabled and disabled buttons look
        /// different. Both colours share the same alpha constant.
        /// </summary>
        private void SetButtonEnabled(Button button, bool enabled)
        {
            button.Enabled = enabled;
            if (enabled)
            {
                button.BackColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(25), ConstantProvider.GetInt(25), ConstantProvider.GetInt(25));
                return;
            }
            button.BackColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27));
        }

        /// <summary>
        /// Scales the layout values by screen DPI over a ConstantProvider base. It replaces the
        /// values assigned at the start of the constructor, including baseSize and the shared
        /// static minRowHeight.
        /// </summary>
        private void ScaleToDpi()
        {
            float scaleX = ConstantProvider.GetFloat(8);
            float scaleY = ConstantProvider.GetFloat(8);
            using (Graphics graph = Graphics.FromHwnd(IntPtr.Zero))
            {
                scaleX = graph.DpiX / ConstantProvider.GetFloat(0);
                scaleY = graph.DpiY / ConstantProvider.GetFloat(0);
            }

            baseSize = new Size((int)(ConstantProvider.GetFloat(16) * scaleX), (int)(ConstantProvider.GetFloat(17) * scaleY));
            marginLeft = (int)(ConstantProvider.GetFloat(12) * scaleX);
            sliderSpacing = (int)(ConstantProvider.GetFloat(20) * scaleY);
            marginTop = (int)(ConstantProvider.GetFloat(18) * scaleY);
            HeaderHeight = (int)(ConstantProvider.GetFloat(15) * scaleY);
            minRowHeight = (int)(ConstantProvider.GetFloat(13) * scaleY);
            graphHeight = (int)(ConstantProvider.GetFloat(19) * scaleY);
        }

        /// <summary>
        /// Fills the visible texts by passing EncodedStringTable keys to ResourceLookup.GetText. It
        /// runs on each AttachDocument and replaces the placeholder texts set in
        /// InitializeComponent.
        /// </summary>
        private void ApplyTexts()
        {
            groupBoxGraph.Text = ResourceLookup.GetText(EncodedStringTable.GetString(8199));
            labelHint.Text = ResourceLookup.GetText(EncodedStringTable.GetString(11749));
            buttonCopy.Text = ResourceLookup.GetText(EncodedStringTable.GetString(11760));
            labelMessage.Text = ResourceLookup.GetText(EncodedStringTable.GetString(11648));
            buttonPaste.Text = ResourceLookup.GetText(EncodedStringTable.GetString(11703));
        }

        /// <summary>
        /// Opens a step on the document's undo manager, pumps pending messages, and lets every grid
        /// apply its stop changes with the pasted and leftward flags. It then accepts the step with
        /// the document's first Names entry, refreshes, and redraws the viewport. The grid updates
        /// must sit between Begin and Accept to be captured in the step.
        /// </summary>
        private void CommitChanges(bool pasted, bool leftward)
        {
            CurrentDocument.GetUndoManager().Begin();
            Application.DoEvents();
            foreach (CellGrid grid in grids)
            {
                grid.UpdateCellSelection(pasted, leftward);
            }
            CurrentDocument.GetUndoManager().Accept(CurrentDocument.Names[0]);
            CurrentDocument.Refresh();
            CurrentDocument.GetContext().RedrawViewport();
        }

        /// <summary>
        /// Joins the rounded values of the first grid's stops, at most GetInt(30) of them, each
        /// followed by a separator string. It returns an empty string when there are no grids.
        /// Other rows never appear in the text.
        /// </summary>
        private string GetPositionsText()
        {
            string text = "";
            if (grids.Count <= 0)
            {
                return text;
            }

            for (int index = 0; index < grids[0].Stops.Count && index < ConstantProvider.GetInt(30); index++)
            {
                text = string.Concat(text, grids[0].Stops[index].GetRoundedValue().ToString(), EncodedStringTable.GetString(11326));
            }
            return text;
        }

        #endregion

        #region public Methods

        /// <summary>
        /// Rebuilds one CellGrid per line and resizes the control to fit. Row height is graphHeight
        /// divided by the line count, but never below minRowHeight. The row area grows past
        /// graphHeight only when the visible rows need more space, and the control grows by the
        /// same extra height.
        /// </summary>
        public void RebuildLines(List<List<IZone>> lines, bool canCopy)
        {
            int rowHeight = 0;
            int extraHeight = 0;
            int previousHeight = 0;

            grids.Clear();

            if (lines.Count > 0)
            {
                hasLines = true;

                rowHeight = minRowHeight;
                // Integer division. For example, a graphHeight of 100 with 3 lines gives 33,
                // assuming minRowHeight is smaller.
                if (graphHeight / lines.Count > rowHeight)
                {
                    rowHeight = graphHeight / lines.Count;
                }
                int visibleRows = Math.Min(ConstantProvider.GetInt(16), lines.Count);

                // Continuing the example, 33 times 3 is 99, so gridHeight stays at 100 and
                // extraHeight is 0.
                gridHeight = Math.Max(rowHeight * Math.Min(lines.Count, ConstantProvider.GetInt(16)), graphHeight);
                extraHeight = gridHeight - graphHeight;
                gridBottom = marginTop + gridHeight + HeaderHeight;
                sliderTop = gridBottom + sliderSpacing;
                rangeSlider.SetTop(sliderTop);

                // The parent is asked to lay out again only when the control's outer height
                // actually changed.
                previousHeight = Size.Height;
                ClientSize = new Size(baseSize.Width, baseSize.Height + extraHeight);
                if (Size.Height != previousHeight)
                {
                    Size = new Size(Size.Width, ClientSize.Height);
                    CurrentDocument.PerformLayout();
                }

                int row = 0;
                int offset = 0;
                foreach (List<IZone> line in lines)
                {
                    // Spreads the remainder of gridHeight over the last visibleRows rows. In the
                    // example 100 % 3 is 1, so at row 3 - 1 = 2 rowHeight becomes 34, giving 33 +
                    // 33 + 34 = 100. The increase persists, so the rows after it keep the larger
                    // height.
                    if (rowHeight >= minRowHeight && row == visibleRows - gridHeight % visibleRows)
                    {
                        rowHeight += 1;
                    }

                    // Each row starts at marginTop plus the heights of the rows above it. Every
                    // row receives gridBottom.
                    CellGrid grid = new CellGrid(new Point(marginLeft, marginTop + offset), new Size(pictureBoxGraph.Width, rowHeight), gridBottom);
                    grid.LoadZones(line);
                    grids.Add(grid);
                    row += 1;
                    offset += rowHeight;
                }

                // Paste is enabled only if something was copied earlier. It stays disabled after a
                // rebuild with no lines.
                if (savedPoints.Count > 0)
                {
                    SetButtonEnabled(buttonPaste, true);
                }
                labelHint.ForeColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97));
                labelPositions.Text = GetPositionsText();
            }
            else
            {
                // With no lines, the control goes back to baseSize and the message label is
                // hidden.
                hasLines = false;
                SetButtonEnabled(buttonPaste, false);
                labelMessage.Visible = false;
                ClientSize = new Size(baseSize.Width, baseSize.Height);
                Size = new Size(Size.Width, ClientSize.Height);
            }

            // Copy needs both the caller's permission and at least one line. The hint keeps its
            // highlight colour while there are saved points to paste, otherwise Color.Empty lets
            // it fall back to the inherited colour.
            if (canCopy && lines.Count > 0)
            {
                SetButtonEnabled(buttonCopy, true);
                labelHint.ForeColor = Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97), ConstantProvider.GetInt(97));
            }
            else
            {
                SetButtonEnabled(buttonCopy, false);
                if (savedPoints.Count == 0 || lines.Count == 0)
                {
                    labelHint.ForeColor = Color.Empty;
                }
            }

            // Mode normalization runs after the grids are replaced, so new stops get the right
            // idle mode before the repaint.
            UpdateModes();
            pictureBoxGraph.Invalidate();
        }

        #endregion

        #region graph

        /// <summary>
        /// Normalizes the drag into a rectangle with non-negative size, then clips it to the
        /// picture box. For example, a press at X 50 dragged to -20 collapses to width 0 at X 50.
        /// With a width of 200, a drag from 150 to 250 becomes X 150 and width 49, so the right
        /// edge is at 199.
        /// </summary>
        private Rectangle GetSelectionRectangle()
        {
            Rectangle rect = new Rectangle(
                Math.Min(dragStart.X, dragCurrent.X),
                Math.Min(dragStart.Y, dragCurrent.Y),
                Math.Abs(dragStart.X - dragCurrent.X),
                Math.Abs(dragStart.Y - dragCurrent.Y));

            Size graphSize = pictureBoxGraph.Size;
            int width = graphSize.Width;
            int height = graphSize.Height;

            if (rect.X < 0)
            {
                rect.Width = 0;
                rect.X = dragStart.X;
            }
            if (rect.Y < 0)
            {
                rect.Height = 0;
                rect.Y = dragStart.Y;
            }
            if (rect.X + rect.Width > width)
            {
                rect.Width = width - rect.X - 1;
            }
            if (rect.Y + rect.Height > height)
            {
                rect.Height = height - rect.Y - 1;
            }
            return rect;
        }

        /// <summary>
        /// Paints the frame, the rows in reverse order, the hovered stop, the rubber band, the
        /// range slider and the message text. Slider visibility is derived again on each paint from
        /// the marked stops.
        /// </summary>
        private void pictureBoxGraph_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int graphWidth = pictureBoxGraph.Size.Width;

            float scaleX = ConstantProvider.GetFloat(8);
            float scaleY = ConstantProvider.GetFloat(8);
            using (Graphics graph = Graphics.FromHwnd(IntPtr.Zero))
            {
                scaleX = graph.DpiX / ConstantProvider.GetFloat(0);
                scaleY = graph.DpiY / ConstantProvider.GetFloat(0);
            }

            // Without lines, only an empty frame of graphHeight with a filled background is drawn.
            if (!hasLines)
            {
                g.DrawRectangle(Pens.Gray, marginLeft - 1, marginTop - 1, graphWidth - 2 * marginLeft + 1, graphHeight + 1);
                using (Brush background = new SolidBrush(Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(8), ConstantProvider.GetInt(8), ConstantProvider.GetInt(8))))
                {
                    g.FillRectangle(background, marginLeft, marginTop, graphWidth - 2 * marginLeft, graphHeight);
                }
                return;
            }

            rangeSlider.isActive = false;
            g.DrawRectangle(Pens.Gray, marginLeft - 1, marginTop - 1, graphWidth - 2 * marginLeft + 1, gridHeight + 1);

            // Only the first GetInt(16) rows are drawn normally, and any rows beyond that are
            // drawn dimmed.
            for (int index = Math.Min(grids.Count, ConstantProvider.GetInt(16)) - 1; index >= 0; index--)
            {
                grids[index].Draw(g);
            }
            for (int index = grids.Count - 1; index >= ConstantProvider.GetInt(16); index--)
            {
                grids[index].DrawDimmed(g);
            }

            // The hovered stop is painted black with a temporary mode (unless it is mode 2). Its
            // original mode is restored right after, so the model is unchanged.
            if (hoveredStop != null)
            {
                int mode = hoveredStop.Mode;
                if (hoveredStop.Mode != 2)
                {
                    hoveredStop.Mode = ConstantProvider.GetInt(3);
                }
                hoveredStop.Paint(g, Brushes.Black);
                hoveredStop.Mode = mode;
            }

            // The dashed rubber band is drawn only while dragMode is 2. The dash lengths scale
            // with DPI.
            if (dragMode == 2)
            {
                selectionRect = GetSelectionRectangle();
                using (Pen selectionPen = new Pen(Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(110), ConstantProvider.GetInt(110), ConstantProvider.GetInt(110))))
                {
                    float[] dashPattern = new float[2];
                    dashPattern[0] = ConstantProvider.GetFloat(15) * scaleX;
                    dashPattern[1] = ConstantProvider.GetFloat(15) * scaleY;
                    selectionPen.DashPattern = dashPattern;
                    g.DrawRectangle(selectionPen, selectionRect);
                }
            }

            // The slider is shown when a later grid has a mode-2 stop at a rounded position
            // different from the one last recorded, or when any grid has more than one stop
            // counted by CountMarkedStops.
            int selectedCount = 0;
            int position = 0;
            foreach (CellGrid grid in grids)
            {
                foreach (GradientStop stop in grid.Stops)
                {
                    if (stop.Mode != 2)
                    {
                        continue;
                    }
                    if (selectedCount > 0)
                    {
                        if (position == stop.GetRoundedValue())
                        {
                            continue;
                        }
                        rangeSlider.isActive = true;
                        break;
                    }
                    position = stop.GetRoundedValue();
                }

                if (rangeSlider.isActive)
                {
                    break;
                }
                // selectedCount is taken only after the grid's loop, so the distinct-position
                // check in the next grid sees a nonzero count once any earlier grid had a
                // selection.
                selectedCount = Math.Max(selectedCount, grid.CountMarkedStops());
            }

            if (selectedCount > 1)
            {
                rangeSlider.isActive = true;
            }
            if (rangeSlider.isActive)
            {
                rangeSlider.Paint(g);
            }

            // The message text is drawn directly at a fixed point, and only when there is more
            // than one row. The label itself stays hidden and only supplies the text, font and
            // colour.
            if (grids.Count <= 1)
            {
                return;
            }

            using (SolidBrush messageBrush = new SolidBrush(labelMessage.ForeColor))
            {
                StringFormat format = new StringFormat();
                Rectangle messageBounds = labelMessage.Bounds;
                messageBounds.Location = new Point(ConstantProvider.GetInt(48), ConstantProvider.GetInt(42));
                format.Alignment = StringAlignment.Near;
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(labelMessage.Text, labelMessage.Font, messageBrush, messageBounds, format);
            }
        }

        /// <summary>
        /// Starts an interaction. A press on a stop marks it and sets dragMode 1. A press outside
        /// both the stops and the slider starts a rubber band (2). A press on the slider picks a
        /// mode by part. mouseDown is set before the changed-zone-list check, so it stays set after
        /// that early return until MouseUp.
        /// </summary>
        private void pictureBoxGraph_MouseDown(object sender, MouseEventArgs e)
        {
            bool hit = false;
            mouseDown = true;

            if (CurrentDocument.HasChangedZoneLists())
            {
                MessageBox.Show(ResourceLookup.GetText(EncodedStringTable.GetString(11422)), EncodedStringTable.GetString(11425));
                return;
            }

            mouseX = e.X;
            mouseY = e.Y;
            dragPrevious = e.Location;
            dragStart = e.Location;
            dragCurrent = e.Location;
            dragStarted = false;

            // Without the modifier bits in the GetInt(93) mask, the first grid with a hit ends the
            // search. If that grid reports IsLocked, all other grids' states are reset. With a
            // modifier held, the loop continues and hit keeps the last grid's result.
            foreach (CellGrid grid in grids)
            {
                hit = grid.HitTestStops(mouseX, mouseY, true);
                if (hit && ((int)Control.ModifierKeys & ConstantProvider.GetInt(93)) == 0)
                {
                    if (grid.IsLocked())
                    {
                        foreach (CellGrid other in grids)
                        {
                            if (other != grid)
                            {
                                other.ResetStates();
                            }
                        }
                    }
                    break;
                }
            }

            if (hit)
            {
                // Clicking a stop that is already mode 2 selects additively, so the existing
                // selection survives the press.
                SelectStops(hoveredStop != null && hoveredStop.Mode == 2, hoveredStop);
                UpdateModes();
                pictureBoxGraph.Invalidate();
            }

            // Snaps and slider spans are reset on every press, so each drag measures from a fresh
            // starting state.
            foreach (CellGrid grid in grids)
            {
                grid.ResetSnaps();
            }
            rangeSlider.RecalculateLastSpan();
            rangeSlider.RecalculateSpan();

            if (hit)
            {
                dragMode = 1;
                return;
            }

            if (!rangeSlider.TrackMouseDrag(mouseX, mouseY))
            {
                dragMode = 2;
                return;
            }

            // activePart 1 to 4 selects one of four ConstantProvider drag modes, and all four are
            // among those ProcessDrag accepts. Any other part leaves dragMode unchanged.
            switch (rangeSlider.activePart - 1)
            {
                case 0:
                    dragMode = ConstantProvider.GetInt(30);
                    return;
                case 1:
                    dragMode = ConstantProvider.GetInt(31);
                    return;
                case 2:
                    dragMode = ConstantProvider.GetInt(3);
                    return;
                case 3:
                    dragMode = ConstantProvider.GetInt(54);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Applies rubber-band and single-stop selection to every grid. Then it sets the slider to
        /// the lowest first marked key and the highest last marked key across grids. For example,
        /// keys 40 to 90 in one grid and 20 to 60 in another give bounds 20 to 90.
        /// </summary>
        private bool SelectStops(bool additive, GradientStop stop = null)
        {
            selectionRect = GetSelectionRectangle();
            int start = pictureBoxGraph.Size.Width;
            int end = 0;
            bool selected = false;

            foreach (CellGrid grid in grids)
            {
                // Rectangle selection is skipped only for a click on a stop that did not move, so
                // a plain click affects just that stop.
                if (stop == null || dragStart != dragCurrent)
                {
                    grid.SelectStopsInRect(selectionRect, additive, mouseDown);
                }
                if (stop != null)
                {
                    grid.SelectStop(stop, additive, mouseDown);
                }
                if (grid.HasMarkedStop())
                {
                    if (grid.GetFirstMarkedKey() < start)
                    {
                        start = grid.GetFirstMarkedKey();
                    }
                    if (grid.GetLastMarkedKey() > end)
                    {
                        end = grid.GetLastMarkedKey();
                    }
                    selected = true;
                }
            }

            // With nothing marked, the bounds stay at the picture width and 0. The method returns
            // false, and MouseUp then resets all grids.
            rangeSlider.SetBounds(start, end);
            return selected;
        }

        /// <summary>
        /// Ends an interaction. A click or rubber band is finalized as a selection, additive while
        /// the modifier is held. A stop or slider drag is committed, with leftward set when the
        /// release is left of the press.
        /// </summary>
        private void pictureBoxGraph_MouseUp(object sender, MouseEventArgs e)
        {
            Application.DoEvents();
            dragCurrent = e.Location;
            mouseDown = false;

            if (dragMode == 2 || dragMode == 1)
            {
                if (!SelectStops(((int)Control.ModifierKeys & ConstantProvider.GetInt(93)) != 0, hoveredStop))
                {
                    foreach (CellGrid grid in grids)
                    {
                        grid.ResetStates();
                    }
                }
                UpdateModes();
                pictureBoxGraph.Invalidate();
            }

            // The mode is reset before the commit, so any ProcessDrag reached through pumped
            // messages in CommitChanges finds no drag to process.
            dragMode = 0;
            foreach (CellGrid grid in grids)
            {
                grid.ResetSnaps();
            }
            rangeSlider.RecalculateLastSpan();

            if (dragStarted)
            {
                draggedLeft = dragStart.X > dragCurrent.X;
                CommitChanges(false, draggedLeft);
                pictureBoxGraph.Invalidate();
            }
        }

        /// <summary>
        /// Moves the marked stops by the pointer's horizontal travel since the last call. For
        /// example, if dragPrevious.X is 100 and dragCurrent.X is 107, delta is 7 and dragPrevious
        /// then becomes 107. Snapping is on while the GetInt(93) modifier bits are held.
        /// </summary>
        private void ProcessDrag()
        {
            // A press on a stop first becomes the plain move mode, so it goes through the same
            // switch as a slider drag.
            if (dragMode == 1)
            {
                dragMode = ConstantProvider.GetInt(3);
            }

            if (dragMode == ConstantProvider.GetInt(3) || dragMode == ConstantProvider.GetInt(30) || dragMode == ConstantProvider.GetInt(31)
                || dragMode == ConstantProvider.GetInt(54) || dragMode == ConstantProvider.GetInt(20) || dragMode == ConstantProvider.GetInt(55))
            {
                dragStarted = true;
                Application.DoEvents();
                Application.DoEvents();
                int delta = dragCurrent.X - dragPrevious.X;
                bool snap = ((int)Control.ModifierKeys & ConstantProvider.GetInt(93)) != 0;

                int start = pictureBoxGraph.Size.Width;
                int end = 0;
                int selectedCount = 0;

                foreach (CellGrid grid in grids)
                {
                    // The switch is evaluated per grid. If the middle-part case changes dragMode,
                    // later grids in this same pass are dispatched on the new mode.
                    switch (dragMode - ConstantProvider.GetInt(3))
                    {
                        case 0:
                            grid.MoveMarkedStops(delta, snap, false, 0, 0, 0, ConstantProvider.GetInt(111), 0);
                            break;
                        case 1:
                            // Grids whose first stop is mode 2 do not follow the start handle.
                            if (grid.Stops[0].Mode != 2)
                            {
                                // The start handle is clamped so it cannot pass the end. Example:
                                // with the handles at 100 and 150, a delta of 70 is reduced to 50,
                                // landing exactly on the end handle.
                                if (rangeSlider.GetLeft() + delta >= rangeSlider.GetRight())
                                {
                                    delta = rangeSlider.GetRight() - rangeSlider.GetLeft();
                                }
                                grid.MoveMarkedStops(delta, snap, true, rangeSlider.GetRight(), rangeSlider.GetLastSpan(), 0, rangeSlider.GetRight(), ConstantProvider.GetInt(30));
                            }
                            break;
                        case 2:
                            if (grid.Stops[grid.Stops.Count - 1].Mode != 2)
                            {
                                // The end handle is clamped the same way so it cannot pass the start
                                // handle.
                                // delta becomes negative or zero here.
                                if (rangeSlider.GetRight() + delta <= rangeSlider.GetLeft())
                                {
                                    delta = rangeSlider.GetLeft() - rangeSlider.GetRight();
                                }
                                grid.MoveMarkedStops(delta, snap, true, rangeSlider.GetLeft(), rangeSlider.GetLastSpan(), rangeSlider.GetLeft(), ConstantProvider.GetInt(111), ConstantProvider.GetInt(31));
                            }
                            break;
                        // With more than one marked stop, a move away from the handle switches to
                        // one of the spread modes, chosen by direction. Zero movement changes
                        // nothing, and a single marked stop is simply moved.
                        case 3:
                            selectedCount = 0;
                            foreach (GradientStop stop in grid.Stops)
                            {
                                if (stop.Mode == 2)
                                {
                                    selectedCount += 1;
                                    handlePoint.X = stop.GetRoundedValue();
                                }
                            }
                            if (selectedCount > 1)
                            {
                                if (dragCurrent.X - handlePoint.X > 0)
                                {
                                    dragMode = ConstantProvider.GetInt(55);
                                }
                                else if (dragCurrent.X - handlePoint.X < 0)
                                {
                                    dragMode = ConstantProvider.GetInt(20);
                                }
                            }
                            else if (selectedCount == 1)
                            {
                                grid.MoveMarkedStops(delta, snap, false, 0, 0, 0, ConstantProvider.GetInt(111), 0);
                            }
                            break;
                        case 5:
                            selectedCount = 0;
                            foreach (GradientStop stop in grid.Stops)
                            {
                                if (stop.Mode == 2)
                                {
                                    selectedCount += 1;
                                }
                            }
                            // Moving left of the handle spreads the marked stops by the negative
                            // distance. Otherwise they all collapse onto the handle position.
                            if (dragCurrent.X - handlePoint.X < 0)
                            {
                                grid.SpreadMarkedStops(dragCurrent.X - handlePoint.X, handlePoint.X, selectedCount);
                            }
                            else
                            {
                                foreach (GradientStop stop in grid.Stops)
                                {
                                    if (stop.Mode == 2)
                                    {
                                        stop.SetValue(handlePoint.X);
                                    }
                                }
                            }
                            break;
                        case 4:
                            selectedCount = 0;
                            foreach (GradientStop stop in grid.Stops)
                            {
                                if (stop.Mode == 2)
                                {
                                    selectedCount += 1;
                                }
                            }
                            // The mirror of the previous case: moving right spreads, and anything
                            // else collapses the marked stops onto the handle.
                            if (dragCurrent.X - handlePoint.X > 0)
                            {
                                grid.SpreadMarkedStops(dragCurrent.X - handlePoint.X, handlePoint.X, selectedCount);
                            }
                            else
                            {
                                foreach (GradientStop stop in grid.Stops)
                                {
                                    if (stop.Mode == 2)
                                    {
                                        stop.SetValue(handlePoint.X);
                                    }
                                }
                            }
                            break;
                    }

                    // The slider bounds are recomputed from the moved stops, the same way as in
                    // SelectStops.
                    if (grid.HasMarkedStop())
                    {
                        if (grid.GetFirstMarkedKey() < start)
                        {
                            start = grid.GetFirstMarkedKey();
                        }
                        if (grid.GetLastMarkedKey() > end)
                        {
                            end = grid.GetLastMarkedKey();
                        }
                    }
                }

                rangeSlider.SetBounds(start, end);
                UpdateModes();
                pictureBoxGraph.Invalidate();
                dragPrevious = dragCurrent;
            }
        }

        /// <summary>
        /// Stops the timer first, so one tick runs exactly one drag step, and clears dragPending so
        /// MouseMove resumes processing.
        /// </summary>
        private void timerDrag_Tick(object sender, EventArgs e)
        {
            timerDrag.Stop();
            ProcessDrag();
            dragPending = false;
        }

        /// <summary>
        /// Finds the nearest stop whose distance measure is within its HitRadius. hoveredStop is
        /// cleared first, so leaving all stops leaves it null.
        /// </summary>
        private void UpdateHoveredStop(object sender, MouseEventArgs e)
        {
            Point location = e.Location;
            double nearest = ConstantProvider.GetDouble(3);
            hoveredStop = null;

            foreach (CellGrid grid in grids)
            {
                foreach (GradientStop stop in grid.Stops)
                {
                    Point stopLocation = stop.GetCenter();
                    double distance = Math.Pow(stopLocation.X - location.X, ConstantProvider.GetDouble(1)) + Math.Pow(stopLocation.Y - location.Y, ConstantProvider.GetDouble(1));
                    // A stop counts as hovered only when the distance measure is below its HitRadius
                    // squared. Among all candidates the nearest one wins, and the starting value
                    // of nearest caps the search.
                    if (!(distance < stop.HitRadius * stop.HitRadius))
                    {
                        continue;
                    }
                    if (!(distance < nearest))
                    {
                        continue;
                    }
                    nearest = distance;
                    hoveredStop = stop;
                }
            }
        }

        /// <summary>
        /// Records the pointer position and runs a drag step unless a timer step is pending. The
        /// rubber band repaints only with the left button held. The cursor kind is only re-read
        /// while no button is pressed, so the cursor stays fixed during a drag.
        /// </summary>
        private void pictureBoxGraph_MouseMove(object sender, MouseEventArgs e)
        {
            dragCurrent = e.Location;
            if (!dragPending)
            {
                ProcessDrag();
            }

            if (dragMode == 2 && e.Button == MouseButtons.Left)
            {
                UpdateModes();
                pictureBoxGraph.Invalidate();
            }

            if (!mouseDown)
            {
                UpdateCursorKind(dragCurrent.X, dragCurrent.Y);
            }

            int kind = cursorKind;
            if (kind == 1)
            {
                Cursor = customCursor;
            }
            else if (kind >= 2 && kind <= 4)
            {
                Cursor = Cursors.SizeWE;
            }
            else
            {
                Cursor = Cursors.Default;
            }

            if (grids.Count > 0)
            {
                labelPositions.Text = GetPositionsText();
            }

            // Hover is updated only with no button pressed, so the highlighted stop does not jump
            // to a neighbour during a drag.
            if (mouseDown)
            {
                return;
            }
            UpdateHoveredStop(sender, e);
            pictureBoxGraph.Invalidate();
        }

        /// <summary>
        /// Draws the group box by hand: it clears to the control's BackColor, writes the caption in
        /// GridColor, and draws the border. The top edge sits a fraction of the caption height
        /// down. The top line leaves a gap from Padding.Left for the measured caption width, so the
        /// line does not cross the text.
        /// </summary>
        private void groupBoxGraph_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            GroupBox box = (GroupBox)sender;
            SizeF textSize = e.Graphics.MeasureString(box.Text, box.Font);
            Rectangle bounds = box.ClientRectangle;
            Rectangle rect = new Rectangle(
                bounds.X,
                bounds.Y + (int)(textSize.Height / ConstantProvider.GetFloat(9)),
                bounds.Width - 1,
                bounds.Height - (int)(textSize.Height / ConstantProvider.GetFloat(9)) - 1);

            g.Clear(BackColor);

            using (Brush textBrush = new SolidBrush(GridColor))
            {
                g.DrawString(box.Text, box.Font, textBrush, box.Padding.Left, ConstantProvider.GetFloat(6));
            }

            using (Brush borderBrush = new SolidBrush(Color.FromArgb(ConstantProvider.GetInt(32), ConstantProvider.GetInt(62), ConstantProvider.GetInt(62), ConstantProvider.GetInt(62))))
            using (Pen borderPen = new Pen(borderBrush))
            {
                g.DrawLine(borderPen, rect.Location, new Point(rect.X, rect.Y + rect.Height));
                g.DrawLine(borderPen, new Point(rect.X, rect.Y), new Point(rect.X + box.Padding.Left, rect.Y));
                g.DrawLine(borderPen, new Point(rect.X + box.Padding.Left + (int)textSize.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y));
                g.DrawLine(borderPen, new Point(rect.X + rect.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y + rect.Height));
                g.DrawLine(borderPen, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y + rect.Height));
            }
        }

        private void pictureBoxGraph_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resizes every row to the new picture box width and recomputes the slider bounds. The
        /// null check covers Resize events raised during InitializeComponent, before the
        /// constructor creates rangeSlider.
        /// </summary>
        private void panelMain_Resize(object sender, EventArgs e)
        {
            int start = pictureBoxGraph.Size.Width;
            int end = 0;

            foreach (CellGrid grid in grids)
            {
                grid.Resize(pictureBoxGraph.Size.Width);
                if (grid.HasMarkedStop())
                {
                    if (grid.GetFirstMarkedKey() < start)
                    {
                        start = grid.GetFirstMarkedKey();
                    }
                    if (grid.GetLastMarkedKey() > end)
                    {
                        end = grid.GetLastMarkedKey();
                    }
                }
            }

            if (rangeSlider != null)
            {
                rangeSlider.SetBounds(start, end);
            }
            UpdateModes();
            pictureBoxGraph.Invalidate();
        }

        /// <summary>
        /// Refuses to copy while the document reports changed zone lists. Otherwise it loads the
        /// current zone list into a temporary grid and stores its stops pairwise. For example,
        /// stops at 10, 20, 30 and 40 give (10, 20) and (30, 40).
        /// </summary>
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            if (CurrentDocument.HasChangedZoneLists())
            {
                MessageBox.Show(ResourceLookup.GetText(EncodedStringTable.GetString(11858)), EncodedStringTable.GetString(11877));
                return;
            }

            savedPoints.Clear();
            CellGrid grid = new CellGrid(new Point(marginLeft, marginTop), new Size(pictureBoxGraph.Width, ConstantProvider.GetInt(31)), gridBottom);
            grid.LoadZones(CurrentDocument.GetCurrentZoneList());
            for (int index = 0; index < grid.Stops.Count; index += 2)
            {
                savedPoints.Add(new PointF(grid.Stops[index].GetValueFloat(), grid.Stops[index + 1].GetValueFloat()));
            }

            if (savedPoints.Count > 0)
            {
                SetButtonEnabled(buttonPaste, true);
            }
        }

        /// <summary>
        /// Writes the saved pairs into every row, updates the slider bounds, and commits as a paste
        /// going leftward. It does nothing when nothing was copied or when the document reports
        /// changed zone lists.
        /// </summary>
        private void buttonPaste_Click(object sender, EventArgs e)
        {
            if (savedPoints.Count == 0)
            {
                return;
            }

            if (CurrentDocument.HasChangedZoneLists())
            {
                MessageBox.Show(ResourceLookup.GetText(EncodedStringTable.GetString(11949)), EncodedStringTable.GetString(10562));
                return;
            }

            foreach (CellGrid grid in grids)
            {
                // Each pair of stops takes the saved point with the same index. Lines with more
                // pairs than saved points get empty pairs at the last saved point's end (Y), so
                // their stops stay in order.
                for (int index = 0; index < grid.Stops.Count; index += 2)
                {
                    double first;
                    double second;
                    if (index / 2 < savedPoints.Count)
                    {
                        PointF point = savedPoints[index / 2];
                        first = point.X;
                        second = point.Y;
                    }
                    else
                    {
                        PointF point = savedPoints[savedPoints.Count - 1];
                        first = point.Y;
                        second = point.Y;
                    }
                    grid.Stops[index].SetValue(first);
                    grid.Stops[index + 1].SetValue(second);
                }

                // The last stop always takes the last saved Y. For example, with saved (10, 20),
                // (30, 40) and (50, 60), a four-stop row gets 10, 20, 30 and then 60 instead of
                // 40.
                grid.Stops[grid.Stops.Count - 1].SetValue(savedPoints[savedPoints.Count - 1].Y);
            }

            int start = pictureBoxGraph.Size.Width;
            int end = 0;
            foreach (CellGrid grid in grids)
            {
                if (grid.HasMarkedStop())
                {
                    if (grid.GetFirstMarkedKey() < start)
                    {
                        start = grid.GetFirstMarkedKey();
                    }
                    if (grid.GetLastMarkedKey() > end)
                    {
                        end = grid.GetLastMarkedKey();
                    }
                }
            }
            rangeSlider.SetBounds(start, end);

            // The commit comes after the values and the slider bounds are set, so CommitChanges
            // sees the pasted positions.
            CommitChanges(true, true);
            UpdateModes();
            pictureBoxGraph.Invalidate();
        }

        /// <summary>
        /// Changes every stop in every row whose mode equals from to the mode to. Other modes are
        /// untouched.
        /// </summary>
        private void ReplaceMode(int from, int to)
        {
            foreach (CellGrid grid in grids)
            {
                foreach (GradientStop stop in grid.Stops)
                {
                    if (stop.Mode == from)
                    {
                        stop.Mode = to;
                    }
                }
            }
        }

        /// <summary>
        /// While any stop is mode 1 or 2, the stops in the GetInt(3) mode drop back to 0. Otherwise
        /// all mode-0 stops move to the GetInt(3) mode. The handlers call this after each selection
        /// or move so the idle modes follow the selection.
        /// </summary>
        private void UpdateModes()
        {
            if (HasActiveStops())
            {
                ReplaceMode(ConstantProvider.GetInt(3), 0);
                return;
            }
            ReplaceMode(0, ConstantProvider.GetInt(3));
        }

        /// <summary>
        /// Returns on the first stop in mode 1 or 2. It is false when there are no grids.
        /// </summary>
        private bool HasActiveStops()
        {
            foreach (CellGrid grid in grids)
            {
                foreach (GradientStop stop in grid.Stops)
                {
                    int mode = stop.Mode;
                    if (mode == 1 || mode == 2)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// The custom cursor is released together with the components, and only when disposing with
        /// components present.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                customCursor.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, wires the panel resize, group box paint, picture box mouse
        /// and paint, timer tick and button click handlers, and sets placeholder texts that
        /// ApplyTexts later replaces. Layout stays suspended until every control is configured.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            panelMain = new Panel();
            labelPositions = new Label();
            groupBoxGraph = new GroupBox();
            labelMessage = new Label();
            pictureBoxGraph = new PictureBox();
            labelHint = new Label();
            timerDrag = new Timer(components);
            buttonPaste = new DefaultBorderButton();
            buttonCopy = new DefaultBorderButton();
            panelMain.SuspendLayout();
            groupBoxGraph.SuspendLayout();
            ((ISupportInitialize)pictureBoxGraph).BeginInit();
            SuspendLayout();
            // 
            // panelMain
            // 
            panelMain.Controls.Add(labelPositions);
            panelMain.Controls.Add(groupBoxGraph);
            panelMain.Controls.Add(buttonPaste);
            panelMain.Controls.Add(buttonCopy);
            panelMain.Controls.Add(labelHint);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 0);
            panelMain.Margin = new Padding(0);
            panelMain.Name = EncodedStringTable.GetString(10828);
            panelMain.Size = new Size(ConstantProvider.GetInt(107), ConstantProvider.GetInt(46));
            panelMain.TabIndex = 0;
            panelMain.Resize += new EventHandler(panelMain_Resize);
            // 
            // labelPositions
            // 
            labelPositions.AutoSize = true;
            labelPositions.Location = new Point(ConstantProvider.GetInt(76), ConstantProvider.GetInt(99));
            labelPositions.Name = EncodedStringTable.GetString(11154);
            labelPositions.Size = new Size(ConstantProvider.GetInt(24), ConstantProvider.GetInt(19));
            labelPositions.TabIndex = ConstantProvider.GetInt(6);
            labelPositions.Text = EncodedStringTable.GetString(10861);
            labelPositions.Visible = false;
            // 
            // groupBoxGraph
            // 
            groupBoxGraph.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Not AutoSize: Mono counts the docked picture box in a group box's preferred size, so a box
            // grown with the window or the font scaling never shrank back to the first size (baseSize).
            groupBoxGraph.AutoSize = false;
            groupBoxGraph.BackColor = Color.FromArgb(ConstantProvider.GetInt(27), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27));
            groupBoxGraph.Controls.Add(labelMessage);
            groupBoxGraph.Controls.Add(pictureBoxGraph);
            groupBoxGraph.ForeColor = SystemColors.Control;
            groupBoxGraph.Location = new Point(ConstantProvider.GetInt(55), ConstantProvider.GetInt(54));
            groupBoxGraph.Name = EncodedStringTable.GetString(11208);
            groupBoxGraph.Size = new Size(ConstantProvider.GetInt(112), ConstantProvider.GetInt(17));
            groupBoxGraph.TabIndex = ConstantProvider.GetInt(19);
            groupBoxGraph.TabStop = false;
            groupBoxGraph.Text = EncodedStringTable.GetString(10835);
            groupBoxGraph.Paint += new PaintEventHandler(groupBoxGraph_Paint);
            // 
            // labelMessage
            // 
            labelMessage.AutoSize = true;
            labelMessage.ImeMode = ImeMode.NoControl;
            labelMessage.Location = new Point(ConstantProvider.GetInt(60), ConstantProvider.GetInt(65));
            labelMessage.Name = EncodedStringTable.GetString(10815);
            labelMessage.Size = new Size(ConstantProvider.GetInt(113), ConstantProvider.GetInt(19));
            labelMessage.TabIndex = 0;
            labelMessage.Text = EncodedStringTable.GetString(10870);
            labelMessage.Visible = false;
            // 
            // pictureBoxGraph
            // 
            pictureBoxGraph.Dock = DockStyle.Fill;
            pictureBoxGraph.ImeMode = ImeMode.NoControl;
            pictureBoxGraph.Location = new Point(ConstantProvider.GetInt(3), ConstantProvider.GetInt(64));
            pictureBoxGraph.Name = EncodedStringTable.GetString(10781);
            pictureBoxGraph.Size = new Size(ConstantProvider.GetInt(114), ConstantProvider.GetInt(115));
            pictureBoxGraph.TabIndex = 1;
            pictureBoxGraph.TabStop = false;
            pictureBoxGraph.Click += new EventHandler(pictureBoxGraph_Click);
            pictureBoxGraph.Paint += new PaintEventHandler(pictureBoxGraph_Paint);
            pictureBoxGraph.MouseDown += new MouseEventHandler(pictureBoxGraph_MouseDown);
            pictureBoxGraph.MouseMove += new MouseEventHandler(pictureBoxGraph_MouseMove);
            pictureBoxGraph.MouseUp += new MouseEventHandler(pictureBoxGraph_MouseUp);
            // 
            // labelHint
            // 
            labelHint.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            labelHint.AutoSize = true;
            labelHint.ForeColor = SystemColors.Control;
            labelHint.ImeMode = ImeMode.NoControl;
            labelHint.Location = new Point(ConstantProvider.GetInt(116), ConstantProvider.GetInt(117));
            labelHint.Name = EncodedStringTable.GetString(11175);
            labelHint.Size = new Size(ConstantProvider.GetInt(118), ConstantProvider.GetInt(19));
            labelHint.TabIndex = ConstantProvider.GetInt(64);
            labelHint.Text = EncodedStringTable.GetString(11196);
            // 
            // timerDrag
            // 
            timerDrag.Tick += new EventHandler(timerDrag_Tick);
            // 
            // buttonPaste
            // 
            buttonPaste.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonPaste.BackColor = Color.FromArgb(ConstantProvider.GetInt(25), ConstantProvider.GetInt(25), ConstantProvider.GetInt(25));
            buttonPaste.Enabled = false;
            buttonPaste.FlatAppearance.BorderColor = Color.FromArgb(ConstantProvider.GetInt(62), ConstantProvider.GetInt(62), ConstantProvider.GetInt(62));
            buttonPaste.FlatStyle = FlatStyle.Flat;
            buttonPaste.ForeColor = SystemColors.Control;
            buttonPaste.ImeMode = ImeMode.NoControl;
            buttonPaste.Location = new Point(ConstantProvider.GetInt(119), ConstantProvider.GetInt(120));
            buttonPaste.Name = EncodedStringTable.GetString(11062);
            buttonPaste.Size = new Size(ConstantProvider.GetInt(121), ConstantProvider.GetInt(60));
            buttonPaste.TabIndex = ConstantProvider.GetInt(11);
            buttonPaste.Text = EncodedStringTable.GetString(11043);
            buttonPaste.UseVisualStyleBackColor = false;
            buttonPaste.Click += new EventHandler(buttonPaste_Click);
            // 
            // buttonCopy
            // 
            buttonCopy.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCopy.BackColor = Color.FromArgb(ConstantProvider.GetInt(25), ConstantProvider.GetInt(25), ConstantProvider.GetInt(25));
            buttonCopy.FlatAppearance.BorderColor = Color.FromArgb(ConstantProvider.GetInt(62), ConstantProvider.GetInt(62), ConstantProvider.GetInt(62));
            buttonCopy.FlatStyle = FlatStyle.Flat;
            buttonCopy.ForeColor = SystemColors.Control;
            buttonCopy.ImeMode = ImeMode.NoControl;
            buttonCopy.Location = new Point(ConstantProvider.GetInt(122), ConstantProvider.GetInt(120));
            buttonCopy.Name = EncodedStringTable.GetString(11129);
            buttonCopy.Size = new Size(ConstantProvider.GetInt(121), ConstantProvider.GetInt(60));
            buttonCopy.TabIndex = ConstantProvider.GetInt(10);
            buttonCopy.Text = EncodedStringTable.GetString(11037);
            buttonCopy.UseVisualStyleBackColor = false;
            buttonCopy.Click += new EventHandler(buttonCopy_Click);
            // 
            // SheetView
            // 
            AutoScaleDimensions = new SizeF(ConstantProvider.GetFloat(4), ConstantProvider.GetFloat(21));
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(ConstantProvider.GetInt(27), ConstantProvider.GetInt(27), ConstantProvider.GetInt(27));
            Controls.Add(panelMain);
            DoubleBuffered = true;
            Margin = new Padding(0);
            Name = EncodedStringTable.GetString(11069);
            Size = new Size(ConstantProvider.GetInt(107), ConstantProvider.GetInt(46));
            panelMain.ResumeLayout(false);
            panelMain.PerformLayout();
            groupBoxGraph.ResumeLayout(false);
            groupBoxGraph.PerformLayout();
            ((ISupportInitialize)pictureBoxGraph).EndInit();
            ResumeLayout(false);
        }
    }
}
