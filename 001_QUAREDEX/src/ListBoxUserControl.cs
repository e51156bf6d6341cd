using System.Windows.Forms;

namespace QUAREDEX
{
    /// <summary>
    /// WinForms control holding a list box for multi-byte reads.
    /// </summary>
    public class ListBoxUserControl : UserControl
    {
        public ListBox listBox = new ListBox { Dock = DockStyle.Fill };

        public ListBoxUserControl()
        {
            Controls.Add(listBox);
        }
    }
}
