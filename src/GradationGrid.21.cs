/*
 * Checks an entry typed into a gradation-grid cell and writes the result to the selected rows.
 * ApplyCellValue cleans up the text. For unit columns, MarkReferences swaps each name for a
 * placeholder, and ExpandReferences replaces those placeholders with converted values or function
 * names, adding default text where a term has no operand. CheckBrackets and CheckExpression then
 * trial-evaluate the text with DataTable.Compute. Any nonzero status puts the saved editText back
 * and reports it through UpdateStatusText. Otherwise the evaluated value is written into that
 * column of each selected, non-read-only row; in relative mode each row's own value is combined
 * with the entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;

public sealed partial class GradationGrid : System.Windows.Forms.UserControl
{
#region ### METHODS #####################################################################

#region ### Value Update #####################################################################
    /// <summary>
    /// Returns a status code, and returns early for the rejecting cases. The loop reads originalStr
    /// one character at a time while encodedStr is rewritten. currentStrLen tracks where the
    /// current character now sits in encodedStr after earlier insertions, so inserts and
    /// replacements land in the right place.
    /// </summary>
    private int ExpandReferences(ref string encodedStr,
        string originalStr
        , List<string> functionNames
        , List<string> operandNames
        , bool isRelative)
    {
        string insertText;
        char code;
        float convertedValue;

        #region Variables
        // operandCount tracks whether the current term has an operand yet. bracketDepth indexes
        // savedOperandFlags. signPending marks that one of the GetInt(165)/GetInt(166) operators
        // came last.
        int operandCount;
        int bracketDepth;
        bool signPending;
        bool groupHasReference;
        int functionIndex, operandIndex;
        int currentStrLen;
        // One flag per nesting level, holding the operand state from before each opening bracket
        // so the closing bracket can restore it. Nesting deeper than GetInt(169) levels would
        // index past the end of the array.
        bool[] savedOperandFlags;
        #endregion

        if (string.IsNullOrEmpty(encodedStr))
        {
            return ConstantProvider.GetInt(0);
        }

        operandCount = ConstantProvider.GetInt(5);
        // Strings are immutable, so originalStr stays a snapshot of the entry as it was on
        // arrival, even though encodedStr changes below.
        originalStr = encodedStr;
        insertText = "";
        operandIndex = ConstantProvider.GetInt(5);
        functionIndex = ConstantProvider.GetInt(5);
        currentStrLen = ConstantProvider.GetInt(5);
        bracketDepth = ConstantProvider.GetInt(5);
        signPending = ConstantProvider.GetInt(5) != 0;
        groupHasReference = ConstantProvider.GetInt(5) != 0;
        savedOperandFlags = new bool[ConstantProvider.GetInt(169)];
        // In relative mode the operand counter starts from a different value. This changes whether
        // the end-of-loop default is inserted and whether a leading operator counts as following
        // an operand.
        if (isRelative)
        {
            operandCount = ConstantProvider.GetInt(0);
        }

        // i and currentStrLen move forward together, so their difference is always the total extra
        // length of the text inserted so far.
        for (int i = ConstantProvider.GetInt(5); i < originalStr.Length; i += ConstantProvider.GetInt(0), currentStrLen += ConstantProvider.GetInt(0))
        {
            code = originalStr[i];

            // Each reference marker in the encoded string consumes the next entry of
            // operandNames in order. The value is converted through the sheet's unit converter
            // and spliced in place of the placeholder token. currentStrLen tracks the extra
            // characters so later insertions land at the right offset.
            if (code == ConstantProvider.GetInt(170))
            {
                // A reference that arrives while signPending is set and the term already has an
                // operand is rejected with code GetInt(30).
                if (operandCount > ConstantProvider.GetInt(5) & signPending)
                {
                    return ConstantProvider.GetInt(30);
                }
                operandCount += ConstantProvider.GetInt(0);

                IUnitConverter converter = sheet.UnitConverter;
                int currentNameIdx = operandIndex;
                operandIndex = currentNameIdx + ConstantProvider.GetInt(0);
                // operandIndex moves through operandNames in step with the markers. MarkReferences
                // adds exactly one name for each placeholder it writes, which keeps the two in
                // line.
                convertedValue = converter.ParseValue(operandNames[currentNameIdx]);
                insertText = convertedValue.ToString() ?? "";

                // IsValid is read after ParseValue, so an unreadable name ends the expansion with
                // code GetInt(0).
                if (sheet.UnitConverter.IsValid)
                {
                    currentStrLen += insertText.Length - ConstantProvider.GetInt(0);
                    // Earlier placeholders have already been replaced in order, so the first one
                    // still left is the one belonging to this marker.
                    encodedStr = ReplaceFirstOccurrence(encodedStr, EncodedStringTable.GetString(6524), insertText);
                }
                else
                {
                    return ConstantProvider.GetInt(0);
                }
                savedOperandFlags[bracketDepth] = ConstantProvider.GetInt(0) != 0;
            }
            else if (code == ConstantProvider.GetInt(16))
            {
                // Function markers consume functionNames in the same sequential way,
                // replacing their own placeholder token.
                int currentFunctionIdx = functionIndex;
                functionIndex = currentFunctionIdx + ConstantProvider.GetInt(0);
                insertText = functionNames[currentFunctionIdx];
                currentStrLen += insertText.Length - ConstantProvider.GetInt(0);
                encodedStr = ReplaceFirstOccurrence(encodedStr, EncodedStringTable.GetString(6522), insertText);
            }
            else if (code == ConstantProvider.GetInt(163) || code == ConstantProvider.GetInt(164))
            {
                // The GetInt(163)/GetInt(164) operators end a term at the outer level, or inside a
                // group that holds a reference.
                if (bracketDepth == ConstantProvider.GetInt(5) | groupHasReference)
                {
                    // If the term has no operand and the character before is not another operator
                    // or an opening bracket, the GetString(6406) text and the converted
                    // GetString(6520) value are inserted at the current offset. This fills in the
                    // missing operand.
                    if (operandCount == 0
                        && i > ConstantProvider.GetInt(5)
                        && originalStr[i - ConstantProvider.GetInt(0)] != ConstantProvider.GetInt(163)
                        && originalStr[i - ConstantProvider.GetInt(0)] != ConstantProvider.GetInt(164)
                        && originalStr[i - ConstantProvider.GetInt(0)] != ConstantProvider.GetInt(165)
                        && originalStr[i - ConstantProvider.GetInt(0)] != ConstantProvider.GetInt(166)
                        && originalStr[i - ConstantProvider.GetInt(0)] != ConstantProvider.GetInt(101))
                    {
                        convertedValue = sheet.UnitConverter.ParseValue(EncodedStringTable.GetString(6520));
                        insertText = convertedValue.ToString() ?? "";
                        encodedStr = encodedStr.Insert(currentStrLen, string.Concat(EncodedStringTable.GetString(6406), insertText));
                        currentStrLen += insertText.Length + ConstantProvider.GetInt(0);
                    }

                    // Leaving a term at the outer level clears groupHasReference. The counters
                    // reset unless the operator directly follows a GetInt(165)/GetInt(166)
                    // operator, in which case it acts as a sign.
                    if (bracketDepth == 0)
                    {
                        groupHasReference = ConstantProvider.GetInt(5) != 0;
                        if (i > ConstantProvider.GetInt(5)
                            && originalStr[i - ConstantProvider.GetInt(0)] != ConstantProvider.GetInt(165)
                            && originalStr[i - ConstantProvider.GetInt(0)] != ConstantProvider.GetInt(166)
                            || i == 0)
                        {
                            signPending = ConstantProvider.GetInt(5) != 0;
                            operandCount = ConstantProvider.GetInt(5);
                        }
                    }
                }

                // After a GetInt(165)/GetInt(166) operator, the state set by that operator is kept
                // and the reset below is skipped. At index 0 the reset still happens.
                if (i <= ConstantProvider.GetInt(5)
                    || originalStr[i - ConstantProvider.GetInt(0)] == ConstantProvider.GetInt(165)
                    || originalStr[i - ConstantProvider.GetInt(0)] == ConstantProvider.GetInt(166))
                {
                    if (i != 0)
                    {
                        continue;
                    }
                }
                signPending = ConstantProvider.GetInt(5) != 0;
                operandCount = ConstantProvider.GetInt(5);
            }
            else if (code == ConstantProvider.GetInt(165) || code == ConstantProvider.GetInt(166))
            {
                // Records that a GetInt(165)/GetInt(166) operator came last, so a following
                // reference or group can be checked against the current operand.
                signPending = ConstantProvider.GetInt(0) != 0;
            }
            else if (code == ConstantProvider.GetInt(101))
            {
                bracketDepth += ConstantProvider.GetInt(0);
                // Saves whether an operand was pending when the group opened. The closing bracket
                // reads this back through operandCount.
                savedOperandFlags[bracketDepth] = (signPending
                    ? (operandCount > ConstantProvider.GetInt(5) ? 1 : 0)
                    : ConstantProvider.GetInt(5)) != 0;

                // On entering an outermost group, the rest of the text is scanned up to the
                // matching closing bracket to learn whether the group contains any reference
                // marker.
                if (bracketDepth == ConstantProvider.GetInt(0))
                {
                    int scanIdx;
                    for (scanIdx = i + ConstantProvider.GetInt(0); scanIdx < originalStr.Length; scanIdx += ConstantProvider.GetInt(0))
                    {
                        if (originalStr[scanIdx] == ConstantProvider.GetInt(170))
                        {
                            groupHasReference = ConstantProvider.GetInt(0) != 0;
                        }
                        if (originalStr[scanIdx] == ConstantProvider.GetInt(101))
                        {
                            bracketDepth += ConstantProvider.GetInt(0);
                        }
                        if (originalStr[scanIdx] == ConstantProvider.GetInt(168))
                        {
                            bracketDepth -= ConstantProvider.GetInt(0);
                            if (bracketDepth == 0)
                            {
                                // The scan reuses bracketDepth as its own depth counter. When
                                // the depth falls back to zero, this line puts it back to the
                                // outermost level the main loop expects.
                                bracketDepth += ConstantProvider.GetInt(0);
                                break;
                            }
                        }
                    }

                    // A group with a reference that follows a pending sign while the term already
                    // has an operand gets the same code GetInt(30) as a bare reference would.
                    if ((signPending & groupHasReference) && operandCount > ConstantProvider.GetInt(5))
                    {
                        return ConstantProvider.GetInt(30);
                    }

                    // The scan reached the end without a matching closing bracket, so the group is
                    // unclosed and is rejected with code GetInt(0).
                    if (scanIdx == originalStr.Length)
                    {
                        return ConstantProvider.GetInt(0);
                    }
                }
            }
            else if (code == ConstantProvider.GetInt(168))
            {
                // A group that holds a reference but gained no operand gets the same default text
                // as an empty term.
                if (operandCount == ConstantProvider.GetInt(5) & groupHasReference)
                {
                    convertedValue = sheet.UnitConverter.ParseValue(EncodedStringTable.GetString(6520));
                    insertText = convertedValue.ToString() ?? "";
                    encodedStr = encodedStr.Insert(currentStrLen, string.Concat(EncodedStringTable.GetString(6406), insertText));
                    currentStrLen += insertText.Length + ConstantProvider.GetInt(0);
                }

                // Restores the operand state saved when this group opened, then clears that
                // level's flag so the depth can be reused.
                operandCount = (uint)(savedOperandFlags[bracketDepth] ? 1 : 0) > (uint)ConstantProvider.GetInt(5) ? 1 : 0;
                savedOperandFlags[bracketDepth] = ConstantProvider.GetInt(5) != 0;
                bracketDepth -= ConstantProvider.GetInt(0);
                if (bracketDepth == 0)
                {
                    groupHasReference = ConstantProvider.GetInt(5) != 0;
                }
            }
        }

        // A whole entry that never produced an operand gets the default text appended, at the
        // offset just past the last character.
        if (operandCount == 0)
        {
            convertedValue = sheet.UnitConverter.ParseValue(EncodedStringTable.GetString(6520));
            insertText = convertedValue.ToString() ?? "";
            encodedStr = encodedStr.Insert(currentStrLen, string.Concat(EncodedStringTable.GetString(6406), insertText));
            currentStrLen += insertText.Length - ConstantProvider.GetInt(0);
        }

        return ConstantProvider.GetInt(5);
    }

    /// <summary>
    /// Returns true only when every character is a digit or the one allowed separator, so it is
    /// true for a plain number and for an empty string.
    /// </summary>
    private bool IsPlainNumber(string str)
    {
        // The allowed separator is the character with code GetInt(9). Digits are judged by
        // char.IsDigit, so Unicode digits from other scripts pass too.
        for (int i = ConstantProvider.GetInt(5); i < str.Length; i += ConstantProvider.GetInt(0))
        {
            if (!char.IsDigit(str[i]) && str[i] != ConstantProvider.GetInt(9))
            {
                return ConstantProvider.GetInt(5) != 0;
            }
        }
        return ConstantProvider.GetInt(0) != 0;
    }

    /// <summary>
    /// Checks the bracket groups from left to right. It first compares where the first opening and
    /// closing brackets are, then finds the close that matches the first open. It checks the inside
    /// and the rest of the text recursively, and finally trial-evaluates the inside. isInner only
    /// matters for empty text, where the two values give different codes.
    /// </summary>
    internal int CheckBrackets(string str, bool isInner = false)
    {
        if (string.IsNullOrEmpty(str))
        {
            if (!isInner)
            { return ConstantProvider.GetInt(5); }
            else
            { return ConstantProvider.GetInt(0); }
        }

        int openIdx = str.IndexOf(EncodedStringTable.GetString(6404));
        int closeIdx = str.IndexOf(EncodedStringTable.GetString(6402));
        // A closing bracket before the first opening bracket cannot match anything, so it is
        // rejected at once.
        if (closeIdx > -1 && openIdx > closeIdx && openIdx > -1)
        {
            return ConstantProvider.GetInt(0);
        }

        // With no opening bracket, any closing bracket is unmatched and rejected. Text with no
        // brackets at all passes.
        if (openIdx == -1)
        {
            if (closeIdx > -1)
            {
                return ConstantProvider.GetInt(0);
            }
            return ConstantProvider.GetInt(5);
        }

        int nestCount = ConstantProvider.GetInt(0);
        int finalIdx = -1;
        // nestCount counts the characters GetInt(101) and GetInt(168) up and down. finalIdx
        // becomes the first index where the count falls to zero, which is the close that matches
        // the first open.
        for (int curIdx = openIdx + ConstantProvider.GetInt(0); curIdx < str.Length; curIdx += ConstantProvider.GetInt(0))
        {
            char code = str[curIdx];
            if (code == ConstantProvider.GetInt(101))
            {
                nestCount += ConstantProvider.GetInt(0);
            }
            else if (code == ConstantProvider.GetInt(168))
            {
                nestCount -= ConstantProvider.GetInt(0);
            }
            if (nestCount == 0)
            {
                finalIdx = curIdx;
                break;
            }
        }

        // No matching close was found anywhere, so the open bracket is unbalanced.
        if (finalIdx == -1)
        {
            return ConstantProvider.GetInt(0);
        }

        // The inner text is trial-evaluated with a DataTable expression. A NaN result returns a
        // separate code. Any SystemException thrown by the evaluator is treated
        // as malformed input.
        string innerStr = str.Substring(openIdx + ConstantProvider.GetInt(0), finalIdx - openIdx - ConstantProvider.GetInt(0));
        // The inner text is checked before the rest. For example, "(a)(b)" checks "a", then "(b)",
        // which checks "b" and then the empty rest. The first nonzero code wins.
        int item = CheckBrackets(innerStr, ConstantProvider.GetInt(0) != 0);
        if (item != 0)
        {
            return item;
        }
        string restStr = str.Substring(finalIdx + ConstantProvider.GetInt(0), str.Length - finalIdx - ConstantProvider.GetInt(0));
        // The rest is passed the opposite isInner value from the inside, so an empty tail after
        // the last group is judged differently from an empty group.
        item = CheckBrackets(restStr, ConstantProvider.GetInt(5) != 0);
        if (item != 0)
        {
            return item;
        }

        try
        {
            // Only the inner text is evaluated. Nested groups inside it have already been checked
            // by the recursive calls above.
            double num = Convert.ToDouble(new DataTable().Compute(innerStr, ""));
            if (double.IsNaN(num))
            {
                return ConstantProvider.GetInt(3);
            }
        }
        catch (System.SystemException)
        {
            return ConstantProvider.GetInt(0);
        }
        return ConstantProvider.GetInt(5);
    }

    /// <summary>
    /// Splits the entry at the operators and brackets. A part that is not a plain number is a name
    /// for the unit converter, or a function name when an open bracket follows it; each is listed
    /// and replaced by its placeholder 6524/6522, which ExpandReferences finds as the char I170/I16
    /// and replaces by the converted value or the name.
    /// </summary>
    private int MarkReferences(ref string encodedStr, bool isRelative)
    {
        List<string> functionNames = new List<string>();
        List<string> operandNames = new List<string>();
        string markedStr = "";
        string token = "";
        // A close bracket appended as an end mark closes the last part; it is cut off below.
        foreach (char code in encodedStr + (char)ConstantProvider.GetInt(168))
        {
            // The six split characters are the four operator codes plus the two bracket codes that
            // CheckBrackets counts. Every other character builds up the current part.
            if (code != ConstantProvider.GetInt(163) && code != ConstantProvider.GetInt(164) && code != ConstantProvider.GetInt(165)
                && code != ConstantProvider.GetInt(166) && code != ConstantProvider.GetInt(101) && code != ConstantProvider.GetInt(168))
            {
                token += code;
                continue;
            }
            // IsPlainNumber is true for a plain number (or a blank part).
            if (IsPlainNumber(token.Trim()))
            {
                markedStr += token;
            }
            else if (code == ConstantProvider.GetInt(101))
            {
                // A part followed by an opening bracket is treated as a function name, not as a
                // value to convert.
                functionNames.Add(token.Trim());
                markedStr += EncodedStringTable.GetString(6522);
            }
            else
            {
                operandNames.Add(token.Trim());
                markedStr += EncodedStringTable.GetString(6524);
            }
            markedStr += code;
            token = "";
        }
        // Drops the last character, which is the end mark added to the loop input.
        encodedStr = markedStr.Substring(0, markedStr.Length - 1);
        // encodedStr is passed both by reference and as originalStr, so ExpandReferences reads the
        // marked text while replacing inside it.
        return ExpandReferences(ref encodedStr, encodedStr, functionNames, operandNames, isRelative);
    }

    /// <summary>
    /// Trial-evaluates the whole entry; text the evaluator cannot read is refused as malformed, as
    /// CheckBrackets refuses a bracket group.
    /// </summary>
    private int CheckExpression(string str)
    {
        try
        {
            // The result is discarded. Only whether Compute or the conversion throws decides the
            // outcome.
            Convert.ToDouble(new DataTable().Compute(str, ""));
        }
        catch (System.SystemException)
        {
            return ConstantProvider.GetInt(0);
        }
        return ConstantProvider.GetInt(5);
    }

    /// <summary>
    /// The answer depends on columnIndexSource. When its selected index equals GetInt(3), the eight
    /// listed columns give GetInt(0)!=0. Every other column, and every column under any other
    /// selection, gives GetInt(5)!=0.
    /// </summary>
    internal bool IsUnitColumn(int column)
    {
        if (ConstantProvider.GetInt(3) == columnIndexSource.SelectedIndex)
        {
            if (column == FormulaColumn2.Index
                || column == hiddenSizeReductionEndColumn.Index
                || column == hiddenAlphaReductionStartColumn.Index
                || column == hiddenSizeReductionStartColumn.Index
                || column == visibleAlphaReductionStartColumn.Index
                || column == visibleAlphaReductionEndColumn.Index
                || column == NameColumn2.Index
                || column == hiddenAlphaReductionEndColumn.Index)
            {
                return ConstantProvider.GetInt(0) != 0;
            }
        }
        return ConstantProvider.GetInt(5) != 0;
    }

    /// <summary>
    /// Runs after a cell edit. Each failure path writes editText back into the edited cell before
    /// reporting a status. intMode rounds the stored results away from zero.
    /// </summary>
    private void ApplyCellValue(object sender, DataGridViewCellEventArgs e, bool intMode)
    {
        GridView grid = (GridView)sender;
        int result = ConstantProvider.GetInt(5);
        object value = grid[e.ColumnIndex, e.RowIndex].Value;

        if (value == null)
        {
            // A cleared cell is not accepted. The previous text comes back with code GetInt(0).
            grid[e.ColumnIndex, e.RowIndex].Value = editText;
            result = ConstantProvider.GetInt(0);
            UpdateStatusText(result);
            return;
        }

        string cellData = value.ToString();
        // Input containing characters outside the allowed pattern is passed through
        // ReplaceMappedText before trimming and the length check.
        if (new Regex(EncodedStringTable.GetString(6408)).Match(cellData).Length != cellData.Length)
        {
            cellData = ReplaceMappedText(cellData);
        }
        cellData = cellData.Trim();

        // Text longer than BorderWidth after trimming is refused with code GetInt(7).
        if (cellData.Length > BorderWidth)
        {
            grid[e.ColumnIndex, e.RowIndex].Value = editText;
            result = ConstantProvider.GetInt(7);
            UpdateStatusText(result);
            return;
        }

        bool isRelative = ConstantProvider.GetInt(5) != 0;
        char operatorChar = (char)ConstantProvider.GetInt(163);
        // A leading GetInt(171) character on a long enough entry switches to relative mode. The
        // text after it must start with one of the four operators, and that operator is kept in
        // operatorChar.
        if (cellData.Length > ConstantProvider.GetInt(7) && cellData[ConstantProvider.GetInt(5)] == ConstantProvider.GetInt(171))
        {
            isRelative = ConstantProvider.GetInt(0) != 0;
            cellData = cellData.Substring(ConstantProvider.GetInt(0));
            cellData = cellData.Trim();
            if (cellData.Length > ConstantProvider.GetInt(0)
                && (cellData[ConstantProvider.GetInt(5)] == ConstantProvider.GetInt(163)
                || cellData[ConstantProvider.GetInt(5)] == ConstantProvider.GetInt(164)
                || cellData[ConstantProvider.GetInt(5)] == ConstantProvider.GetInt(165)
                || cellData[ConstantProvider.GetInt(5)] == ConstantProvider.GetInt(166)))
            {
                operatorChar = cellData[ConstantProvider.GetInt(5)];
            }
            else
            {
                grid[e.ColumnIndex, e.RowIndex].Value = editText;
                result = ConstantProvider.GetInt(0);
                UpdateStatusText(result);
                return;
            }
        }

        // Unit columns (IsUnitColumn) first get their references expanded. The bracket check runs
        // only if that expansion reported success.
        if (IsUnitColumn(e.ColumnIndex))
        {
            // MarkReferences rewrites cellData by reference, so the bracket and expression checks
            // below see the expanded text.
            result = MarkReferences(ref cellData, isRelative);
        }
        if (result == 0)
        {
            result = CheckBrackets(cellData, ConstantProvider.GetInt(5) != 0);
        }
        if (result != 0)
        {
            grid[e.ColumnIndex, e.RowIndex].Value = editText;
            UpdateStatusText(result);
            return;
        }

        // In relative mode the text starts with an operator, so it cannot be evaluated alone. The
        // GetString(6418) text is put in front only for the trial.
        if (isRelative)
        {
            result = CheckExpression(string.Concat(EncodedStringTable.GetString(6418), cellData));
        }
        else
        {
            result = CheckExpression(cellData);
        }

        if (result != 0)
        {
            grid[e.ColumnIndex, e.RowIndex].Value = editText;
            UpdateStatusText(result);
            return;
        }

        string expression = cellData;
        IEnumerator enumerator;
        IDisposable disposable;
        // convertedValue holds each row's converted value before formatting.
        float convertedValue;

        if (isRelative)
        {
            // The edited cell gets editText back first. If it is among the selected rows, the loop
            // below then overwrites it like any other row.
            grid[e.ColumnIndex, e.RowIndex].Value = editText;
            enumerator = grid.SelectedRows.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)((DataGridViewRow)enumerator.Current).Cells[e.ColumnIndex];
                    if (cell.ReadOnly)
                    {
                        continue;
                    }

                    string rowText = cell.Value.ToString();
                    if (IsUnitColumn(e.ColumnIndex))
                    {
                        // For unit columns the row's displayed text is turned into a number by the
                        // converter before it is combined with the entry.
                        convertedValue = sheet.UnitConverter.ParseValue(rowText);
                        rowText = convertedValue.ToString() ?? "";
                    }

                    // In relative mode each of the four operators builds the row's own expression:
                    // the row's value, with a suffix when it lacks a certain substring, then the
                    // operator text.
                    if (((operatorChar == ConstantProvider.GetInt(163) || operatorChar == ConstantProvider.GetInt(164) || operatorChar == ConstantProvider.GetInt(165)
                        ? ConstantProvider.GetInt(0)
                        : operatorChar == ConstantProvider.GetInt(166) ? 1 : 0) & (isRelative ? 1 : 0)) != 0)
                    {
                        if (rowText.IndexOf(EncodedStringTable.GetString(6416)) < ConstantProvider.GetInt(5))
                        {
                            rowText = string.Concat(rowText, EncodedStringTable.GetString(6430));
                        }
                        expression = string.Concat(rowText, cellData);
                    }
                    // The GetString(6427) text is appended to whatever expression holds, so it is
                    // present in every evaluated row expression.
                    expression = string.Concat(expression, EncodedStringTable.GetString(6427));

                    try
                    {
                        double rowResult = Convert.ToDouble(new DataTable().Compute(expression, ""));
                        if (double.IsNaN(rowResult))
                        {
                            result = ConstantProvider.GetInt(3);
                            UpdateStatusText(result);
                        }
                        else if (double.IsInfinity(rowResult))
                        {
                            result = ConstantProvider.GetInt(3);
                            UpdateStatusText(result);
                        }
                        else
                        {
                            // Results are capped at GetDouble(7) from above only; there is no
                            // lower cap.
                            if (rowResult > ConstantProvider.GetDouble(7))
                            {
                                rowResult = ConstantProvider.GetDouble(7);
                            }

                            if (IsUnitColumn(e.ColumnIndex))
                            {
                                // For unit columns the raw double is stored only for a moment. The
                                // block below reformats it through FormatValue.
                                cell.Value = rowResult;
                            }
                            else if (intMode)
                            {
                                // MidpointRounding.AwayFromZero turns 2.5 into 3 and -2.5 into -3,
                                // where the default banker's rounding would give 2 and -2.
                                cell.Value = Math.Round(rowResult, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                cell.Value = FormatDouble(rowResult);
                            }
                        }

                        if (IsUnitColumn(e.ColumnIndex))
                        {
                            cell.Value = sheet.UnitConverter.FormatValue((float)Convert.ToDouble(cell.Value));
                        }
                    }
                    catch
                    {
                        result = ConstantProvider.GetInt(3);
                        UpdateStatusText(result);
                    }
                }
            }
            finally
            {
                // Disposes the enumerator the way a foreach loop would.
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return;
        }

        grid[e.ColumnIndex, e.RowIndex].Value = editText;
        expression = string.Concat(expression, EncodedStringTable.GetString(6427));
        // Without a relative prefix, the expression is evaluated once. The same value then goes to
        // every selected row.
        double newValue = ConstantProvider.GetDouble(0);
        try
        {
            double evaluated = Convert.ToDouble(new DataTable().Compute(expression, ""));
            if (double.IsNaN(evaluated))
            {
                result = ConstantProvider.GetInt(3);
                UpdateStatusText(result);
            }
            else if (double.IsInfinity(evaluated))
            {
                result = ConstantProvider.GetInt(3);
                UpdateStatusText(result);
            }
            else
            {
                if (evaluated > ConstantProvider.GetDouble(7))
                {
                    evaluated = ConstantProvider.GetDouble(7);
                }
                result = ConstantProvider.GetInt(5);
                newValue = evaluated;
            }
        }
        catch
        {
            result = ConstantProvider.GetInt(3);
            UpdateStatusText(result);
        }

        // The single result is written only when result is zero. Otherwise every row is left as it
        // was, and the status is reported below.
        if (result == 0)
        {
            enumerator = grid.SelectedRows.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)((DataGridViewRow)enumerator.Current).Cells[e.ColumnIndex];
                    if (cell.ReadOnly)
                    {
                        continue;
                    }

                    string valueText = newValue.ToString() ?? "";
                    double rowValue = newValue;
                    // In this branch intMode is checked before the unit column, so an integer-mode
                    // unit column gets the rounded number without FormatValue. The relative branch
                    // checks the unit column first.
                    if (intMode)
                    {
                        cell.Value = Math.Round(rowValue, MidpointRounding.AwayFromZero);
                    }
                    else if (IsUnitColumn(e.ColumnIndex))
                    {
                        // The value goes through ToString and double.Parse under the same current
                        // culture, so it comes back as the same number before FormatValue formats
                        // it.
                        cell.Value = sheet.UnitConverter.FormatValue((float)double.Parse(valueText));
                    }
                    else
                    {
                        cell.Value = FormatDouble(rowValue);
                    }
                }
            }
            finally
            {
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return;
        }

        grid[e.ColumnIndex, e.RowIndex].Value = editText;
        UpdateStatusText(result);
    }

    /// <summary>
    /// Copies the clicked cell's value into the same column of every selected row and then redraws
    /// the grid.
    /// </summary>
    private void ToggleCheckBoxes(object sender, DataGridViewCellEventArgs e)
    {
        GridView grid = (GridView)sender;
        object value = grid[e.ColumnIndex, e.RowIndex].Value;
        IEnumerator enumerator = grid.SelectedRows.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                DataGridViewCell cell = ((DataGridViewRow)enumerator.Current).Cells[e.ColumnIndex];
                // The exact runtime type is compared, so cells of a class derived from
                // DataGridViewCheckBoxCell are skipped.
                if ((cell.GetType() == TypeHandleProvider.GetTypeFromHandle(typeof(DataGridViewCheckBoxCell).TypeHandle)))
                {
                    ((DataGridViewCheckBoxCell)cell).Value = value;
                }
            }
        }
        finally
        {
            IDisposable disposable = enumerator as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
        ((GridView)sender).Refresh();
    }
#endregion

#endregion ##########################################################################
}
