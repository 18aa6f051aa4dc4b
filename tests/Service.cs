using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using NUnit.Framework;

namespace Tests
{
    /// <summary>
    /// A temporary copy of the output folder with its own config.ini and folders, where the built
    /// TiffConverter service runs under mono-service as its users start it.
    /// </summary>
    class Service
    {
        public const string LOCK_PATH = "/tmp/TiffConverter.exe.lock";

        public string Dir;
        public string New { get { return Dir + "/new"; } }
        public string Tiff { get { return Dir + "/tiff"; } }
        public string No { get { return Dir + "/no"; } }
        public string Config { get { return Dir + "/config.ini"; } }

        /// <summary>
        /// Copies the output folder and writes a config.ini polling every second into its own
        /// folders, followed by the given "KEY=value" lines.
        /// </summary>
        public Service(params string[] config)
        {
            string output = Path.GetDirectoryName(typeof(Service).Assembly.Location);
            Dir = Path.Combine(Path.GetTempPath(), "tiffconverter-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            foreach (string file in Directory.GetFiles(output))
                File.Copy(file, Path.Combine(Dir, Path.GetFileName(file)));
            Directory.CreateDirectory(New);

            File.WriteAllLines(Config, new[] { "[config]", "POLLING_TIME_SEC=1",
                "NEW_DIR_PATH=" + New, "TIFF_DIR_PATH=" + Tiff, "NO_IMAGE_DIR_PATH=" + No }.Concat(config));
        }

        public void Start()
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono-service", Dir + "/TiffConverter.exe");
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process.Start(psi).WaitForExit();
            WaitFor(IsRunning);
        }

        /// <summary>
        /// Sends SIGTERM to the service that mono-service's lock file names, if it is alive, and
        /// waits until it has ended cleanly, which removes the lock file.
        /// </summary>
        public static void Stop()
        {
            if (!Directory.Exists("/proc/" + Pid()))
                return;
            WaitFor(IsRunning);
            Process.Start("kill", Pid().ToString()).WaitForExit();
            WaitFor(() => !File.Exists(LOCK_PATH));
        }

        static int Pid()
        {
            try
            {
                return int.Parse(File.ReadAllText(LOCK_PATH).Trim());
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// True once the process that the lock file names catches SIGTERM, which mono-service sets
        /// up only after OnStart has returned: a SIGTERM before that ends it without OnStop and
        /// leaves the lock file behind, and mono-service then refuses to start again.
        /// </summary>
        public static bool IsRunning()
        {
            try
            {
                string sigCgt = File.ReadAllLines("/proc/" + Pid() + "/status").Single(l => l.StartsWith("SigCgt:")).Substring(7);
                return (Convert.ToUInt64(sigCgt.Trim(), 16) & (1 << 14)) != 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Waits until the service has taken every file out of its input folder.
        /// </summary>
        public void WaitForConversion()
        {
            WaitFor(() => Directory.GetFiles(New).Length == 0);
        }

        /// <summary>
        /// The names of the files in the TIFF folder, in order.
        /// </summary>
        public string[] Outputs()
        {
            return Directory.GetFiles(Tiff).Select(Path.GetFileName).OrderBy(f => f).ToArray();
        }

        /// <summary>
        /// The messages of today's log, without their times; none while there is no log.
        /// </summary>
        public string[] Log()
        {
            string path = Dir + "/log/" + DateTime.Now.ToString("yyyy-MM-dd") + ".log";
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Substring(l.IndexOf("] : ") + 4)).ToArray() : new string[0];
        }

        public string Read(string key)
        {
            string prefix = key + "=";
            return File.ReadAllLines(Config).Where(l => l.StartsWith(prefix)).Select(l => l.Substring(prefix.Length).Trim()).SingleOrDefault();
        }

        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++)
                Thread.Sleep(100);
            Assert.IsTrue(condition(), "timed out");
        }

        public static void Jpeg(string path, int width, int height)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                bitmap.Save(path, ImageFormat.Jpeg);
            }
        }

        /// <summary>
        /// The size of each page of a TIFF file, read with System.Drawing.
        /// </summary>
        public static Size[] Pages(string path)
        {
            using (FileStream fs = File.OpenRead(path))
            using (Image image = Image.FromStream(fs))
            {
                int count = image.GetFrameCount(FrameDimension.Page);
                Size[] pages = new Size[count];
                for (int i = 0; i < count; i++)
                {
                    image.SelectActiveFrame(FrameDimension.Page, i);
                    pages[i] = image.Size;
                }
                return pages;
            }
        }
    }
}
