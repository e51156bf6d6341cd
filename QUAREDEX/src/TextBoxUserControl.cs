using System.Windows.Forms;

namespace QUAREDEX
{
    /// <summary>
    /// WinForms control hosted in a WindowsFormsHost; its text box shows the ASCII of the byte read.
    /// </summary>
    public class TextBoxUserControl : UserControl
    {
        public TextBox textBox = new TextBox { Dock = DockStyle.Fill, ReadOnly = true };

        public TextBoxUserControl()
        {
            Controls.Add(textBox);
        }
    }
}
