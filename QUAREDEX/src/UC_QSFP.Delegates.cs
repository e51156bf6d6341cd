
/*
 * Declares two private delegate types on the UC_QSFP user control, each taking one object array
 * and returning nothing.
 */
using System.Security.Cryptography;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

using System.Data.SqlClient;
using System.Windows.Media.Animation;

using System.Windows.Controls.Primitives;


using System.Windows.Media.Media3D;
using System.Net.Mime;
using System.Web;
using System.Net.NetworkInformation;
using System.Runtime.Remoting.Contexts;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using System.Windows.Threading;
using System.Runtime.ExceptionServices;
using Color = System.Windows.Media.Color;

namespace QUAREDEX
{
    /// <summary>
    /// UC_QSFP.xaml 的交互逻辑
    /// </summary>
    public partial class UC_QSFP : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Every argument travels inside one object array, so a target method must read and cast
        /// the elements by position.
        /// </summary>
        private delegate void SetActionDelegate(object[] objects);
        /// <summary>
        /// Although its signature matches SetActionDelegate, it is a separate type, so an instance
        /// of one cannot be assigned to a variable of the other.
        /// </summary>
        private delegate void SetTextBoxDelegate(object[] objects);
    }
}
