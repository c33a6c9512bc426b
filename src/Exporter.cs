/*
 * Writes a temperature logging session to an .xlsx workbook with one sheet named Data, using the
 * Open XML SDK. Export builds the package and fills a stylesheet through InitStyleSheet. It then
 * registers number and cell formats, whose returned indices are passed to the header and data row
 * builders as StyleIndex values. Each row builder takes its row number from how many rows
 * SheetData already holds, so rows must be appended in order, header first. The finished document
 * is validated before closing, and a validation error or exception is reported in a message box
 * and turns the result into false.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Validation;
using System.Linq;
using System.Windows.Forms;

namespace hi
{
    /// <summary>
    /// Every member is static and each Export call builds its own document and stylesheet, so calls
    /// share nothing but the constant below.
    /// </summary>
    internal class Exporter
    {
        #region Constants

        /// <summary>
        /// Number format ids below 164 are reserved for built-in formats in SpreadsheetML, so
        /// custom formats are numbered from here; Export uses 164 for the date format and 165 for
        /// the decimal format.
        /// </summary>
        private static readonly UInt32Value FORMAT_BASE_INDEX = 164U;

        #endregion



        #region Methods

        /// <summary>
        /// Returns true only when the workbook was written and passed validation. On most false
        /// results the user has already seen a message box, but a session that is not a temperature
        /// session returns false without one.
        /// </summary>
        public static bool Export(string fileName, LoggingSession session)
        {
            bool twoChannels = false;
            SpreadsheetDocument spreadSheet = null;
            try
            {
                // A null session also fails this type test, so nothing below runs with a null
                // session.
                if (!(session is TemperatureLoggingSession))
                {
                    return false;
                }
                if (session is TwoChannelTemperatureLoggingSession)
                {
                    twoChannels = true;
                }
                // Create excel workbook:
                spreadSheet = SpreadsheetDocument.Create(fileName, SpreadsheetDocumentType.Workbook);
                WorkbookPart workbookpart = spreadSheet.AddWorkbookPart();
                workbookpart.Workbook = new Workbook();
                //Add a namespace declaration for the r prefix
                workbookpart.Workbook.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                // There must be at least one sheet to create a decent xlsx:
                WorksheetPart sheetPart = workbookpart.AddNewPart<WorksheetPart>();
                sheetPart.Worksheet = new Worksheet();

                // Add Sheets to the Workbook.
                Sheets sheets = spreadSheet.WorkbookPart.Workbook.AppendChild(new Sheets());

                // Append a new worksheet and associate it with the workbook.
                Sheet sheet = new Sheet() { Id = spreadSheet.WorkbookPart.GetIdOfPart(sheetPart), SheetId = 1, Name = "Data" };
                sheets.Append(sheet);

                // Create the stylesheet:
                WorkbookStylesPart stylesheetPart = workbookpart.AddNewPart<WorkbookStylesPart>();
                Stylesheet stylesheet = new Stylesheet();
                stylesheetPart.Stylesheet = stylesheet;
                // InitStyleSheet must run before the Create calls below, because they append to
                // the NumberingFormats and CellFormats collections it creates and use their Count,
                // which it starts at 0.
                InitStyleSheet(stylesheet);

                // Create styles:
                UInt32Value dateFormatId = CreateNumberFormat(stylesheet, "yyyy-mm-dd hh:mm:ss", FORMAT_BASE_INDEX);
                UInt32Value decimalFormatId = CreateNumberFormat(stylesheet, "0.0", FORMAT_BASE_INDEX + 1);
                // No default cell format is added before these, so CreateCellFormat hands out 0
                // for the date style, 1 for the temperature style and 2 for the heading style;
                // font 1 is the bold 12-point Calibri made in CreateFonts.
                UInt32Value dataDateStyle = CreateCellFormat(stylesheet, 0, null, dateFormatId, null);
                UInt32Value dataTempStyle = CreateCellFormat(stylesheet, 0, null, decimalFormatId, null);
                UInt32Value headingStyle = CreateCellFormat(stylesheet, 1, null, null, HorizontalAlignmentValues.Center);

                // Widths are in character units; the third column exists only for two-channel
                // sessions.
                Columns columns = new Columns();
                columns.Append(CreateColumnData(1, 1, 20));
                columns.Append(CreateColumnData(2, 2, 30));
                if (twoChannels)
                    columns.Append(CreateColumnData(3, 3, 30));
                // Columns is appended before SheetData because the worksheet schema requires cols
                // to precede sheetData.
                sheetPart.Worksheet.Append(columns);

                SheetData sheetData = new SheetData();
                sheetPart.Worksheet.Append(sheetData);
                // For a one-channel session the header shows that session's channel number; for
                // any other session type, two-channel ones included, column B is labelled channel
                // 1.
                CreateHeaderRow(sheetData, headingStyle, twoChannels, session is OneChannelTemperatureLoggingSession ? ((OneChannelTemperatureLoggingSession)session).Channel : 1U);

                if (session != null)
                {
                    // Items that are not TemperatureData produce no row; the next row still gets
                    // the next free number, since row numbers come from the current row count.
                    foreach (LoggingData loggingData in session.GetList())
                    {
                        CreateDataRow(sheetData, loggingData, dataDateStyle, dataTempStyle);
                    }
                }

                workbookpart.Workbook.Save();
                // Close the document.
                var validator = new OpenXmlValidator();
                // Validation runs on the saved but still open package, and errors is enumerated by
                // Count and First only after Close, after the document was checked.
                var errors = validator.Validate(spreadSheet);
                spreadSheet.Close();
                
                // Only the first validation error is shown, and the file has already been written
                // and closed at this point.
                if (errors.Count() > 0)
                {
                    var error = errors.First();
                    MessageBox.Show("Failed to save file: " + error.Description, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception during creation or writing ends up here and is shown as a failure,
                // after the document is closed. The method then returns false.
                if (spreadSheet != null)
                    spreadSheet.Dispose();
                MessageBox.Show("Failed to save file: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Builds row 1 with bold centered headings as inline strings; in two-channel mode the
        /// channel argument is ignored and columns B and C read channel 1 and channel 2.
        /// </summary>
        private static void CreateHeaderRow(SheetData sheetData, UInt32Value headingStyleId, bool twoChannels, uint channel)
        {
            Row headerRow = new Row();
            Cell timeHeadingCell = CreateTextCell("A", "Time", 1);
            Cell temperatureHeadingCell = CreateTextCell("B", @"Temperature (channel " + (twoChannels ? 1U : channel) + @")", 1);
            timeHeadingCell.StyleIndex = headingStyleId;
            temperatureHeadingCell.StyleIndex = headingStyleId;
            headerRow.Append(timeHeadingCell);
            headerRow.Append(temperatureHeadingCell);
            if (twoChannels)
            {
                Cell channelTwoHeadingCell = CreateTextCell("C", @"Temperature (channel 2)", 1);
                channelTwoHeadingCell.StyleIndex = headingStyleId;
                headerRow.Append(channelTwoHeadingCell);
            }
            sheetData.Append(headerRow);
        }

        /// <summary>
        /// Passes TemperatureData on to the overload below and writes nothing for any other kind of
        /// logging data.
        /// </summary>
        private static void CreateDataRow(SheetData sheetData, LoggingData data, UInt32Value dateStyleId, UInt32Value valueStyleId)
        {
            if (data is TemperatureData)
            {
                CreateDataRow(sheetData, (TemperatureData)data, dateStyleId, valueStyleId);
            }
        }
        private static void CreateDataRow(SheetData sheetData, TemperatureData temp, UInt32Value dateStyleId, UInt32Value tempStyleId)
        {
            Row dataRow = new Row();
            Cell timeCell = new Cell();
            Cell channelOneCell = new Cell();
            Cell channelTwoCell = new Cell();
            // The row number is one past the rows already present: with only the header in place
            // the first data row is 2, giving references A2, B2 and C2.
            int rowIndex = sheetData.ChildElements.Count + 1;

            // Excel stores date-times as OLE Automation serial numbers, whole days plus the time
            // of day as a fraction, so 06:00 on the day with serial 45000 becomes 45000.25. The
            // invariant culture keeps the decimal separator a dot, and the date style shows the
            // value as yyyy-mm-dd hh:mm:ss.
            timeCell.CellValue = new CellValue(temp.Timestamp.ToOADate().ToString("0.0000000000000000000", System.Globalization.CultureInfo.InvariantCulture));
            timeCell.DataType = new EnumValue<CellValues>(CellValues.Number);
            timeCell.CellReference = "A" + rowIndex;
            timeCell.StyleIndex = dateStyleId;
            dataRow.AppendChild(timeCell);

            // Column B is filled only for OneChannelTemperatureData and column C only for
            // TwoChannelTemperatureData; the two tests are independent, so a value matching both
            // gets both cells and one matching neither leaves only the time cell.
            if (temp is OneChannelTemperatureData)
            {
                // The value is stored with two decimals but the cell style shows one, so 21.37 is
                // stored as 21.37 and shown as 21.4.
                channelOneCell.CellValue = new CellValue(((OneChannelTemperatureData)temp).TemperatureChannelOne.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
                channelOneCell.DataType = new EnumValue<CellValues>(CellValues.Number);
                channelOneCell.CellReference = "B" + rowIndex;
                channelOneCell.StyleIndex = tempStyleId;
                dataRow.AppendChild(channelOneCell);
            }

            if (temp is TwoChannelTemperatureData)
            {
                channelTwoCell.CellValue = new CellValue(((TwoChannelTemperatureData)temp).TemperatureChannelTwo.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
                channelTwoCell.DataType = new EnumValue<CellValues>(CellValues.Number);
                channelTwoCell.CellReference = "C" + rowIndex;
                channelTwoCell.StyleIndex = tempStyleId;
                dataRow.AppendChild(channelTwoCell);
            }
            sheetData.AppendChild(dataRow);
        }

        /// <summary>
        /// Uses an inline string, so no shared string table part is needed; header is the column
        /// letter and index the row, so B and 1 give B1.
        /// </summary>
        private static Cell CreateTextCell(string header, string text, int index)
        {
            Cell cell = new Cell();
            cell.DataType = CellValues.InlineString;
            cell.CellReference = header + index;

            InlineString inlineString = new InlineString();
            Text t = new Text();
            t.Text = text;

            inlineString.AppendChild(t);
            cell.AppendChild(inlineString);
            return cell;
        }

        /// <summary>
        /// Min and Max are 1-based inclusive column numbers, so 2 and 2 target column B only;
        /// CustomWidth marks the width as explicitly set.
        /// </summary>
        private static Column CreateColumnData(UInt32 StartColumnIndex, UInt32 EndColumnIndex, double ColumnWidth)
        {
            Column column;
            column = new Column();
            column.Min = StartColumnIndex;
            column.Max = EndColumnIndex;
            column.Width = ColumnWidth;
            column.CustomWidth = true;
            return column;
        }

        /// <summary>
        /// A null argument leaves that attribute off the format. The returned index is Count before
        /// the increment, which equals the new element's position only while Count matches the
        /// number of children, so every addition to CellFormats has to go through this method.
        /// </summary>
        private static UInt32Value CreateCellFormat(Stylesheet stylesheet, UInt32Value fontIndex,
                                                             UInt32Value fillIndex, UInt32Value numberFormatId,
                                                             HorizontalAlignmentValues? alignment)
        {
            CellFormat cellFormat = new CellFormat();
            if (fontIndex != null)
                cellFormat.FontId = fontIndex;
            if (fillIndex != null)
                cellFormat.FillId = fillIndex;
            if (numberFormatId != null)
            {
                cellFormat.NumberFormatId = numberFormatId;
                // ApplyNumberFormat tells the reader to use this number format rather than the one
                // inherited from the cell style format.
                cellFormat.ApplyNumberFormat = BooleanValue.FromBoolean(true);
            }
            if (alignment != null)
            {
                cellFormat.Alignment = new Alignment();
                cellFormat.Alignment.Horizontal = alignment.Value;
            }
            stylesheet.CellFormats.Append(cellFormat);
            UInt32Value result = stylesheet.CellFormats.Count;
            stylesheet.CellFormats.Count++;
            return result;
        }

        /// <summary>
        /// Uses the same index scheme as CreateCellFormat: after CreateFonts has added two fonts,
        /// the first call would return 2.
        /// </summary>
        private static UInt32Value CreateFont(Stylesheet stylesheet, string fontName, double? fontSize, bool isBold,
                                System.Drawing.Color foreColor)
        {
            Font font = new Font();
            if (!string.IsNullOrEmpty(fontName))
            {
                FontName name = new FontName() { Val = fontName };
                font.Append(name);
            }

            if (fontSize != null)
            {
                FontSize size = new FontSize() { Val = (double)fontSize };
                font.Append(size);
            }

            if (isBold)
            {
                Bold bold = new Bold();
                font.Append(bold);
            }

            Color color = new Color();
            // Rebuilding the color with FromArgb makes it a non-named color, so ToHtml yields a #
            // followed by hex digits rather than a name such as Red; the # is then removed.
            color.Rgb = new HexBinaryValue()
            {
                Value =
                     System.Drawing.ColorTranslator.ToHtml(
                     System.Drawing.Color.FromArgb(foreColor.A,
                     foreColor.R,
                     foreColor.G,
                     foreColor.B)).Replace("#", "")
            };
            font.Append(color);

            stylesheet.Fonts.Append(font);
            UInt32Value result = stylesheet.Fonts.Count;
            stylesheet.Fonts.Count++;
            return result;

        }

        /// <summary>
        /// Adds a solid fill after the two default fills, so the first call returns 2; the color
        /// string is built the same way as in CreateFont.
        /// </summary>
        private static UInt32Value CreateFill(Stylesheet stylesheet, System.Drawing.Color fillColor)
        {
            Fill fill = new Fill(
                new PatternFill(
                    new ForegroundColor
                    {
                        Rgb = new HexBinaryValue()
                        {
                            Value =
                            System.Drawing.ColorTranslator.ToHtml(
                            System.Drawing.Color.FromArgb(fillColor.A,
                                        fillColor.R,
                                        fillColor.G,
                                        fillColor.B)).Replace("#", "")
                        }
                    })
                { PatternType = PatternValues.Solid });

            stylesheet.Fills.Append(fill);
            UInt32Value result = stylesheet.Fills.Count;
            stylesheet.Fills.Count++;
            return result;
        }

        // fields has to start with index 164:
        private static UInt32Value CreateNumberFormat(Stylesheet stylesheet, string format, UInt32Value index)
        {
            // The caller supplies the id and gets it back unchanged, so ids must not collide;
            // Export keeps them apart by using FORMAT_BASE_INDEX and FORMAT_BASE_INDEX + 1.
            NumberingFormat nf = new NumberingFormat() { NumberFormatId = UInt32Value.FromUInt32(index), FormatCode = StringValue.FromString(format) };
            stylesheet.NumberingFormats.Append(nf);
            stylesheet.NumberingFormats.Count++;
            return index;
        }

        private static void CreateCellStyles(Stylesheet stylesheet)
        {
            CellStyles cellStyles = new CellStyles();
            // FormatId 0 points at the single entry made by CreateCellStyleFormats.
            CellStyle cellStyle = new CellStyle()
            {
                Name = StringValue.FromString("Normal"),
                FormatId = 0,
                BuiltinId = 0
            };
            cellStyles.Append(cellStyle);
            cellStyles.Count = UInt32Value.FromUInt32((uint)cellStyles.ChildElements.Count);
            stylesheet.Append(cellStyles);
        }

        private static void CreateDifferentialFormats(Stylesheet stylesheet)
        {
            DifferentialFormats differentialFormats1 = new DifferentialFormats() { Count = 0U };
            stylesheet.Append(differentialFormats1);
        }
        private static void CreateTableStyles(Stylesheet stylesheet)
        {
            // Names the table and pivot styles offered as defaults; no table styles are defined
            // here, so Count is 0.
            TableStyles tableStyles1 = new TableStyles() { Count = 0U, DefaultTableStyle = StringValue.FromString("TableStyleMedium9"), DefaultPivotStyle = StringValue.FromString("PivotStyleLight16") };
            stylesheet.Append(tableStyles1);
        }
        private static void CreateCellStyleFormats(Stylesheet stylesheet)
        {
            // Entry 0 of CellStyleFormats refers to font 0, fill 0 and border 0, which the other
            // Create methods add.
            CellFormat cellFormat1 = new CellFormat() { NumberFormatId = 0U, FontId = 0U, FillId = 0U, BorderId = 0U };
            stylesheet.CellStyleFormats.Append(cellFormat1);
            stylesheet.CellStyleFormats.Count = UInt32Value.FromUInt32((uint)stylesheet.CellStyleFormats.ChildElements.Count);
        }
        private static void CreateFills(Stylesheet stylesheet)
        {
            Fills fills1 = stylesheet.Fills;

            // Fill 0 with pattern none and fill 1 with gray125 are the two fills Excel expects at
            // the start of the list, so custom fills begin at index 2.
            Fill fill1 = new Fill();
            PatternFill patternFill1 = new PatternFill() { PatternType = PatternValues.None };

            fill1.PatternFill = patternFill1;

            Fill fill2 = new Fill();
            PatternFill patternFill2 = new PatternFill() { PatternType = PatternValues.Gray125 };

            fill2.PatternFill = patternFill2;

            fills1.Append(fill1);
            fills1.Append(fill2);
            fills1.Count = UInt32Value.FromUInt32((uint)fills1.ChildElements.Count);
        }
        private static void CreateFonts(Stylesheet stylesheet)
        {
            Fonts fonts = stylesheet.Fonts;

            // Font 0 is the default font, 11-point Calibri; font 1, 12-point bold Calibri, is the
            // one the heading style uses.
            Font font1 = new Font();
            FontName fontName1 = new FontName() { Val = StringValue.FromString("Calibri") };
            FontSize fontSize1 = new FontSize() { Val = 11D };

            font1.FontName = fontName1;
            font1.FontSize = fontSize1;

            Font font2 = new Font();
            FontName fontName2 = new FontName() { Val = StringValue.FromString("Calibri") };
            FontSize fontSize2 = new FontSize() { Val = 12D };
            Bold bold = new Bold();

            font2.FontName = fontName2;
            font2.FontSize = fontSize2;
            font2.Bold = bold;

            fonts.Append(font1);
            fonts.Append(font2);
            fonts.Count = UInt32Value.FromUInt32((uint)fonts.ChildElements.Count);
        }
        private static void CreateBorders(Stylesheet stylesheet)
        {
            Borders borders1 = stylesheet.Borders;

            // One border with all sides present but empty, referenced as border 0.
            Border border1 = new Border() { LeftBorder = new LeftBorder(), RightBorder = new RightBorder(), TopBorder = new TopBorder(), BottomBorder = new BottomBorder(), DiagonalBorder = new DiagonalBorder() };

            borders1.Append(border1);

            borders1.Count = UInt32Value.FromUInt32((uint)borders1.ChildElements.Count);
        }

        /// <summary>
        /// Each Count starts at 0 so the Create helpers can use it as the next index. The
        /// collections assigned through typed properties are placed in schema order by the SDK.
        /// CellStyles, DifferentialFormats and TableStyles are appended to the end instead, so
        /// their three calls must stay in this order.
        /// </summary>
        private static void InitStyleSheet(Stylesheet stylesheet)
        {
            stylesheet.Fills = new Fills();
            stylesheet.Fills.Count = 0U;

            stylesheet.Borders = new Borders();
            stylesheet.Borders.Count = 0U;

            stylesheet.Fonts = new Fonts();
            stylesheet.Fonts.Count = 0U;

            stylesheet.CellStyleFormats = new CellStyleFormats();
            stylesheet.CellStyleFormats.Count = 0U;

            stylesheet.CellFormats = new CellFormats();
            stylesheet.CellFormats.Count = 0U;

            stylesheet.NumberingFormats = new NumberingFormats();
            stylesheet.NumberingFormats.Count = 0U;

            CreateFonts(stylesheet);
            CreateFills(stylesheet);
            CreateBorders(stylesheet);
            CreateCellStyleFormats(stylesheet);
            CreateCellStyles(stylesheet);
            CreateDifferentialFormats(stylesheet);
            CreateTableStyles(stylesheet);
        }

        #endregion
    }
}
