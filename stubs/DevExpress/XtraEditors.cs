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

    public class LabelControl : Label
    {
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class CheckEdit : CheckBox
    {
        private readonly Repository.RepositoryItemCheckEdit _Properties;

        public CheckEdit()
        {
            _Properties = new Repository.RepositoryItemCheckEdit(this);
        }

        public Repository.RepositoryItemCheckEdit Properties
        {
            get { return _Properties; }
        }
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        private readonly Repository.RepositoryItemMarqueeProgressBar _Properties = new Repository.RepositoryItemMarqueeProgressBar();

        public MarqueeProgressBarControl()
        {
            Style = ProgressBarStyle.Marquee;
        }

        public Repository.RepositoryItemMarqueeProgressBar Properties
        {
            get { return _Properties; }
        }

        public object EditValue { get; set; }
    }

    public class TextEdit : TextBox
    {
        private readonly Repository.RepositoryItemTextEdit _Properties;

        public TextEdit()
        {
            _Properties = new Repository.RepositoryItemTextEdit(this);
        }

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

namespace DevExpress.XtraEditors.Controls
{
    public enum ProgressViewStyle
    {
        Broken,
        Solid
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly TextBox _Wlasciciel;

        public RepositoryItemTextEdit(TextBox wlasciciel)
        {
            _Wlasciciel = wlasciciel;
        }

        public char PasswordChar
        {
            get { return _Wlasciciel.PasswordChar; }
            set { _Wlasciciel.PasswordChar = value; }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckBox _Wlasciciel;

        public RepositoryItemCheckEdit(CheckBox wlasciciel)
        {
            _Wlasciciel = wlasciciel;
        }

        public string Caption
        {
            get { return _Wlasciciel.Text; }
            set { _Wlasciciel.Text = value; }
        }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public Controls.ProgressViewStyle ProgressViewStyle { get; set; }
    }
}
