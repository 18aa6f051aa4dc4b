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
            WaitFor(() => IsRunning() && Directory.Exists(No));
        }

        /// <summary>
        /// Sends SIGTERM to the service that mono-service's lock file names, if any, and waits
        /// until it has ended.
        /// </summary>
        public static void Stop()
        {
            if (!IsRunning())
                return;
            Process.Start("kill", File.ReadAllText(LOCK_PATH).Trim()).WaitForExit();
            WaitFor(() => !IsRunning());
        }

        public static bool IsRunning()
        {
            try
            {
                return !Process.GetProcessById(int.Parse(File.ReadAllText(LOCK_PATH).Trim())).HasExited;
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
