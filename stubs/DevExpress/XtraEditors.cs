// Stand-in for the DevExpress WinForms controls (a commercial library not served by any registry):
// thin subclasses of the WinForms controls they stand for, with only the members the code uses.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    public class XtraUserControl : UserControl
    {
    }

    public class SimpleButton : Button
    {
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class TextEdit : TextBox
    {
        private readonly Repository.RepositoryItemTextEdit _Properties = new Repository.RepositoryItemTextEdit();

        public Repository.RepositoryItemTextEdit Properties
        {
            get { return _Properties; }
        }

        public object EditValue
        {
            get { return Text; }
            set { Text = value == null ? "" : value.ToString(); }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
