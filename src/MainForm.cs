/*
 * Drives one logger, the one held in DeviceManager.CurentDevice, through find, connect, new log,
 * read, export and disconnect. Most handlers end by calling UpdateButtons, which works out again
 * which buttons are enabled from the manager, the current device and whether a session has been
 * read. The password typed for Connect is kept and handed to LogSettingsForm, so the new session
 * carries it. The last session read is bound to the grid and is what Export writes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace hi
{
    /// <summary>
    /// Finds the logger, connects, reads, shows and exports its readings, and disconnects.
    /// Results and failures go to lblStatus.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set only by a read that returns a session. It stays null until then, which keeps Export
        /// disabled. Disconnect does not clear it.
        /// </summary>
        private LoggingSession m_session;
        /// <summary>
        /// Taken from numPassword at the last Connect click. numPassword's Maximum of 65535 is the
        /// top of the ushort range.
        /// </summary>
        private ushort m_password;

        public MainForm()
        {
            InitializeComponent();
            // With no current device yet, New log and Read data start disabled, and Export too,
            // since nothing has been read.
            UpdateButtons();
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            IList<Device> devices = DeviceManager.FindDevices();
            // Only the first device found is used. An empty list sets CurentDevice to null,
            // dropping any earlier choice.
            DeviceManager.CurentDevice = devices.Count > 0 ? devices[0] : null;

            if (DeviceManager.CurentDevice == null)
            {
                txtInfo.Clear();
                lblStatus.Text = "No logger found.";
            }
            else
            {
                txtInfo.Text = DescribeDevice(DeviceManager.CurentDevice.DeviceInformation);
                lblStatus.Text = "Found " + DeviceManager.CurentDevice.Name + ".";
            }
            UpdateButtons();
        }

        /// <summary>
        /// Builds the text for the multiline txtInfo, one field per line, joined with
        /// Environment.NewLine. Only HI141DeviceInformation adds its status lines. For example,
        /// with both channels in use the last line is "Channels in use: 1, 2", and with neither it
        /// ends after the colon.
        /// </summary>
        private static string DescribeDevice(DeviceInformation info)
        {
            List<string> lines = new List<string>();
            lines.Add("Name: " + info.name);
            lines.Add("Firmware: " + info.firmware);
            lines.Add("Serial: " + info.serial);
            lines.Add("Control number: " + info.controlNumber);

            HI141DeviceInformation hi141Info = info as HI141DeviceInformation;
            if (hi141Info != null)
            {
                List<string> channels = new List<string>();
                if (hi141Info.status.useChannel1)
                    channels.Add("1");
                if (hi141Info.status.useChannel2)
                    channels.Add("2");

                lines.Add("State: " + hi141Info.status.state);
                lines.Add("Unit: " + GUIUtils.GetEnumDescription(hi141Info.status.unit));
                lines.Add("Channels in use: " + string.Join(", ", channels));
            }

            return string.Join(Environment.NewLine, lines);
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            ConnectResult result;
            HI141ConnectOptions options = new HI141ConnectOptions();
            m_password = (ushort)numPassword.Value;
            options.password = m_password;

            // Whatever the outcome, the result's text is shown. The buttons then follow the
            // device's Connected flag.
            DeviceManager.CurentDevice.Connect(options, out result);
            lblStatus.Text = result.ToString();
            UpdateButtons();
        }

        /// <summary>
        /// Programs a new logging session; after a save the logger has ended its session.
        /// </summary>
        private void btnNewLog_Click(object sender, EventArgs e)
        {
            using (LogSettingsForm form = new LogSettingsForm(DeviceManager.CurentDevice, m_password))
            {
                // The dialog is modal, so UpdateButtons below runs only after it closes, and the
                // using block disposes the form then.
                form.ShowDialog(this);
            }
            UpdateButtons();
        }

        private void btnReadData_Click(object sender, EventArgs e)
        {
            LoggingSession session = DeviceManager.CurentDevice.ReadData();
            // On a failed read, m_session and the grid keep the previous session.
            if (session == null)
            {
                lblStatus.Text = "Failed to read data.";
            }
            else
            {
                m_session = session;
                // The grid accepts an IListSource and shows the list from GetList(), the same list
                // whose Count is reported.
                gridData.DataSource = session;
                lblStatus.Text = session.GetList().Count + " readings read.";
            }
            UpdateButtons();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel workbook (*.xlsx)|*.xlsx";
                dialog.DefaultExt = "xlsx";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Export(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Writes the session last read to the file the user chose.
        /// </summary>
        internal void Export(string fileName)
        {
            // The Export button is enabled only once m_session has been set.
            if (Exporter.Export(fileName, m_session))
            {
                lblStatus.Text = "Exported to " + fileName + ".";
            }
            else
            {
                lblStatus.Text = "Export failed.";
            }
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            Disconnect();
            lblStatus.Text = "Disconnected.";
            UpdateButtons();
        }

        /// <summary>
        /// Ends the logger's session and closes the port, when asked and when the window closes.
        /// </summary>
        private void Disconnect()
        {
            DeviceManager.DisconnectAllDevices();
            // With no current device, UpdateButtons disables New log and Read data until another
            // Find.
            DeviceManager.CurentDevice = null;
            txtInfo.Clear();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Disconnect();
        }

        private void UpdateButtons()
        {
            // The null check comes first, so with no current device this is false without touching
            // Connected.
            bool deviceConnected = DeviceManager.CurentDevice != null && DeviceManager.CurentDevice.Connected;

            // These two follow the manager-wide DeviceManager.IsConnected rather than the current
            // device.
            btnConnect.Enabled = DeviceManager.IsConnected;
            btnDisconnect.Enabled = DeviceManager.IsConnected;
            btnNewLog.Enabled = deviceConnected;
            btnReadData.Enabled = deviceConnected;
            btnExport.Enabled = m_session != null;
        }
    }
}
