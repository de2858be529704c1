using System;
using System.Windows.Forms;

namespace C4D_App
{
    /// <summary>
    /// Shown while the detector zeroes. Form1 closes it when the detector reports its new offset
    /// or an error.
    /// </summary>
    public partial class Zeroing : Form
    {
        const int WM_CLOSE = 0x0010;
        bool CloseWhenEnabled = false;

        public Zeroing()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Mono drops a close sent to a window that a modal one has disabled, as the detector's
        /// error box does while it is open. Such a close is held until the window is enabled again.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_CLOSE && !Enabled)
            {
                CloseWhenEnabled = true;
                return;
            }
            base.WndProc(ref m);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (Enabled && CloseWhenEnabled)
            {
                Close();
            }
        }
    }
}
