/*
 * Declares two private delegate types of the UC_SFPDD user control, both taking an object array.
 */
using System.Windows;
using System.Windows.Controls;
using System.Net.NetworkInformation;

namespace QUAREDEX
{
    /// <summary>
    /// UC_SFPDD.xaml 的交互逻辑
    /// </summary>
    public partial class UC_SFPDD : UserControl
    {
        private delegate void SetActionDelegate(object[] objects);
        private delegate void SetTextBoxDelegate(object[] objects);
    }
}
