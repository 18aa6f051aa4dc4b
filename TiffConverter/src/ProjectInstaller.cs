/*
 * Registers the service to install under LocalSystem with automatic start, and starts it as soon
 * as installation finishes.
 */
using System.Configuration.Install;
using System.ServiceProcess;
using System.ComponentModel;

namespace TiffConverter
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        private void serviceInstaller1_AfterInstall(object sender, InstallEventArgs e)
        {
            // The controller finds the service by its installed name; without this start, the
            // service would first run at the next boot or manual start.
            using (System.ServiceProcess.ServiceController sc = new System.ServiceProcess.ServiceController(this.serviceInstaller1.ServiceName))
            {
                sc.Start();
            }
        }

    }
}
