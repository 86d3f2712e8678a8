/*
 * Pairs a colour with a grid row and column; the constructor sets all three public fields.
 */
using System.Drawing;

internal sealed class ColorMarker
{
    public Color Color;

    public int Row;

    public int Column;

    public ColorMarker(Color color, int row, int column)
    {
        Color = color;
        Row = row;
        Column = column;
    }
}
