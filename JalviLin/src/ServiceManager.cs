/*
 * Wraps System.ServiceProcess calls on the single service named by SERVICE_NAME. Each method opens
 * and disposes its own ServiceController and swallows every exception, so callers get no error
 * when the service is missing or access is denied. Start and Stop act only from the matching
 * settled state and return without waiting for the change.
 */
using System.ServiceProcess;

namespace JalviLin
{
    class ServiceManager
    {
        private static string SERVICE_NAME = "TiffConverter";

        public static void Start()
        {
            try
            {
                using (ServiceController sc = new ServiceController(SERVICE_NAME))
                {
                    // Any other state, such as a pending or paused one, leaves the service
                    // untouched.
                    if (sc.Status == ServiceControllerStatus.Stopped)
                    {
                        sc.Start();
                    }
                }
            }
            catch 
            { 
            }
        }

        public static void Stop()
        {
            try
            {
                using (ServiceController sc = new ServiceController(SERVICE_NAME))
                {
                    if (sc.Status == ServiceControllerStatus.Running)
                    {
                        sc.Stop();
                    }
                }
            }
            catch
            {
            }
        }

        public static void Restart(int timeoutSec)
        {
            try
            {
                using (ServiceController sc = new ServiceController(SERVICE_NAME))
                {
                    if (sc.Status == ServiceControllerStatus.Running)
                    {
                        sc.Stop();
                    }


                    // The loop always runs timeoutSec one-second rounds, even after the service
                    // has been started again, so Restart(5) blocks about 5 seconds. With zero or a
                    // negative timeoutSec the loop is skipped, and a service stopped above stays
                    // stopped.
                    int i = timeoutSec;
                    while (i-- > 0)
                    {
                        System.Threading.Thread.Sleep(1000);
                        // Status holds the value from the last query until Refresh is called;
                        // without this call the loop would never see Stopped.
                        sc.Refresh();

                        if (sc.Status == ServiceControllerStatus.Stopped)
                        {
                            // start again
                            sc.Start();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public static bool IsRunning()
        {
            try
            {
                using (ServiceController sc = new ServiceController(SERVICE_NAME))
                {
                    // Pending states count as not running.
                    return sc.Status == ServiceControllerStatus.Running;
                }
            }
            catch
            { 
            }

            // Reached only when creating the controller or reading its status threw.
            return false;
        }
    }
}
