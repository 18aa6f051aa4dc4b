// Stand-in for System.ServiceProcess.ServiceController off Windows, where Mono's throws
// NotImplementedException and there is no service control manager. It controls a service the
// way mono-service runs one: the service named N is N.exe in the folder of this assembly, and it
// runs while mono-service's default lock file, /tmp/N.exe.lock, names a live process.
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace System.ServiceProcess
{
    public class ServiceController : Component
    {
        string m_exePath;
        string m_lockPath;

        public ServiceController(string name)
        {
            m_exePath = Path.Combine(Path.GetDirectoryName(typeof(ServiceController).Assembly.Location), name + ".exe");
            m_lockPath = Path.Combine("/tmp", name + ".exe.lock");
        }

        /// <summary>
        /// Read afresh on every call, so Refresh has nothing to do.
        /// </summary>
        public ServiceControllerStatus Status
        {
            get { return Pid() != 0 ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped; }
        }

        public void Refresh()
        {
        }

        /// <summary>
        /// Launches mono-service as the README starts the service; like the real call, it does not
        /// wait for the service to run.
        /// </summary>
        public void Start()
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono-service", "\"" + m_exePath + "\"");
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process.Start(psi).WaitForExit();
        }

        /// <summary>
        /// Sends SIGTERM, on which mono-service calls OnStop.
        /// </summary>
        public void Stop()
        {
            int pid = Pid();
            if (pid == 0)
                throw new InvalidOperationException("The service is not running.");
            Process.Start("kill", pid.ToString()).WaitForExit();
        }

        /// <summary>
        /// The process that the lock file names, or 0 when there is none or it has ended.
        /// </summary>
        int Pid()
        {
            try
            {
                int pid = int.Parse(File.ReadAllText(m_lockPath).Trim());
                return Process.GetProcessById(pid).HasExited ? 0 : pid;
            }
            catch
            {
                return 0;
            }
        }
    }
}
