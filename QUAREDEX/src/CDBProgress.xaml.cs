using System.Windows.Controls;

namespace QUAREDEX
{
    /// <summary>
    /// Progress of a CDB worker: its bar and status text are set from ProgressChanged.
    /// </summary>
    public partial class CDBProgress : UserControl
    {
        public CDBProgress()
        {
            InitializeComponent();
        }
    }
}
