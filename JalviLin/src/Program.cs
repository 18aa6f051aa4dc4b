/*
 * Starts the tray form as the application's main form unless another process with the same name is
 * already running.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

namespace JalviLin
{
    static class Program
    {
        /// <summary>
        /// 해당 애플리케이션의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (AmIAlreadyLaunched() == true) return;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormTray());
        }

        static bool AmIAlreadyLaunched()
        {
            string currentName = Process.GetCurrentProcess().ProcessName;
            // The current process is included in the count, so 2 or more means another copy
            // exists; an unrelated program with the same process name also counts.
            return Process.GetProcesses().Count(p => p.ProcessName == currentName) > 1;
        }
    }
}
