using Bluegiga.BLE;
using Bluegiga.BLE.Events;
using Bluegiga.BLE.Responses;
using Bluegiga.BLE.Events.ATTClient;
using Bluegiga.BLE.Events.GAP;
using Bluegiga.BLE.Events.Connection;
using Bluegiga.BLE.Events.SM;
using Bluegiga.BLE.Events.System;
using Bluegiga.BLE.Responses.ATTClient;
using Bluegiga.BLE.Responses.GAP;
using Bluegiga.BLE.Responses.Connection;
using Bluegiga.BLE.Responses.SM;
using Bluegiga.BLE.Responses.System;
using Bluegiga;

using System.Security.Cryptography;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

using System.Data.SqlClient;
using System.Windows.Media.Animation;

using System.Windows.Controls.Primitives;

using FirmwareParsers.MSAHeaderParser;
using FirmwareParsers;

/*Modify the class based on the port*/
using Port = QUAREDEX_GUI.CMIS_SFP_28;
using System.Windows.Media.Media3D;
using System.Windows.Controls.DataVisualization.Charting;
using System.Net.Mime;
using System.Web;
using System.Net.NetworkInformation;
using System.Runtime.Remoting.Contexts;
using System.Windows.Forms;
using QUAREDEX.CDB;
using QUAREDEX.Sequence;
using System.Runtime.Remoting.Messaging;
using System.Windows.Threading;
using System.Runtime.ExceptionServices;
using QUAREDEX.DebugUpdate;
using NPOI.XSSF.UserModel.Helpers;
using QSFP28_FW;
using Color = System.Windows.Media.Color;

namespace QUAREDEX
{
    /// <summary>
    /// UC_QSFP.xaml 的交互逻辑
    /// </summary>
    public partial class UC_QSFP : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Both delegates take the call's arguments packed into one object array, so a single
        /// signature fits any number of values when a call is marshalled onto the UI thread through
        /// Dispatcher.Invoke or Control.Invoke. The receiving method must unpack the elements in
        /// the same order and with the same types the caller packed them.
        /// </summary>
        private delegate void SetActionDelegate(object[] objects);
        /// <summary>
        /// Identical in signature to SetActionDelegate, so either can wrap the same method.
        /// </summary>
        private delegate void SetTextBoxDelegate(object[] objects);
    }
}
