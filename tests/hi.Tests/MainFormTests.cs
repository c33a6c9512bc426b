/*
 * Walks the main window through a whole session with an attached logger: find, connect with the
 * password, read into the grid, export to a temp xlsx file and disconnect. It checks which buttons
 * are enabled at each step.
 */
using System;
using System.IO;
using Xunit;

namespace hi.Tests
{
    public class MainFormTests : LoggerTest
    {
        [Fact]
        public void TheWindowFindsConnectsReadsExportsAndDisconnects()
        {
            Attach(TWO_CHANNELS);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");

            using (MainForm form = new MainForm())
            {
                form.Show();
                // Connect stays disabled until a device has been found.
                Assert.False(form.btnConnect.Enabled);

                form.btnFind.PerformClick();
                Assert.Contains("Serial: 123456", form.txtInfo.Text);

                form.numPassword.Value = PASSWORD;
                form.btnConnect.PerformClick();
                Assert.Equal("CONNECTED", form.lblStatus.Text);
                Assert.True(form.btnNewLog.Enabled);

                form.btnReadData.PerformClick();
                Assert.Equal(TWO_CHANNELS.Count, form.gridData.Rows.Count);
                // Row 1 holds the second reading, whose channel two value is -3.5.
                Assert.Equal(-3.5, form.gridData.Rows[1].Cells["TemperatureChannelTwo"].Value);

                try
                {
                    Assert.True(form.btnExport.Enabled);
                    // Export is called directly with a path, and the file is deleted in finally
                    // whether or not the asserts pass.
                    form.Export(file);
                    Assert.True(File.Exists(file));
                }
                finally
                {
                    File.Delete(file);
                }

                form.btnDisconnect.PerformClick();
                Assert.False(form.btnConnect.Enabled);
                Assert.False(form.btnReadData.Enabled || form.btnNewLog.Enabled);
                form.Close();
            }
        }
    }
}
