namespace Pencil4_Spreadsheet_Max.Data
{
    /// <summary>
    /// Text the CSV rows are built from.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// One per depth level before a node row, as PencilNode.ToCSVString indents.
        /// </summary>
        public const string CSV_INDENT_WORD = "\t";

        /// <summary>
        /// Separates the sections of a line and line set row.
        /// </summary>
        public const string CSVSeparator = ",";
    }

    /// <summary>
    /// Where a line set keeps its parts: reference indices of its brushes, block ids of its edge
    /// detection and attenuation. The code compares VisibleEdgeDetection (2) and VisibleAttenuation
    /// (4); the brushes take the first two references.
    /// </summary>
    public enum ObjectParamType
    {
        VisibleLine,
        HiddenLine,
        VisibleEdgeDetection,
        HiddenEdgeDetection,
        VisibleAttenuation,
        HiddenAttenuation
    }

    /// <summary>
    /// Class id of the custom attribute that holds a label colour and a comment.
    /// </summary>
    public static class CustAttribClassIDs
    {
        public const int UserDefPartA = 0x2B8E6A47;
        public const int UserDefPartB = 0x5C13F09D;
    }

    public static class StaticStrings
    {
        /// <summary>
        /// Shown for a map slot that holds no map.
        /// </summary>
        public const string MessageNoMap = "None";
    }
}
