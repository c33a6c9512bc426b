/*
 * Shows the save prompt and a progress bar, both reachable as public fields.
 */
using System.Windows.Forms;

namespace hi
{
    public partial class LogSettingsFinished : UserControl
    {
        public LogSettingsFinished()
        {
            InitializeComponent();
        }
    }
}
