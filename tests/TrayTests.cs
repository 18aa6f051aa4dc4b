/*
 * Drives the tray program's settings form, tray menu, service restart and installer against a real
 * converter service, and checks the config file and TIFF output it leaves. Each test builds a
 * Service helper around a fresh folder. It runs the tray code through InCopy in a separate
 * application domain, and the code there reports back a single string stored under "result". The
 * test then compares that string and inspects files on disk. TearDown stops the service and
 * deletes the folder after every test.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JalviLin;
using NUnit.Framework;

namespace Tests
{
    /// <summary>
    /// The tray program's jobs. Each runs in an application domain whose base is a copy of the
    /// output folder, so JalviLin.exe is loaded from that copy, beside its service and config.ini.
    /// </summary>
    [TestFixture]
    public class TrayTests
    {
        /// <summary>
        /// Each test must assign this before doing anything else, because TearDown reads its Dir
        /// unconditionally.
        /// </summary>
        Service service;

        [TearDown]
        public void TearDown()
        {
            // The service is stopped before its folder is deleted, since a running service could
            // still be using files in it.
            Service.Stop();
            Directory.Delete(service.Dir, true);
        }

        /// <summary>
        /// Runs action in the copy and returns what it left as "result".
        /// </summary>
        static object InCopy(string dir, CrossAppDomainDelegate action)
        {
            // With ApplicationBase set to the copy, JalviLin.exe resolves from that folder, next
            // to its own config.ini and service.
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = dir;
            AppDomain domain = AppDomain.CreateDomain("copy", null, setup);
            // The action runs inside the new domain, so it can pass data back only through
            // SetData; whatever it stored under "result" is read from that domain afterwards.
            domain.DoCallBack(action);
            return domain.GetData("result");
        }

        /// <summary>
        /// Shows FormMain as the tray does, does what edit says once it is shown, and leaves the
        /// dialog result followed by what edit returned.
        /// </summary>
        static void ShowFormMain(Func<Control.ControlCollection, string> edit)
        {
            FormMain form = new FormMain();
            string shown = null;
            // The edit runs from Shown so the controls are already loaded from config; it must
            // click a button that closes the dialog, or ShowDialog never returns.
            form.Shown += (s, e) => shown = edit(form.Controls);
            DialogResult result = form.ShowDialog();
            // For example, an edit returning "|1|True" after Save gives "OK|1|True".
            AppDomain.CurrentDomain.SetData("result", result + shown);
        }

        static void ShowAndSave()
        {
            ShowFormMain(controls =>
            {
                // The empty first item makes the joined text start with "|", so the dialog result
                // and the values read separate cleanly. The values are read before anything is
                // changed, so they show what the form loaded.
                string shown = string.Join("|", "", ((NumericUpDown)controls["numericUpDownPollingTimeSec"]).Value,
                    ((CheckBox)controls["checkBoxSaveOneTiff"]).Checked, ((CheckBox)controls["checkBoxUseGroupByFilename"]).Checked,
                    ((CheckBox)controls["checkBoxUseLog"]).Checked, controls["textBoxNewDirPath"].Text, controls["comboBoxRotation"].Text);
                ((CheckBox)controls["checkBoxSaveOneTiff"]).Checked = false;
                ((ComboBox)controls["comboBoxRotation"]).SelectedItem = "90";
                ((Button)controls["buttonSave"]).PerformClick();
                return shown;
            });
        }

        [Test]
        public void SettingsShowTheConfigAndSaveWhatTheServiceThenReads()
        {
            service = new Service("SAVE_ONE_TIFF=True", "USE_GROUP_BY_FILENAME=False", "USE_LOG=True", "ROTATION=180");

            // The expected values confirm that the form displays the config values the service was
            // created with, plus service.New as the folder.
            Assert.AreEqual("OK|1|True|False|True|" + service.New + "|180", InCopy(service.Dir, ShowAndSave));
            Assert.AreEqual("False", service.Read("SAVE_ONE_TIFF"));
            // Saving rotation 90 means the 40 by 20 images must come out as 20 by 40 pages, one
            // TIFF each because SAVE_ONE_TIFF is now False.
            Service.Jpeg(service.New + "/a_1.jpg", 40, 20);
            Service.Jpeg(service.New + "/a_2.jpg", 40, 20);
            service.Start();
            service.WaitForConversion();
            Assert.AreEqual(new[] { new Size(20, 40) }, Service.Pages(service.Tiff + "/a_1.tiff"));
            Assert.AreEqual(new[] { new Size(20, 40) }, Service.Pages(service.Tiff + "/a_2.tiff"));
        }

        static void ChangeAndCancel()
        {
            ShowFormMain(controls =>
            {
                ((CheckBox)controls["checkBoxUseLog"]).Checked = true;
                // These edits would change the config if they were saved; Cancel must discard
                // them.
                controls["textBoxNewDirPath"].Text = "/elsewhere";
                ((Button)controls["buttonCancel"]).PerformClick();
                // Returning "" leaves the result as just the dialog result, "Cancel".
                return "";
            });
        }

        [Test]
        public void CancellingSettingsLeavesTheConfigAsItWas()
        {
            service = new Service("USE_LOG=False");
            string before = File.ReadAllText(service.Config);

            Assert.AreEqual("Cancel", InCopy(service.Dir, ChangeAndCancel));

            // The config text must match byte for byte, not merely in its values.
            Assert.AreEqual(before, File.ReadAllText(service.Config));
        }
    
        /// <summary>
        /// With the service stopped, refreshes the tray's menu, clicks 서비스 시작, waits until the
        /// service has converted what its input folder holds, refreshes, clicks 서비스 정지, waits
        /// until the service has ended and refreshes: the menu's Start and Stop states each time.
        /// </summary>
        static void ClickStartThenStop()
        {
            using (FormTray tray = new FormTray())
            {
                // The menu items and RefreshServiceStatus are private to FormTray, so they are
                // reached through reflection.
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                ToolStripMenuItem start = (ToolStripMenuItem)typeof(FormTray).GetField("ServiceStartSToolStripMenuItem", flags).GetValue(tray);
                ToolStripMenuItem stop = (ToolStripMenuItem)typeof(FormTray).GetField("ServiceStopTToolStripMenuItem", flags).GetValue(tray);
                Func<string> refresh = () =>
                {
                    typeof(FormTray).GetMethod("RefreshServiceStatus", flags).Invoke(tray, null);
                    // Gives "start,stop" enabled states, so "True,False" means only Start can be
                    // clicked.
                    return start.Enabled + "," + stop.Enabled;
                };

                string states = refresh();
                start.PerformClick();
                Service.WaitFor(Service.IsRunning);
                // This watches the copy's "new" folder, and waits until the service has emptied
                // it.
                Service.WaitFor(() => Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + "/new").Length == 0);
                states += "|" + refresh();
                stop.PerformClick();
                // The lock file disappearing is taken as the sign that the service has ended.
                Service.WaitFor(() => !File.Exists(Service.LOCK_PATH));
                AppDomain.CurrentDomain.SetData("result", states + "|" + refresh());
            }
        }

        [Test]
        public void TrayStartsAndStopsTheServiceAndItsMenuFollows()
        {
            service = new Service();
            Service.Jpeg(service.New + "/a.jpg", 30, 10);

            Assert.AreEqual("True,False|False,True|True,False", InCopy(service.Dir, ClickStartThenStop));

            Assert.AreEqual(new[] { new Size(30, 10) }, Service.Pages(service.Tiff + "/a.tiff"));
        }

        static void Restart()
        {
            // Calls the ServiceManager type's Restart method through reflection, passing it 5.
            typeof(FormTray).Assembly.GetType("JalviLin.ServiceManager").GetMethod("Restart").Invoke(null, new object[] { 5 });
        }

        [Test]
        public void RestartRunsTheServiceAgainWithTheChangedConfig()
        {
            service = new Service("SAVE_ONE_TIFF=True", "USE_GROUP_BY_FILENAME=False");
            service.Start();
            // The config is edited while the service runs, so only a restart can make it read the
            // new value.
            File.WriteAllText(service.Config, File.ReadAllText(service.Config).Replace("SAVE_ONE_TIFF=True", "SAVE_ONE_TIFF=False"));

            InCopy(service.Dir, Restart);

            Service.WaitFor(Service.IsRunning);
            Service.Jpeg(service.New + "/a.jpg", 30, 10);
            Service.Jpeg(service.New + "/b.jpg", 30, 10);
            service.WaitForConversion();
            // Two separate TIFFs are expected, which follows from the edited SAVE_ONE_TIFF=False
            // rather than the value the service started with.
            Assert.AreEqual(new[] { "a.tiff", "b.tiff" }, service.Outputs());
        }

        [Test]
        public void InstallUtilInstallsAndStartsTheService()
        {
            service = new Service();
            ProcessStartInfo psi = new ProcessStartInfo("mono", "/usr/lib/mono/4.5/installutil.exe TiffConverter.exe");
            // Shell execution is turned off so the relative TiffConverter.exe is resolved from
            // WorkingDirectory, the service folder.
            psi.UseShellExecute = false;
            psi.WorkingDirectory = service.Dir;
            Process installUtil = Process.Start(psi);
            installUtil.WaitForExit();

            Assert.AreEqual(0, installUtil.ExitCode);
            // The exit code alone does not show the service started, so the test also waits for it
            // to be running.
            Service.WaitFor(Service.IsRunning);
        }
    }
}
