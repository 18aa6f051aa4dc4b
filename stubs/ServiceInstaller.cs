// Stand-in, off Windows, for System.ServiceProcess.ServiceProcessInstaller and ServiceInstaller,
// which throw NotImplementedException under Mono, and for the Installer base class, whose Install
// under Mono installs no child installers and raises no events. Installer installs as the .NET
// base class does: BeforeInstall, each child installer, AfterInstall. There is no service
// control manager to register with, since the service named N is N.exe beside its controller
// (stubs/ServiceController.cs), so the two service installers only carry their properties.
extern alias MonoInstall;

using System.Collections;

namespace System.Configuration.Install
{
    public class Installer : MonoInstall::System.Configuration.Install.Installer
    {
        public override void Install(IDictionary stateSaver)
        {
            OnBeforeInstall(stateSaver);
            foreach (MonoInstall::System.Configuration.Install.Installer installer in Installers)
                installer.Install(stateSaver);
            OnAfterInstall(stateSaver);
        }
    }
}

namespace System.ServiceProcess
{
    public class ServiceProcessInstaller : System.Configuration.Install.Installer
    {
        public ServiceAccount Account { get; set; }
        public string Password { get; set; }
        public string Username { get; set; }
    }

    public class ServiceInstaller : System.Configuration.Install.Installer
    {
        public string Description { get; set; }
        public string DisplayName { get; set; }
        public string ServiceName { get; set; }
        public ServiceStartMode StartType { get; set; }
    }
}
