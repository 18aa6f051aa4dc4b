/*
 * Runs a hidden, borderless form whose only visible part is a tray icon with a context menu for
 * controlling the service wrapped by ServiceManager. The Start item is enabled only when the
 * service is not running, and the Stop item only when it is. These states are refreshed on load,
 * after each service action and on every tick of the designer's 5000 ms timer. Quit closes this
 * form, which ends the message loop started in Program.
 */
using System;
using System.Windows.Forms;

namespace JalviLin
{
    public partial class FormTray : Form
    {
        public FormTray()
        {
            InitializeComponent();
        }

        private void FormTray_Load(object sender, EventArgs e)
        {
            // On top of the designer's minimized, taskbar-less settings, this keeps the zero-size
            // form off screen, so only the tray icon shows.
            this.Visible = false;

            RefreshServiceStatus();
        }

        private void FormTray_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The hidden form is not disposed on Close, so the tray icon is removed here.
            notifyIcon1.Dispose();
        }

        private void RefreshServiceStatus()
        {
            // A service that is missing or cannot be queried reads as not running, so Start stays
            // enabled and Stop disabled.
            bool isRunning = ServiceManager.IsRunning();
            ServiceStartSToolStripMenuItem.Enabled = !isRunning;
            ServiceStopTToolStripMenuItem.Enabled = isRunning;
        }

        private void AboutIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAbout formAbout = new FormAbout();
            formAbout.ShowDialog(this);
            formAbout.Dispose();
        }

        private void ConfigCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormMain formMain = new FormMain();
            if (formMain.ShowDialog(this) == DialogResult.OK)
            {
                if (MessageBox.Show("수정사항이 있습니다. 서비스를 재시작 하시겠습니까?(예:재시작, 아니요:아니요)",
                    "확인",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Restart blocks this UI thread for about 5 seconds while it polls the service
                    // once per second, so the menu does not respond during that time.
                    ServiceManager.Restart(5);
                }

                // Runs whenever the dialog returned OK, whether or not the user chose to restart.
                RefreshServiceStatus();
            }

            // A form shown with ShowDialog is not disposed when it closes.
            formMain.Dispose();
        }

        private void QuitQToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ServiceStartSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ServiceManager.Start();
            // Start returns without waiting, so the service may still be start-pending here and
            // read as not running; the items then settle on a later timer tick.
            RefreshServiceStatus();
        }

        private void ServiceStopTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ServiceManager.Stop();
            RefreshServiceStatus();
        }

        private void timerRefreshServiceStatus_Tick(object sender, EventArgs e)
        {
            RefreshServiceStatus();
        }
    }
}
