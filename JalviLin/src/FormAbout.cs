/*
 * Fills the About dialog's two labels with the running assembly's name and version once the
 * designer layout exists.
 */
using System.Reflection;
using System.Windows.Forms;

namespace JalviLin
{
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();

            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            labelName.Text = name.Name;
            labelVersion.Text = "버전 " + name.Version;
        }
    }
}
