/*
 * Handles clicks on a set of WPF checkboxes by sending each checkbox's new state to
 * msaManager.RxTxTempVccCheckBox, together with a number and a BITS member. Every handler takes
 * the same three steps: it calls PauseMonitor, then makes the call with IsChecked.Value, then
 * calls ResumeMonitor. The numbered checkboxes come in groups that share one number, and a name
 * suffix N maps to BITS.BITN. The eight temperature and Vcc handlers, all at 32, pass three
 * arguments. Every other handler passes 16 as a fourth argument.
 */
using System.Windows;

namespace QUAREDEX
{
    public partial class MainWindow : Window
    {
        // TX Fault
        private void chk_txFault7_Click(object sender, RoutedEventArgs e)
        {
            // This is the only handler in this file that uses 214, and it uses only BITS.BIT7.
            // Like every handler outside the 32 group, it passes 16 as the fourth argument.
            // PauseMonitor runs first, so the call happens while the monitor is paused.
            PauseMonitor();
            // WPF toggles a CheckBox before it raises Click, so IsChecked already holds the state
            // the user just chose. Reading .Value needs that state to be true or false, because
            // .Value on a null bool? throws InvalidOperationException.
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT7, chk_txFault7.IsChecked.Value, 16);
            // The monitor resumes only after the call has returned. Each handler pairs exactly one
            // PauseMonitor with one ResumeMonitor, in that order.
            ResumeMonitor();
        }

        // Temperature High Alarm
        private void chk_tempHA_Click(object sender, RoutedEventArgs e)
        {
            // The temperature and Vcc handlers share the number 32 and split its eight bits
            // between them. Temperature uses BIT0 to BIT3 and Vcc uses BIT4 to BIT7.
            PauseMonitor();
            // This is one of only eight calls in this file made without the fourth argument 16. It
            // therefore uses the three-argument form of RxTxTempVccCheckBox, not the four-argument
            // form that all the other groups use.
            msaManager.RxTxTempVccCheckBox(32, BITS.BIT0, chk_tempHA.IsChecked.Value);
            ResumeMonitor();
        }

        // Temperature Low Alarm
        private void chk_tempLA_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Within the temperature block the order is high alarm, low alarm, high warning, low
            // warning, at BIT0 to BIT3. The Vcc block repeats the same order at BIT4 to BIT7.
            msaManager.RxTxTempVccCheckBox(32, BITS.BIT1, chk_tempLA.IsChecked.Value);
            ResumeMonitor();
        }

        // Temperature High Warning
        private void chk_tempHW_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(32, BITS.BIT2, chk_tempHW.IsChecked.Value);
            ResumeMonitor();
        }

        // Temperature Low Warning
        private void chk_tempLW_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Temperature low warning takes BIT3, the last of the four temperature bits. The next
            // bit, BIT4, belongs to the Vcc high alarm handler.
            msaManager.RxTxTempVccCheckBox(32, BITS.BIT3, chk_tempLW.IsChecked.Value);
            ResumeMonitor();
        }

        // Vcc High Alarm
        private void chk_vccHA_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // This uses the same number 32 as the temperature handlers. Only the BITS member tells
            // a Vcc checkbox apart from a temperature one, so a bit changed here must not fall in
            // BIT0 to BIT3.
            msaManager.RxTxTempVccCheckBox(32, BITS.BIT4, chk_vccHA.IsChecked.Value);
            ResumeMonitor();
        }

        // Vcc Low Alarm
        private void chk_vccLA_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(32, BITS.BIT5, chk_vccLA.IsChecked.Value);
            ResumeMonitor();
        }

        // Vcc High Warning
        private void chk_VccHW_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // The field chk_VccHW starts with a capital V, unlike chk_vccHA and chk_vccLA. Each
            // handler reads its own checkbox field by its exact name, so a rename must keep the
            // case.
            msaManager.RxTxTempVccCheckBox(32, BITS.BIT6, chk_VccHW.IsChecked.Value);
            ResumeMonitor();
        }

        // Vcc Low Warning
        private void chk_VccLW_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // BIT7 is the top bit used at 32. The eight handlers at 32 cover BIT0 through BIT7,
            // and no two checkboxes share a bit.
            msaManager.RxTxTempVccCheckBox(32, BITS.BIT7, chk_VccLW.IsChecked.Value);
            ResumeMonitor();
        }

        /// <summary>
        /// The chk_sttCng handlers cover all eight bits of 213. The unsuffixed checkbox takes BIT0,
        /// and chk_sttCng1 to chk_sttCng7 take BIT1 to BIT7.
        /// </summary>
        private void chk_sttCng_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Example: checking chk_sttCng sends 213, BITS.BIT0, true, 16. Unchecking it sends the
            // same call with false.
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT0, chk_sttCng.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_sttCng1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT1, chk_sttCng1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_sttCng2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Suffix 2 maps to BITS.BIT2. In this group the suffix digit always equals the bit
            // index, so keep that rule when adding or moving a checkbox.
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT2, chk_sttCng2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_sttCng3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT3, chk_sttCng3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_sttCng4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT4, chk_sttCng4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_sttCng5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Like its neighbours, this handler differs from chk_sttCng4 and chk_sttCng6 only in
            // the checkbox it reads and the BITS member it passes. The number 213 and the argument
            // 16 stay the same.
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT5, chk_sttCng5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_sttCng6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT6, chk_sttCng6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_sttCng7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // This is the last bit of 213. BIT7 is used at both 213 and 214, so only the number
            // tells chk_sttCng7 and chk_txFault7 apart.
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT7, chk_sttCng7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Rx Power Low Warning
        private void chk_rxpwrLW0_Click(object sender, RoutedEventArgs e)
        {
            // The Rx power handlers use four numbers in a row, 228 to 231, in the order high
            // alarm, low alarm, high warning, low warning. This low-warning group is at 231.
            PauseMonitor();
            // Example: checking chk_rxpwrLW0 sends 231, BITS.BIT0, true, 16. Checking chk_rxpwrLW7
            // sends 231, BITS.BIT7, true, 16.
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT0, chk_rxpwrLW0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrLW1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT1, chk_rxpwrLW1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrLW2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT2, chk_rxpwrLW2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrLW3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT3, chk_rxpwrLW3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrLW4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Suffix 4 maps to BITS.BIT4 at 231. A checkbox in this group wired to the wrong
            // suffix would set a bit that belongs to another checkbox.
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT4, chk_rxpwrLW4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrLW5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT5, chk_rxpwrLW5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrLW6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT6, chk_rxpwrLW6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrLW7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT7, chk_rxpwrLW7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Rx Power Low Alarm
        private void chk_rxpwrLA0_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // The Rx power low alarm group sits at 229. That is one below the low-warning group at
            // 231 and one above the high-alarm group at 228. Suffix N again maps to BITS.BITN.
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT0, chk_rxpwrLA0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrLA1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT1, chk_rxpwrLA1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrLA2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT2, chk_rxpwrLA2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrLA3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT3, chk_rxpwrLA3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrLA4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Example: clearing chk_rxpwrLA4 sends 229, BITS.BIT4, false, 16. The other seven
            // handlers at 229 are not involved.
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT4, chk_rxpwrLA4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrLA5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT5, chk_rxpwrLA5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrLA6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT6, chk_rxpwrLA6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrLA7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // This closes the 229 group. Each of the eight handlers at 229 passes a different BITS
            // member, BIT0 through BIT7.
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT7, chk_rxpwrLA7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrHA0_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // The Rx power high alarm group sits at 228, the lowest of the four Rx numbers. Its
            // handlers come after the 229 group in this file, so file order does not follow number
            // order.
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT0, chk_rxpwrHA0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrHA1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT1, chk_rxpwrHA1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrHA2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT2, chk_rxpwrHA2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Rx Power High Alarm
        private void chk_rxpwrHA3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // This passes 228 and BIT3. The label in the comment above applies to every handler at
            // 228, not only to suffix 3.
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT3, chk_rxpwrHA3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrHA4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT4, chk_rxpwrHA4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrHA5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT5, chk_rxpwrHA5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Rx Power High Alarm
        private void chk_rxpwrHA6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT6, chk_rxpwrHA6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrHA7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // This is the last bit of 228. With 228, 229 and 231 now fully covered, the 230 group
            // comes later in this file.
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT7, chk_rxpwrHA7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // TX Bias Low Alarm
        private void chk_txBLA0_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // The Tx bias handlers use 222 to 225, in the same high alarm, low alarm, high
            // warning, low warning order as the power groups. Low alarm is therefore 223.
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT0, chk_txBLA0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // TX Bias Low Alarm
        private void chk_txBLA1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT1, chk_txBLA1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBLA2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT2, chk_txBLA2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBLA3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT3, chk_txBLA3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBLA4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Example: checking chk_txBLA4 sends 223, BITS.BIT4, true, 16.
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT4, chk_txBLA4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBLA5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT5, chk_txBLA5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBLA6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT6, chk_txBLA6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBLA7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // This is the last bit of 223. The next group, at 222, starts again from BIT0.
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT7, chk_txBLA7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBHA0_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // The Tx bias high alarm sits at 222, one below the low alarm at 223. This matches the
            // Rx pattern, where 228 comes before 229.
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT0, chk_txBHA0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBHA1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT1, chk_txBHA1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBHA2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT2, chk_txBHA2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // TX Bias High Alarm
        private void chk_txBHA3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT3, chk_txBHA3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // TX Bias High Alarm
        private void chk_txBHA4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Example: checking chk_txBHA4 sends 222, BITS.BIT4, true, 16. Unchecking it sends
            // false, with every other argument the same.
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT4, chk_txBHA4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBHA5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT5, chk_txBHA5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // TX Bias High Alarm
        private void chk_txBHA6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT6, chk_txBHA6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // TX Bias High Alarm
        private void chk_txBHA7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // This is the last handler at 222. The eight handlers here each pass a different bit,
            // from BIT0 to BIT7.
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT7, chk_txBHA7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power Low Alarm
        private void chk_txpwrLA0_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // The Tx power handlers use 218 to 221, just below the bias block at 222 to 225. Low
            // alarm sits at 219.
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT0, chk_txpwrLA0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power Low Alarm
        private void chk_txpwrLA1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT1, chk_txpwrLA1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txpwrLA2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT2, chk_txpwrLA2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txpwrLA3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Suffix 3 maps to BITS.BIT3 at 219. The suffix, not the position in this file,
            // decides which bit a handler passes.
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT3, chk_txpwrLA3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txpwrLA4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT4, chk_txpwrLA4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txpwrLA5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT5, chk_txpwrLA5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txpwrLA6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT6, chk_txpwrLA6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txpwrLA7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT7, chk_txpwrLA7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txpwrHA0_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // The Tx power high alarm sits at 218, the lowest number in the Tx power block. It is
            // one below the low alarm at 219.
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT0, chk_txpwrHA0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txpwrHA1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT1, chk_txpwrHA1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txpwrHA2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT2, chk_txpwrHA2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power High Alarm
        private void chk_txpwrHA3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT3, chk_txpwrHA3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power High Alarm
        private void chk_txpwrHA4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Example: checking chk_txpwrHA4 sends 218, BITS.BIT4, true, 16. The same box in the
            // bias block, chk_txBHA4, sends 222 instead.
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT4, chk_txpwrHA4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txpwrHA5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT5, chk_txpwrHA5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power High Alarm
        private void chk_txpwrHA6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT6, chk_txpwrHA6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power High Alarm
        private void chk_txpwrHA7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT7, chk_txpwrHA7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrHW0_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // The Rx power high warning sits at 230, the third Rx number. It falls between the low
            // alarm at 229 and the low warning at 231.
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT0, chk_rxpwrHW0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrHW1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT1, chk_rxpwrHW1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrHW2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT2, chk_rxpwrHW2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrHW3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Suffix 3 maps to BITS.BIT3 at 230. Each handler in this group passes its own suffix
            // as the bit.
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT3, chk_rxpwrHW3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrHW4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT4, chk_rxpwrHW4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrHW5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT5, chk_rxpwrHW5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrHW6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT6, chk_rxpwrHW6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_rxpwrHW7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT7, chk_rxpwrHW7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Bias High Warning
        private void chk_txBHW0_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // The Tx bias high warning sits at 224, right after the alarm pair at 222 and 223.
            // Each handler in this group passes its suffix as the bit.
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT0, chk_txBHW0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Bias High Warning
        private void chk_txBHW1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT1, chk_txBHW1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBHW2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT2, chk_txBHW2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Bias High Warning
        private void chk_txBHW3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Example: checking chk_txBHW3 sends 224, BITS.BIT3, true, 16.
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT3, chk_txBHW3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBHW4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT4, chk_txBHW4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBHW5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT5, chk_txBHW5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Bias High Warning
        private void chk_txBHW6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT6, chk_txBHW6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Bias High Warning
        private void chk_txBHW7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT7, chk_txBHW7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBLW0_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // The Tx bias low warning sits at 225, the highest number in the bias block. No
            // handler in this file uses 226 or 227, so 225 and the Rx block at 228 are not
            // adjacent.
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT0, chk_txBLW0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBLW1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT1, chk_txBLW1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBLW2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT2, chk_txBLW2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBLW3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Suffix 3 maps to BITS.BIT3 at 225. Moving a checkbox between the 224 and 225 groups
            // changes only the number, not the bit.
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT3, chk_txBLW3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Bias Low Warning
        private void chk_txBLW4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT4, chk_txBLW4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBLW5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT5, chk_txBLW5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBLW6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT6, chk_txBLW6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txBLW7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT7, chk_txBLW7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txpwrHW0_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // The Tx power high warning sits at 220, between the low alarm at 219 and the low
            // warning at 221.
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT0, chk_txpwrHW0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power High Warning
        private void chk_txpwrHW1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT1, chk_txpwrHW1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txpwrHW2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT2, chk_txpwrHW2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power High Warning
        private void chk_txpwrHW3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT3, chk_txpwrHW3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power High Warning
        private void chk_txpwrHW4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Example: checking chk_txpwrHW4 sends 220, BITS.BIT4, true, 16. Unchecking it sends
            // false.
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT4, chk_txpwrHW4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txpwrHW5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT5, chk_txpwrHW5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power High Warning
        private void chk_txpwrHW6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT6, chk_txpwrHW6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power High Warning
        private void chk_txpwrHW7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT7, chk_txpwrHW7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power Low Warning 0
        private void chk_txpwrLW0_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // The Tx power low warning sits at 221, the last number in the 218 to 221 block.
            // Suffix N maps to BITS.BITN.
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT0, chk_txpwrLW0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power Low Warning 1
        private void chk_txpwrLW1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT1, chk_txpwrLW1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power Low Warning 2
        private void chk_txpwrLW2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT2, chk_txpwrLW2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power Low Warning 3
        private void chk_txpwrLW3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT3, chk_txpwrLW3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power Low Warning 4
        private void chk_txpwrLW4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Example: checking chk_txpwrLW4 sends 221, BITS.BIT4, true, 16.
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT4, chk_txpwrLW4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power Low Warning 5
        private void chk_txpwrLW5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT5, chk_txpwrLW5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        // Tx Power Low Warning 6
        private void chk_txpwrLW6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // BIT6 at 221 is the last call in this file. Like every other handler, it runs the
            // call between PauseMonitor and ResumeMonitor and does no other work.
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT6, chk_txpwrLW6.IsChecked.Value, 16);
            ResumeMonitor();
        }
    }
}
