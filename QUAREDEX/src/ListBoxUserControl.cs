using System.Windows.Forms;

namespace QUAREDEX
{
    /// <summary>
    /// WinForms control type of the multi-byte display fields, which no view shows.
    /// </summary>
    public class ListBoxUserControl : UserControl
    {
    }
}
