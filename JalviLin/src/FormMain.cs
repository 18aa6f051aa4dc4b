using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TiffConverter;

namespace JalviLin
{
    /// <summary>
    /// Edits the config.ini that the TiffConverter service reads, in the folder of this program,
    /// since the two are installed side by side.
    /// </summary>
    public partial class FormMain : Form
    {
        IniFile m_ini = new IniFile(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\config.ini");

        public FormMain()
        {
            InitializeComponent();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // A missing key shows ServiceMain's default, read the way ServiceMain reads it.
            try
            {
                numericUpDownPollingTimeSec.Value = int.Parse(m_ini.ReadValue("config", "POLLING_TIME_SEC", "10"));
            }
            catch { }

            checkBoxSaveOneTiff.Checked = "TRUE".Equals(m_ini.ReadValue("config", "SAVE_ONE_TIFF", true.ToString()).ToUpper());
            checkBoxUseGroupByFilename.Checked = "TRUE".Equals(m_ini.ReadValue("config", "USE_GROUP_BY_FILENAME", false.ToString()).ToUpper());
            checkBoxUseLog.Checked = "TRUE".Equals(m_ini.ReadValue("config", "USE_LOG", false.ToString()).ToUpper());

            textBoxNewDirPath.Text = m_ini.ReadValue("config", "NEW_DIR_PATH", @"C:\TIFFConverter\new");
            textBoxTiffDirPath.Text = m_ini.ReadValue("config", "TIFF_DIR_PATH", @"C:\TIFFConverter\tiff");
            textBoxNoImageDirPath.Text = m_ini.ReadValue("config", "NO_IMAGE_DIR_PATH", @"C:\TIFFConverter\no");

            // Any value but 90, 180 and 270 means no rotation to the service.
            comboBoxRotation.SelectedIndex = Math.Max(0, comboBoxRotation.Items.IndexOf(m_ini.ReadValue("config", "ROTATION", "0")));
        }

        /// <summary>
        /// Writes every value back; buttonSave then closes the dialog with DialogResult.OK.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            m_ini.WriteValue("config", "POLLING_TIME_SEC", numericUpDownPollingTimeSec.Value.ToString());
            m_ini.WriteValue("config", "SAVE_ONE_TIFF", checkBoxSaveOneTiff.Checked.ToString());
            m_ini.WriteValue("config", "USE_GROUP_BY_FILENAME", checkBoxUseGroupByFilename.Checked.ToString());
            m_ini.WriteValue("config", "USE_LOG", checkBoxUseLog.Checked.ToString());
            m_ini.WriteValue("config", "NEW_DIR_PATH", textBoxNewDirPath.Text);
            m_ini.WriteValue("config", "TIFF_DIR_PATH", textBoxTiffDirPath.Text);
            m_ini.WriteValue("config", "NO_IMAGE_DIR_PATH", textBoxNoImageDirPath.Text);
            m_ini.WriteValue("config", "ROTATION", comboBoxRotation.Text);
        }
    }
}
