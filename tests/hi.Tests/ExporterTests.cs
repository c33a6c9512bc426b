/*
 * Exports one- and two-channel sessions to an xlsx file and reads the file back with the Open XML
 * SDK to check the header row, the time cell and the value cells. It also checks that a null
 * session writes no file. Each test gets its own temp file path, which Dispose deletes.
 */
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;

namespace hi.Tests
{
    public class ExporterTests : IDisposable
    {
        private readonly string m_file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");

        public void Dispose()
        {
            File.Delete(m_file);
        }

        /// <summary>
        /// The rows are collected into an array before the read-only document is closed.
        /// </summary>
        private static Row[] ReadRows(string file)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(file, false))
            {
                WorksheetPart sheet = document.WorkbookPart.WorksheetParts.First();
                return sheet.Worksheet.Descendants<Row>().ToArray();
            }
        }

        private static string[] Texts(Row row)
        {
            return row.Elements<Cell>().Select(c => c.InnerText).ToArray();
        }

        [Fact]
        public void TwoChannelSessionIsWrittenWithHeadingsAndValues()
        {
            DateTime start = new DateTime(2026, 12, 1, 8, 0, 0);
            TwoChannelTemperatureLoggingSession session = new TwoChannelTemperatureLoggingSession("s", "°");
            session.Temperatures.Add(new TwoChannelTemperatureData(start, -5.5, 21.25));
            session.Temperatures.Add(new TwoChannelTemperatureData(start.AddMinutes(1), 3, 4));

            Assert.True(Exporter.Export(m_file, session));

            Row[] rows = ReadRows(m_file);
            Assert.Equal(3, rows.Length);
            Assert.Equal(new[] { "Time", "Temperature (channel 1)", "Temperature (channel 2)" }, Texts(rows[0]));
            string[] first = Texts(rows[1]);
            // The time cell holds an OLE Automation date number, parsed with the invariant culture
            // so the local decimal separator does not affect it.
            Assert.Equal(start, DateTime.FromOADate(double.Parse(first[0], System.Globalization.CultureInfo.InvariantCulture)));
            // Values are written with two decimals, so -5.5 becomes -5.50.
            Assert.Equal(new[] { "-5.50", "21.25" }, first.Skip(1));
        }

        [Fact]
        public void OneChannelSessionIsHeadedWithItsChannel()
        {
            OneChannelTemperatureLoggingSession session = new OneChannelTemperatureLoggingSession("s", "°", 2);
            session.Temperatures.Add(new OneChannelTemperatureData(DateTime.Now, 20));

            Assert.True(Exporter.Export(m_file, session));

            Row[] rows = ReadRows(m_file);
            Assert.Equal(new[] { "Time", "Temperature (channel 2)" }, Texts(rows[0]));
            // The time plus the one channel's value make two cells per data row.
            Assert.Equal(2, rows[1].Elements<Cell>().Count());
        }

        [Fact]
        public void NoSessionWritesNoFile()
        {
            // Export returns false for a null session and must not create the file.
            Assert.False(Exporter.Export(m_file, null));
            Assert.False(File.Exists(m_file));
        }
    }
}
