using System;
using System.Drawing;
using System.IO;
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
        Service service;

        [TearDown]
        public void TearDown()
        {
            Service.Stop();
            Directory.Delete(service.Dir, true);
        }

        /// <summary>
        /// Runs action in the copy and returns what it left as "result".
        /// </summary>
        static object InCopy(string dir, CrossAppDomainDelegate action)
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = dir;
            AppDomain domain = AppDomain.CreateDomain("copy", null, setup);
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
            form.Shown += (s, e) => shown = edit(form.Controls);
            DialogResult result = form.ShowDialog();
            AppDomain.CurrentDomain.SetData("result", result + shown);
        }

        static void ShowAndSave()
        {
            ShowFormMain(controls =>
            {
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
            service = new Service("SAVE_ONE_TIFF=True", "USE_GROUP_BY_FILENAME=True", "ROTATION=180");

            Assert.AreEqual("OK|1|True|True|False|" + service.New + "|180", InCopy(service.Dir, ShowAndSave));
            Assert.AreEqual("False", service.Read("SAVE_ONE_TIFF"));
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
                controls["textBoxNewDirPath"].Text = "/elsewhere";
                ((Button)controls["buttonCancel"]).PerformClick();
                return "";
            });
        }

        [Test]
        public void CancellingSettingsLeavesTheConfigAsItWas()
        {
            service = new Service("USE_LOG=False");
            string before = File.ReadAllText(service.Config);

            Assert.AreEqual("Cancel", InCopy(service.Dir, ChangeAndCancel));

            Assert.AreEqual(before, File.ReadAllText(service.Config));
        }
    }
}
