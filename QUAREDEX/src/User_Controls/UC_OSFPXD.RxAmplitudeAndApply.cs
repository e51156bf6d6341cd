namespace QUAREDEX.User_Controls {
    
    public partial class UC_OSFPXD : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// Each channel handler below follows one scheme. Channels 1-8 write 0 to 126 and channels
        /// 9-14 write 1, then reuse the same addresses. For the k-th channel of its group (k =
        /// 1..8), the lane register is 144 + k and its low nibble is set to 2k - 1. The amplitude
        /// sits in register 170 + (k - 1) / 2: the low nibble for odd k, the high nibble for even
        /// k. Channel 14 is k = 6, so register 150 gets 11 and the amplitude goes into the high
        /// nibble of 172.
        /// </summary>
        private void CB_Chn14_RxOutputDisable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            int value = 0;
            int amplitude;
            int laneBits = 0;
            int kept;
            PauseMonitor();
            // 126 and 127 are written before any other access because addresses 145-152 and
            // 170-173 serve both channel groups, and only the value in 126 tells them apart.
            // Nothing before ResumeMonitor writes 126 or 127 again, so every access below uses
            // this selection. 127 gets 16 everywhere in this file.
            msaManager.I2CWrite(126, 1);
            msaManager.I2CWrite(127, 16);
            // This is a read-modify-write. The high nibble of the lane register is kept as read,
            // and the low nibble is replaced outright rather than ORed into. For example, a read
            // of 196 gives 196 & 240 = 192, and 192 | 11 = 203 is written back.
            int lanes = msaManager.ReadAddress(150, 0) & 240;
            laneBits = 11;
            value = lanes | laneBits;
            msaManager.I2CWrite(150, value);
            // Only SelectedIndex 0-3 writes anything. An index of -1 (no selection) or anything
            // above 3 matches no case, so the lane register is still updated but the amplitude
            // keeps its old value.
            switch (Rx_amp13.SelectedIndex) {
            case 0:
                // Register 172 is shared with channel 13, which writes its low nibble. It is
                // re-read here so that nibble survives. For example, if 172 reads 90 and the index
                // is 2: 90 & 15 = 10, 2 << 4 = 32, and 10 | 32 = 42 is written.
                kept = msaManager.ReadAddress(172, 0) & 15;
                amplitude = 0;
                // The shift moves the index into bits 4-5, so index 3 becomes 48. The low nibble
                // taken from `kept` is never touched.
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(172, value);
                break;
            case 1:
                kept = msaManager.ReadAddress(172, 0) & 15;
                amplitude = 1;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(172, value);
                break;
            case 2:
                kept = msaManager.ReadAddress(172, 0) & 15;
                amplitude = 2;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(172, value);
                break;
            case 3:
                kept = msaManager.ReadAddress(172, 0) & 15;
                amplitude = 3;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(172, value);
                break;
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// Channel 13 is k = 5 in the second group. Register 149 gets 9, and the amplitude takes
        /// the low nibble of 172, beside channel 14's high nibble.
        /// </summary>
        private void CB_Chn13_RxOutputDisable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            int value = 0;
            int amplitude;
            int laneBits = 0;
            int kept;
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.I2CWrite(127, 16);
            int lanes = msaManager.ReadAddress(149, 0) & 240;
            laneBits = 9;
            value = lanes | laneBits;
            msaManager.I2CWrite(149, value);
            switch (Rx_amp12.SelectedIndex) {
            case 0:
                // Mask 240 keeps channel 14's high nibble. The index goes into bits 0-1 unshifted.
                // For example, if 172 reads 42 and the index is 1: 42 & 240 = 32, and 32 | 1 = 33
                // is written.
                kept = msaManager.ReadAddress(172, 0) & 240;
                amplitude = 0;
                value = kept | amplitude;
                msaManager.I2CWrite(172, value);
                break;
            case 1:
                kept = msaManager.ReadAddress(172, 0) & 240;
                amplitude = 1;
                value = kept | amplitude;
                msaManager.I2CWrite(172, value);
                break;
            case 2:
                kept = msaManager.ReadAddress(172, 0) & 240;
                amplitude = 2;
                value = kept | amplitude;
                msaManager.I2CWrite(172, value);
                break;
            case 3:
                kept = msaManager.ReadAddress(172, 0) & 240;
                amplitude = 3;
                value = kept | amplitude;
                msaManager.I2CWrite(172, value);
                break;
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// Channel 12 is k = 4. Register 148 gets 7, and the amplitude goes into the high nibble of
        /// 171, which channel 11 shares.
        /// </summary>
        private void CB_Chn12_RxOutputDisable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            int value = 0;
            int amplitude;
            int laneBits = 0;
            int kept;
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.I2CWrite(127, 16);
            int lanes = msaManager.ReadAddress(148, 0) & 240;
            laneBits = 7;
            value = lanes | laneBits;
            msaManager.I2CWrite(148, value);
            switch (Rx_amp11.SelectedIndex) {
            case 0:
                kept = msaManager.ReadAddress(171, 0) & 15;
                amplitude = 0;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(171, value);
                break;
            case 1:
                kept = msaManager.ReadAddress(171, 0) & 15;
                amplitude = 1;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(171, value);
                break;
            case 2:
                kept = msaManager.ReadAddress(171, 0) & 15;
                amplitude = 2;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(171, value);
                break;
            case 3:
                kept = msaManager.ReadAddress(171, 0) & 15;
                amplitude = 3;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(171, value);
                break;
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// Channel 11 is k = 3. Register 147 gets 5, and the amplitude takes the low nibble of 171.
        /// </summary>
        private void CB_Chn11_RxOutputDisable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            int value = 0;
            int amplitude;
            int laneBits = 0;
            int kept;
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.I2CWrite(127, 16);
            int lanes = msaManager.ReadAddress(147, 0) & 240;
            laneBits = 5;
            value = lanes | laneBits;
            msaManager.I2CWrite(147, value);
            switch (Rx_amp10.SelectedIndex) {
            case 0:
                kept = msaManager.ReadAddress(171, 0) & 240;
                amplitude = 0;
                value = kept | amplitude;
                msaManager.I2CWrite(171, value);
                break;
            case 1:
                kept = msaManager.ReadAddress(171, 0) & 240;
                amplitude = 1;
                value = kept | amplitude;
                msaManager.I2CWrite(171, value);
                break;
            case 2:
                kept = msaManager.ReadAddress(171, 0) & 240;
                amplitude = 2;
                value = kept | amplitude;
                msaManager.I2CWrite(171, value);
                break;
            case 3:
                kept = msaManager.ReadAddress(171, 0) & 240;
                amplitude = 3;
                value = kept | amplitude;
                msaManager.I2CWrite(171, value);
                break;
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// Channel 10 is k = 2. Register 146 gets 3, and the amplitude goes into the high nibble of
        /// 170.
        /// </summary>
        private void CB_Chn10_RxOutputDisable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            int value = 0;
            int amplitude;
            int laneBits = 0;
            int kept;
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.I2CWrite(127, 16);
            int lanes = msaManager.ReadAddress(146, 0) & 240;
            laneBits = 3;
            value = lanes | laneBits;
            msaManager.I2CWrite(146, value);
            switch (Rx_amp9.SelectedIndex) {
            case 0:
                kept = msaManager.ReadAddress(170, 0) & 15;
                amplitude = 0;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(170, value);
                break;
            case 1:
                kept = msaManager.ReadAddress(170, 0) & 15;
                amplitude = 1;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(170, value);
                break;
            case 2:
                kept = msaManager.ReadAddress(170, 0) & 15;
                amplitude = 2;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(170, value);
                break;
            case 3:
                kept = msaManager.ReadAddress(170, 0) & 15;
                amplitude = 3;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(170, value);
                break;
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// Channel 9 is k = 1. Register 145 gets 1, and the amplitude takes the low nibble of 170,
        /// shared with channel 10.
        /// </summary>
        private void CB_Chn9_RxOutputDisable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            int value = 0;
            int amplitude;
            int laneBits = 0;
            int kept;
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.I2CWrite(127, 16);
            int lanes = msaManager.ReadAddress(145, 0) & 240;
            laneBits = 1;
            value = lanes | laneBits;
            msaManager.I2CWrite(145, value);
            switch (Rx_amp8.SelectedIndex) {
            case 0:
                kept = msaManager.ReadAddress(170, 0) & 240;
                amplitude = 0;
                value = kept | amplitude;
                msaManager.I2CWrite(170, value);
                break;
            case 1:
                kept = msaManager.ReadAddress(170, 0) & 240;
                amplitude = 1;
                value = kept | amplitude;
                msaManager.I2CWrite(170, value);
                break;
            case 2:
                kept = msaManager.ReadAddress(170, 0) & 240;
                amplitude = 2;
                value = kept | amplitude;
                msaManager.I2CWrite(170, value);
                break;
            case 3:
                kept = msaManager.ReadAddress(170, 0) & 240;
                amplitude = 3;
                value = kept | amplitude;
                msaManager.I2CWrite(170, value);
                break;
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// With 126 at 0 this handler works in the first group. Channel 8 is k = 8: register 152
        /// gets 15 (all four low bits set), and the amplitude goes into the high nibble of 173.
        /// </summary>
        private void CB_Chn8_RxOutputDisable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            int value = 0;
            int amplitude;
            int laneBits = 0;
            int kept;
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.I2CWrite(127, 16);
            int lanes = msaManager.ReadAddress(152, 0) & 240;
            laneBits = 15;
            value = lanes | laneBits;
            msaManager.I2CWrite(152, value);
            switch (Rx_amp7.SelectedIndex) {
            case 0:
                kept = msaManager.ReadAddress(173, 0) & 15;
                amplitude = 0;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(173, value);
                break;
            case 1:
                kept = msaManager.ReadAddress(173, 0) & 15;
                amplitude = 1;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(173, value);
                break;
            case 2:
                kept = msaManager.ReadAddress(173, 0) & 15;
                amplitude = 2;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(173, value);
                break;
            case 3:
                kept = msaManager.ReadAddress(173, 0) & 15;
                amplitude = 3;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(173, value);
                break;
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// Channel 7 is k = 7. Register 151 gets 13, and the amplitude takes the low nibble of 173,
        /// shared with channel 8.
        /// </summary>
        private void CB_Chn7_RxOutputDisable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            int value = 0;
            int laneBits = 0;
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.I2CWrite(127, 16);
            int lanes = msaManager.ReadAddress(151, 0) & 240;
            laneBits = 13;
            value = lanes | laneBits;
            msaManager.I2CWrite(151, value);
            int amplitude;
            int kept;
            switch (Rx_amp6.SelectedIndex) {
            case 0:
                kept = msaManager.ReadAddress(173, 0) & 240;
                amplitude = 0;
                value = kept | amplitude;
                msaManager.I2CWrite(173, value);
                break;
            case 1:
                kept = msaManager.ReadAddress(173, 0) & 240;
                amplitude = 1;
                value = kept | amplitude;
                msaManager.I2CWrite(173, value);
                break;
            case 2:
                kept = msaManager.ReadAddress(173, 0) & 240;
                amplitude = 2;
                value = kept | amplitude;
                msaManager.I2CWrite(173, value);
                break;
            case 3:
                kept = msaManager.ReadAddress(173, 0) & 240;
                amplitude = 3;
                value = kept | amplitude;
                msaManager.I2CWrite(173, value);
                break;
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// Channel 6 uses exactly the addresses of channel 14 (150 with 11, high nibble of 172).
        /// Only the 0 written to 126 makes these accesses reach a different channel.
        /// </summary>
        private void CB_Chn6_RxOutputDisable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            int value = 0;
            int amplitude;
            int laneBits = 0;
            int kept;
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.I2CWrite(127, 16);
            int lanes = msaManager.ReadAddress(150, 0) & 240;
            laneBits = 11;
            value = lanes | laneBits;
            msaManager.I2CWrite(150, value);
            switch (Rx_amp5.SelectedIndex) {
            case 0:
                kept = msaManager.ReadAddress(172, 0) & 15;
                amplitude = 0;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(172, value);
                break;
            case 1:
                kept = msaManager.ReadAddress(172, 0) & 15;
                amplitude = 1;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(172, value);
                break;
            case 2:
                kept = msaManager.ReadAddress(172, 0) & 15;
                amplitude = 2;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(172, value);
                break;
            case 3:
                kept = msaManager.ReadAddress(172, 0) & 15;
                amplitude = 3;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(172, value);
                break;
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// Channel 5 mirrors channel 13 under 126 = 0. Register 149 gets 9, and the amplitude takes
        /// the low nibble of 172.
        /// </summary>
        private void CB_Chn5_RxOutputDisable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            int value = 0;
            int laneBits = 0;
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.I2CWrite(127, 16);
            int lanes = msaManager.ReadAddress(149, 0) & 240;
            laneBits = 9;
            value = lanes | laneBits;
            msaManager.I2CWrite(149, value);
            int amplitude;
            int kept;
            switch (Rx_amp4.SelectedIndex) {
            case 0:
                kept = msaManager.ReadAddress(172, 0) & 240;
                amplitude = 0;
                value = kept | amplitude;
                msaManager.I2CWrite(172, value);
                break;
            case 1:
                kept = msaManager.ReadAddress(172, 0) & 240;
                amplitude = 1;
                value = kept | amplitude;
                msaManager.I2CWrite(172, value);
                break;
            case 2:
                kept = msaManager.ReadAddress(172, 0) & 240;
                amplitude = 2;
                value = kept | amplitude;
                msaManager.I2CWrite(172, value);
                break;
            case 3:
                kept = msaManager.ReadAddress(172, 0) & 240;
                amplitude = 3;
                value = kept | amplitude;
                msaManager.I2CWrite(172, value);
                break;
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// Channel 4 is k = 4. Register 148 gets 7, and the amplitude goes into the high nibble of
        /// 171.
        /// </summary>
        private void CB_Chn4_RxOutputDisable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            int value = 0;
            int amplitude;
            int laneBits = 0;
            int kept;
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.I2CWrite(127, 16);
            int lanes = msaManager.ReadAddress(148, 0) & 240;
            laneBits = 7;
            value = lanes | laneBits;
            msaManager.I2CWrite(148, value);
            switch (Rx_amp3.SelectedIndex) {
            case 0:
                kept = msaManager.ReadAddress(171, 0) & 15;
                amplitude = 0;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(171, value);
                break;
            case 1:
                kept = msaManager.ReadAddress(171, 0) & 15;
                amplitude = 1;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(171, value);
                break;
            case 2:
                kept = msaManager.ReadAddress(171, 0) & 15;
                amplitude = 2;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(171, value);
                break;
            case 3:
                kept = msaManager.ReadAddress(171, 0) & 15;
                amplitude = 3;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(171, value);
                break;
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// Channel 3 is k = 3. Register 147 gets 5, and the amplitude takes the low nibble of 171.
        /// </summary>
        private void CB_Chn3_RxOutputDisable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            int value = 0;
            int laneBits = 0;
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.I2CWrite(127, 16);
            int lanes = msaManager.ReadAddress(147, 0) & 240;
            laneBits = 5;
            value = lanes | laneBits;
            msaManager.I2CWrite(147, value);
            int amplitude;
            int kept;
            switch (Rx_amp2.SelectedIndex) {
            case 0:
                kept = msaManager.ReadAddress(171, 0) & 240;
                amplitude = 0;
                value = kept | amplitude;
                msaManager.I2CWrite(171, value);
                break;
            case 1:
                kept = msaManager.ReadAddress(171, 0) & 240;
                amplitude = 1;
                value = kept | amplitude;
                msaManager.I2CWrite(171, value);
                break;
            case 2:
                kept = msaManager.ReadAddress(171, 0) & 240;
                amplitude = 2;
                value = kept | amplitude;
                msaManager.I2CWrite(171, value);
                break;
            case 3:
                kept = msaManager.ReadAddress(171, 0) & 240;
                amplitude = 3;
                value = kept | amplitude;
                msaManager.I2CWrite(171, value);
                break;
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// Channel 2 is k = 2. Register 146 gets 3, and the amplitude goes into the high nibble of
        /// 170, which channel 1 shares.
        /// </summary>
        private void CB_Chn2_RxOutputDisable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            // This handler reads the index from the sender instead of a named ComboBox, so it must
            // be attached to a ComboBox. The `as` cast yields null otherwise, and the switch
            // dereferences box.
            System.Windows.Controls.ComboBox box = sender as System.Windows.Controls.ComboBox;
            int value = 0;
            int amplitude;
            int laneBits = 0;
            int kept;
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.I2CWrite(127, 16);
            int lanes = msaManager.ReadAddress(146, 0) & 240;
            laneBits = 3;
            value = lanes | laneBits;
            msaManager.I2CWrite(146, value);
            switch (box.SelectedIndex) {
            case 0:
                kept = msaManager.ReadAddress(170, 0) & 15;
                amplitude = 0;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(170, value);
                break;
            case 1:
                kept = msaManager.ReadAddress(170, 0) & 15;
                amplitude = 1;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(170, value);
                break;
            case 2:
                kept = msaManager.ReadAddress(170, 0) & 15;
                amplitude = 2;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(170, value);
                break;
            case 3:
                kept = msaManager.ReadAddress(170, 0) & 15;
                amplitude = 3;
                amplitude <<= 4;
                value = kept | amplitude;
                msaManager.I2CWrite(170, value);
                break;
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// Channel 1 is k = 1. Register 145 gets 1, and the amplitude takes the low nibble of 170.
        /// Like channel 2, it takes the index from the sender, which must be a ComboBox.
        /// </summary>
        private void CB_Chn1_RxOutputDisable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            System.Windows.Controls.ComboBox box = sender as System.Windows.Controls.ComboBox;
            int value = 0;
            int laneBits = 0;
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.I2CWrite(127, 16);
            int lanes = msaManager.ReadAddress(145, 0) & 240;
            laneBits = 1;
            value = lanes | laneBits;
            msaManager.I2CWrite(145, value);
            int amplitude;
            int kept;
            switch (box.SelectedIndex) {
            case 0:
                kept = msaManager.ReadAddress(170, 0) & 240;
                amplitude = 0;
                value = kept | amplitude;
                msaManager.I2CWrite(170, value);
                break;
            case 1:
                kept = msaManager.ReadAddress(170, 0) & 240;
                amplitude = 1;
                value = kept | amplitude;
                msaManager.I2CWrite(170, value);
                break;
            case 2:
                kept = msaManager.ReadAddress(170, 0) & 240;
                amplitude = 2;
                value = kept | amplitude;
                msaManager.I2CWrite(170, value);
                break;
            case 3:
                kept = msaManager.ReadAddress(170, 0) & 240;
                amplitude = 3;
                value = kept | amplitude;
                msaManager.I2CWrite(170, value);
                break;
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// When not connected, this returns before PauseMonitor, so nothing is paused or resumed.
        /// Otherwise it hides all sixteen lane checkboxes and sets every bit of 143 and/or 144 in
        /// both groups. 255 covers bits 0-7, the same bits l1-l8 toggle with 126 at 0 and l9-l16
        /// toggle with 126 at 1, so one write per group covers all sixteen.
        /// </summary>
        private void Button_Click_1(object sender, System.Windows.RoutedEventArgs e) {
            if (!msaManager.IsConnected()) {
                return;
            }
            int value = 0;
            PauseMonitor();
            l1.Visibility = System.Windows.Visibility.Hidden;
            l2.Visibility = System.Windows.Visibility.Hidden;
            l3.Visibility = System.Windows.Visibility.Hidden;
            l4.Visibility = System.Windows.Visibility.Hidden;
            l5.Visibility = System.Windows.Visibility.Hidden;
            l6.Visibility = System.Windows.Visibility.Hidden;
            l7.Visibility = System.Windows.Visibility.Hidden;
            l8.Visibility = System.Windows.Visibility.Hidden;
            l9.Visibility = System.Windows.Visibility.Hidden;
            l10.Visibility = System.Windows.Visibility.Hidden;
            l11.Visibility = System.Windows.Visibility.Hidden;
            l12.Visibility = System.Windows.Visibility.Hidden;
            l13.Visibility = System.Windows.Visibility.Hidden;
            l14.Visibility = System.Windows.Visibility.Hidden;
            l15.Visibility = System.Windows.Visibility.Hidden;
            l16.Visibility = System.Windows.Visibility.Hidden;
            // IsChecked is a bool?, and .Value throws InvalidOperationException when it is null.
            // Both radio buttons are therefore expected to hold true or false. They are tested
            // independently, so if both are checked, both 143 and 144 are written.
            if (rb_appinit.IsChecked.Value) {
                msaManager.I2CWrite(126, 0);
                msaManager.I2CWrite(127, 16);
                value = 255;
                msaManager.I2CWrite(143, value);
                // 127 is written again after 126 switches to 1, in the same order as the first
                // group. The same 255 then reaches register 143 of the second group.
                msaManager.I2CWrite(126, 1);
                msaManager.I2CWrite(127, 16);
                msaManager.I2CWrite(143, value);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.I2CWrite(126, 0);
                msaManager.I2CWrite(127, 16);
                value = 255;
                msaManager.I2CWrite(144, value);
                // Same sequence as for 143: the first group under 126 = 0, then the second under
                // 126 = 1.
                msaManager.I2CWrite(126, 1);
                msaManager.I2CWrite(127, 16);
                msaManager.I2CWrite(144, value);
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// This only shows the sixteen checkboxes and writes nothing to the module. Registers 143
        /// and 144 keep their contents until individual checkboxes are clicked. The checkbox states
        /// are not read back from the module here.
        /// </summary>
        private void Button_Click_2(object sender, System.Windows.RoutedEventArgs e) {
            if (!msaManager.IsConnected()) {
                return;
            }
            PauseMonitor();
            l1.Visibility = System.Windows.Visibility.Visible;
            l2.Visibility = System.Windows.Visibility.Visible;
            l3.Visibility = System.Windows.Visibility.Visible;
            l4.Visibility = System.Windows.Visibility.Visible;
            l5.Visibility = System.Windows.Visibility.Visible;
            l6.Visibility = System.Windows.Visibility.Visible;
            l7.Visibility = System.Windows.Visibility.Visible;
            l8.Visibility = System.Windows.Visibility.Visible;
            l9.Visibility = System.Windows.Visibility.Visible;
            l10.Visibility = System.Windows.Visibility.Visible;
            l11.Visibility = System.Windows.Visibility.Visible;
            l12.Visibility = System.Windows.Visibility.Visible;
            l13.Visibility = System.Windows.Visibility.Visible;
            l14.Visibility = System.Windows.Visibility.Visible;
            l15.Visibility = System.Windows.Visibility.Visible;
            l16.Visibility = System.Windows.Visibility.Visible;
            ResumeMonitor();
        }
        
        /// <summary>
        /// Each lN handler sets or clears one bit of 143 and/or 144 to match its checkbox. l1-l8
        /// select 126 = 0 with BIT0-BIT7 in order, and l9-l16 select 126 = 1 with the same bits.
        /// 127 is not written here; the 16 passed last matches the value the other handlers write
        /// to 127. Unlike the buttons, these handlers do not check IsConnected.
        /// </summary>
        private void l1_Click(object sender, System.Windows.RoutedEventArgs e) {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            // The radio buttons are tested independently. With both checked, the same bit is
            // changed in 143 and in 144. With neither checked, only 126 is written.
            if (rb_appinit.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(143, BITS.BIT0, l1.IsChecked.Value, 16);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(144, BITS.BIT0, l1.IsChecked.Value, 16);
            }
            ResumeMonitor();
        }
        
        private void l2_Click(object sender, System.Windows.RoutedEventArgs e) {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            if (rb_appinit.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(143, BITS.BIT1, l2.IsChecked.Value, 16);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(144, BITS.BIT1, l2.IsChecked.Value, 16);
            }
            ResumeMonitor();
        }
        
        private void l3_Click(object sender, System.Windows.RoutedEventArgs e) {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            if (rb_appinit.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(143, BITS.BIT2, l3.IsChecked.Value, 16);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(144, BITS.BIT2, l3.IsChecked.Value, 16);
            }
            ResumeMonitor();
        }
        
        private void l4_Click(object sender, System.Windows.RoutedEventArgs e) {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            if (rb_appinit.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(143, BITS.BIT3, l4.IsChecked.Value, 16);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(144, BITS.BIT3, l4.IsChecked.Value, 16);
            }
            ResumeMonitor();
        }
        
        private void l5_Click(object sender, System.Windows.RoutedEventArgs e) {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            if (rb_appinit.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(143, BITS.BIT4, l5.IsChecked.Value, 16);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(144, BITS.BIT4, l5.IsChecked.Value, 16);
            }
            ResumeMonitor();
        }
        
        private void l6_Click(object sender, System.Windows.RoutedEventArgs e) {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            if (rb_appinit.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(143, BITS.BIT5, l6.IsChecked.Value, 16);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(144, BITS.BIT5, l6.IsChecked.Value, 16);
            }
            ResumeMonitor();
        }
        
        private void l7_Click(object sender, System.Windows.RoutedEventArgs e) {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            if (rb_appinit.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(143, BITS.BIT6, l7.IsChecked.Value, 16);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(144, BITS.BIT6, l7.IsChecked.Value, 16);
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// l8 takes BIT7, the last bit of the first group. The next checkbox starts again at BIT0
        /// under 126 = 1.
        /// </summary>
        private void l8_Click(object sender, System.Windows.RoutedEventArgs e) {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            if (rb_appinit.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(143, BITS.BIT7, l8.IsChecked.Value, 16);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(144, BITS.BIT7, l8.IsChecked.Value, 16);
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// l9 switches 126 to 1. BIT0 here is the same bit position l1 uses, but in the second
        /// group's registers.
        /// </summary>
        private void l9_Click(object sender, System.Windows.RoutedEventArgs e) {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            if (rb_appinit.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(143, BITS.BIT0, l9.IsChecked.Value, 16);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(144, BITS.BIT0, l9.IsChecked.Value, 16);
            }
            ResumeMonitor();
        }
        
        private void l10_Click(object sender, System.Windows.RoutedEventArgs e) {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            if (rb_appinit.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(143, BITS.BIT1, l10.IsChecked.Value, 16);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(144, BITS.BIT1, l10.IsChecked.Value, 16);
            }
            ResumeMonitor();
        }
        
        private void l11_Click(object sender, System.Windows.RoutedEventArgs e) {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            if (rb_appinit.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(143, BITS.BIT2, l11.IsChecked.Value, 16);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(144, BITS.BIT2, l11.IsChecked.Value, 16);
            }
            ResumeMonitor();
        }
        
        private void l12_Click(object sender, System.Windows.RoutedEventArgs e) {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            if (rb_appinit.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(143, BITS.BIT3, l12.IsChecked.Value, 16);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(144, BITS.BIT3, l12.IsChecked.Value, 16);
            }
            ResumeMonitor();
        }
        
        private void l13_Click(object sender, System.Windows.RoutedEventArgs e) {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            if (rb_appinit.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(143, BITS.BIT4, l13.IsChecked.Value, 16);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(144, BITS.BIT4, l13.IsChecked.Value, 16);
            }
            ResumeMonitor();
        }
        
        private void l14_Click(object sender, System.Windows.RoutedEventArgs e) {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            if (rb_appinit.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(143, BITS.BIT5, l14.IsChecked.Value, 16);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(144, BITS.BIT5, l14.IsChecked.Value, 16);
            }
            ResumeMonitor();
        }
        
        private void l15_Click(object sender, System.Windows.RoutedEventArgs e) {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            if (rb_appinit.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(143, BITS.BIT6, l15.IsChecked.Value, 16);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(144, BITS.BIT6, l15.IsChecked.Value, 16);
            }
            ResumeMonitor();
        }
        
        /// <summary>
        /// l16 takes BIT7 under 126 = 1, matching l8's position in the other group.
        /// </summary>
        private void l16_Click(object sender, System.Windows.RoutedEventArgs e) {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            if (rb_appinit.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(143, BITS.BIT7, l16.IsChecked.Value, 16);
            }
            if (rb_appall.IsChecked.Value) {
                msaManager.RxTxTempVccCheckBox(144, BITS.BIT7, l16.IsChecked.Value, 16);
            }
            ResumeMonitor();
        }
    }
}
