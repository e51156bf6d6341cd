/*
 * Mirrors equalization, pre-cursor and post-cursor slider positions into text boxes, and writes
 * them and two combo-box selections to the device as 4-bit fields through msaManager. ValueChanged
 * handlers only set text. The mouse-up and SelectionChanged handlers pause monitoring, write 0
 * (Chn1 handlers) or 1 (Chn2 and combo handlers) to address 126 and 16 to address 127, change
 * bytes, then resume monitoring. A slider for lane j (0 to 7) sets the low nibble of byte 145 + j
 * to 2j + 1, then stores its value in a byte shared by two lanes: low nibble for even j, high for
 * odd j. Each change to those bytes is a read-modify-write that keeps the other nibble.
 */
#region Using Directives

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

#endregion

namespace QUAREDEX.User_Controls

{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        /// <summary>
        /// Shows the slider position as an integer in the matching text box, with s_equN mapped to
        /// tb_eq(N+1) for N from 0 to 15. It has cases for s_equ0 to s_equ7, written by the Chn1
        /// mouse-up handler, and for s_equ8 to s_equ15, written by the Chn2 one. It never touches
        /// the device. Names with an _sfp suffix match no case here, so no text box follows those
        /// sliders.
        /// </summary>
        private void slider_Chn1_TxInputEqualization_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The cast uses as, so a sender that is not a Slider yields null and reading s.Value
            // throws a NullReferenceException.
            Slider s = sender as Slider;
            // The cast truncates toward zero, so a position of 7.9 shows as 7. This matches the
            // integer the equalization write handlers send on release.
            int i = (int)s.Value;

            // Matching is by the element's Name string, so a slider renamed in the markup falls
            // out of this switch and its text box stops updating.
            switch (s.Name)
            {
                case "s_equ0":
                    {
                        tb_eq1.Text = i.ToString();
                        break;
                    }
                case "s_equ1":
                    {
                        tb_eq2.Text = i.ToString();
                        break;
                    }
                case "s_equ2":
                    {
                        tb_eq3.Text = i.ToString();
                        break;
                    }
                case "s_equ3":
                    {
                        tb_eq4.Text = i.ToString();
                        break;
                    }
                case "s_equ4":
                    {
                        tb_eq5.Text = i.ToString();
                        break;
                    }
                case "s_equ5":
                    {
                        tb_eq6.Text = i.ToString();
                        break;
                    }
                case "s_equ6":
                    {
                        tb_eq7.Text = i.ToString();
                        break;
                    }
                case "s_equ7":
                    {
                        tb_eq8.Text = i.ToString();
                        break;
                    }
                // From s_equ8 on, the text boxes belong to sliders whose device writes are done
                // only by the Chn2 mouse-up handler.
                case "s_equ8":
                    {
                        tb_eq9.Text = i.ToString();
                        break;
                    }
                case "s_equ9":
                    {
                        tb_eq10.Text = i.ToString();
                        break;
                    }
                case "s_equ10":
                    {
                        tb_eq11.Text = i.ToString();
                        break;
                    }
                case "s_equ11":
                    {
                        tb_eq12.Text = i.ToString();
                        break;
                    }
                case "s_equ12":
                    {
                        tb_eq13.Text = i.ToString();
                        break;
                    }
                case "s_equ13":
                    {
                        tb_eq14.Text = i.ToString();
                        break;
                    }
                case "s_equ14":
                    {
                        tb_eq15.Text = i.ToString();
                        break;
                    }
                case "s_equ15":
                    {
                        tb_eq16.Text = i.ToString();
                        break;
                    }
            }
        }

        /// <summary>
        /// Writes the released value of slider s_equ(8 + j) as lane j. Byte 145 + j gets low nibble
        /// 2j + 1, which sets bit 0 and puts j in bits 1 to 3. The value goes into byte 156 + j/2,
        /// in the low nibble for even j and the high nibble for odd j. Because this runs only on
        /// mouse-up, dragging produces no I2C traffic until the button is released.
        /// </summary>
        private void slider_Chn2_TxInputEqualization_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Slider s = sender as Slider;
            // value is the byte being rebuilt, i is the nibble for byte 145 + j, and nVal is the
            // slider position truncated to int.
            int value = 0;
            int i = 0;
            int nVal = (int)s.Value;

            /* Pause Monitoring */
            PauseMonitor();
            // These writes come after PauseMonitor and before any ReadAddress, so every read below
            // sees the device after them. The Chn1 handlers write 0 here. Apart from that, they
            // touch the same addresses as this handler.
            msaManager.I2CWrite(126, 1);
            msaManager.I2CWrite(127, 16);

            // A name outside s_equ8 to s_equ15 matches no case. The writes to 126 and 127 above
            // still happen, but no lane or value byte changes.
            switch (s.Name)
            {
                case "s_equ8":
                    {
                        // The high nibble of byte 145 is kept and the low nibble becomes 1. For
                        // example, a read of 34 gives 34 & 240 = 32, and 32 | 1 = 33 is written.
                        value = msaManager.ReadAddress(145) & 240;
                        i = 1;
                        value = value | i;
                        msaManager.I2CWrite(145, value);
                        // Lane 0 owns the low nibble of byte 156. nVal is ORed in unmasked, so the
                        // high nibble survives only for slider values 0 to 15. For example, a read
                        // of 200 gives 192, and a value of 6 writes 198.
                        value = msaManager.ReadAddress(156) & 240;
                        value = value | nVal;
                        msaManager.I2CWrite(156, value);
                        break;
                    }
                case "s_equ9":
                    {
                        // Lane 1 sets low nibble 3 in byte 146 and stores its value in the high
                        // nibble of byte 156, the byte whose low nibble lane 0 uses.
                        value = msaManager.ReadAddress(146) & 240;
                        i = 3;
                        value = value | i;
                        msaManager.I2CWrite(146, value);
                        // This read is not masked yet because the & 15 below keeps lane 0's low
                        // nibble and drops the old high nibble.
                        value = msaManager.ReadAddress(156);
                        // The shift moves the value into bits 4 to 7. For example, a read of 37
                        // and a value of 9 give (37 & 15) | 144 = 5 | 144 = 149.
                        nVal <<= 4;
                        value = (value & 15) | nVal;
                        msaManager.I2CWrite(156, value);
                        break;
                    }
                case "s_equ10":
                    {
                        // Lane 2 repeats the even-lane steps with byte 147 (low nibble 5) and the
                        // low nibble of byte 157.
                        value = msaManager.ReadAddress(147) & 240;
                        i = 5;
                        value = value | i;
                        msaManager.I2CWrite(147, value);
                        value = msaManager.ReadAddress(157) & 240;
                        value = value | nVal;
                        msaManager.I2CWrite(157, value);
                        break;
                    }
                case "s_equ11":
                    {
                        // Lane 3 sets low nibble 7 in byte 148 and puts its value in the high
                        // nibble of byte 157, next to lane 2.
                        value = msaManager.ReadAddress(148) & 240;
                        i = 7;
                        value = value | i;
                        msaManager.I2CWrite(148, value);
                        value = msaManager.ReadAddress(157);
                        nVal <<= 4;
                        value = (value & 15) | nVal;
                        msaManager.I2CWrite(157, value);
                        break;
                    }
                case "s_equ12":
                    {
                        // Lane 4 uses byte 149 with low nibble 9, and the low nibble of byte 158.
                        value = msaManager.ReadAddress(149) & 240;
                        i = 9;
                        value = value | i;
                        msaManager.I2CWrite(149, value);
                        value = msaManager.ReadAddress(158) & 240;
                        value = value | nVal;
                        msaManager.I2CWrite(158, value);
                        break;
                    }
                case "s_equ13":
                    {
                        // Lane 5 uses byte 150 with low nibble 11, and the high nibble of byte
                        // 158.
                        value = msaManager.ReadAddress(150) & 240;
                        i = 11;
                        value = value | i;
                        msaManager.I2CWrite(150, value);
                        value = msaManager.ReadAddress(158);
                        nVal <<= 4;
                        value = (value & 15) | nVal;
                        msaManager.I2CWrite(158, value);
                        break;
                    }
                case "s_equ14":
                    {
                        // Lane 6 uses byte 151 with low nibble 13, and the low nibble of byte 159.
                        value = msaManager.ReadAddress(151) & 240;
                        i = 13;
                        value = value | i;
                        msaManager.I2CWrite(151, value);
                        value = msaManager.ReadAddress(159) & 240;
                        value = value | nVal;
                        msaManager.I2CWrite(159, value);
                        break;
                    }
                case "s_equ15":
                    {
                        // Lane 7 writes 15 into the low nibble of byte 152, so all four low bits
                        // end up set whatever they held. A read of 96 writes 111.
                        value = msaManager.ReadAddress(152) & 240;
                        i = 15;
                        value = value | i;
                        msaManager.I2CWrite(152, value);
                        // The high nibble of byte 159 is lane 7's, and lane 6's low nibble is kept
                        // by the & 15 below.
                        value = msaManager.ReadAddress(159);
                        nVal <<= 4;
                        value = (value & 15) | nVal;
                        msaManager.I2CWrite(159, value);
                        break;
                    }
            }
            /* Resume Monitoring */
            ResumeMonitor();

        }

        /// <summary>
        /// Writes slider s_equj, and the _sfp variants of s_equ0 and s_equ1, as lane j with the
        /// same byte layout as the Chn2 equalization handler. The difference is that it writes 0 to
        /// address 126 instead of 1. Lane 0 uses byte 145 and the low nibble of byte 156, up to
        /// lane 7 with byte 152 and the high nibble of byte 159.
        /// </summary>
        private void slider_Chn1_TxInputEqualization_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Slider s = sender as Slider;
            int value = 0;
            int i = 0;
            int nVal = (int)s.Value;

            /* Pause Monitoring */
            PauseMonitor();
            // 0 here versus 1 in the Chn2 handlers is the only thing that tells the two channel
            // groups apart, because the lane and value addresses below repeat theirs.
            msaManager.I2CWrite(126, 0);
            msaManager.I2CWrite(127, 16);

            switch (s.Name)
            {
                // Two labels share one block, so s_equ0 and s_equ0_sfp produce identical writes.
                case "s_equ0":
                case "s_equ0_sfp":
                    {
                        // A read of 15 from byte 145 becomes 0 after & 240 and is written back as
                        // 1.
                        value = msaManager.ReadAddress(145) & 240;
                        i = 1;
                        value = value | i;
                        msaManager.I2CWrite(145, value);
                        // Byte 156 is the same address the Chn2 handler writes for s_equ8. The two
                        // differ only in the value written to 126 beforehand.
                        value = msaManager.ReadAddress(156) & 240;
                        value = value | nVal;
                        msaManager.I2CWrite(156, value);
                        break;
                    }
                // s_equ1 and s_equ1_sfp both drive lane 1, the high nibble of byte 156.
                case "s_equ1":
                case "s_equ1_sfp":
                    {
                        value = msaManager.ReadAddress(146) & 240;
                        i = 3;
                        value = value | i;
                        msaManager.I2CWrite(146, value);
                        value = msaManager.ReadAddress(156);
                        // For example, a value of 3 becomes 48; a read of 250 gives 250 & 15 = 10,
                        // so 58 is written.
                        nVal <<= 4;
                        value = (value & 15) | nVal;
                        msaManager.I2CWrite(156, value);
                        break;
                    }
                case "s_equ2":
                    {
                        value = msaManager.ReadAddress(147) & 240;
                        i = 5;
                        value = value | i;
                        msaManager.I2CWrite(147, value);
                        // Lane 2's value sits in the low nibble of byte 157. A read of 112 with
                        // value 4 writes 116.
                        value = msaManager.ReadAddress(157) & 240;
                        value = value | nVal;
                        msaManager.I2CWrite(157, value);
                        break;
                    }
                case "s_equ3":
                    {
                        value = msaManager.ReadAddress(148) & 240;
                        i = 7;
                        value = value | i;
                        msaManager.I2CWrite(148, value);
                        // Lane 3 reads byte 157 whole, because its own high nibble is replaced and
                        // lane 2's low nibble is kept.
                        value = msaManager.ReadAddress(157);
                        nVal <<= 4;
                        value = (value & 15) | nVal;
                        msaManager.I2CWrite(157, value);
                        break;
                    }
                case "s_equ4":
                    {
                        value = msaManager.ReadAddress(149) & 240;
                        i = 9;
                        value = value | i;
                        msaManager.I2CWrite(149, value);
                        // Lane 4's value goes into the low nibble of byte 158 after byte 149's low
                        // nibble is set to 9.
                        value = msaManager.ReadAddress(158) & 240;
                        value = value | nVal;
                        msaManager.I2CWrite(158, value);
                        break;
                    }
                case "s_equ5":
                    {
                        value = msaManager.ReadAddress(150) & 240;
                        i = 11;
                        value = value | i;
                        msaManager.I2CWrite(150, value);
                        // Lane 5 shares byte 158 with lane 4 and takes the high nibble.
                        value = msaManager.ReadAddress(158);
                        nVal <<= 4;
                        value = (value & 15) | nVal;
                        msaManager.I2CWrite(158, value);
                        break;
                    }
                case "s_equ6":
                    {
                        value = msaManager.ReadAddress(151) & 240;
                        i = 13;
                        value = value | i;
                        msaManager.I2CWrite(151, value);
                        // Lane 6's value goes into the low nibble of byte 159.
                        value = msaManager.ReadAddress(159) & 240;
                        value = value | nVal;
                        msaManager.I2CWrite(159, value);
                        break;
                    }
                case "s_equ7":
                    {
                        value = msaManager.ReadAddress(152) & 240;
                        i = 15;
                        value = value | i;
                        msaManager.I2CWrite(152, value);
                        // Lane 7 fills the high nibble of byte 159. A read of 7 with value 2
                        // writes 32 | 7 = 39.
                        value = msaManager.ReadAddress(159);
                        nVal <<= 4;
                        value = (value & 15) | nVal;
                        msaManager.I2CWrite(159, value);
                        break;
                    }
            }
            /* Resume Monitoring */
            ResumeMonitor();

        }


        /// <summary>
        /// Writes post-cursor slider s_post(8 + j) as lane j. The lane bytes 145 to 152 are the
        /// same as for equalization, but the value bytes are 166 to 169 instead of 156 to 159.
        /// Everything from the cast on runs inside a try. Any exception is caught and discarded,
        /// ResumeMonitor is called in the catch, and it is called again after the catch.
        /// </summary>
        private void slider_Chn2_RxOutputPost_cursor_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            // An exception stops the remaining writes partway. Bytes already written, such as 126,
            // 127 or the lane byte, keep their new values.
            try
            {
                Slider s = sender as Slider;
                int value = 0;
                int i = 0;
                // The position is truncated, so 3.7 writes 3 even though the post-cursor text box
                // shows 3.7.
                int nVal = (int)s.Value;

                /* Pause Monitoring */
                PauseMonitor();
                // The same 126 and 127 writes as the Chn2 equalization handler, made before any
                // read.
                msaManager.I2CWrite(126, 1);
                msaManager.I2CWrite(127, 16);

                switch (s.Name)
                {
                    // Lane 0 sets low nibble 1 in byte 145 and puts its value in the low nibble of
                    // byte 166.
                    case "s_post8":
                        {
                            value = msaManager.ReadAddress(145) & 240;
                            i = 1;
                            value = value | i;
                            msaManager.I2CWrite(145, value);
                            // For example, a read of 96 and a value of 4 give 96 & 240 = 96, and
                            // 96 | 4 = 100.
                            value = msaManager.ReadAddress(166) & 240;
                            value = value | nVal;
                            msaManager.I2CWrite(166, value);
                            break;
                        }
                    case "s_post9":
                        {
                            value = msaManager.ReadAddress(146) & 240;
                            i = 3;
                            value = value | i;
                            msaManager.I2CWrite(146, value);
                            // Lane 1 shares byte 166 with lane 0. The read is taken whole so lane
                            // 0's low nibble can be kept.
                            value = msaManager.ReadAddress(166);
                            // For example, a value of 5 becomes 80; a read of 100 keeps 100 & 15 =
                            // 4, so 84 is written.
                            nVal <<= 4;
                            value = (value & 15) | nVal;
                            msaManager.I2CWrite(166, value);
                            break;
                        }
                    case "s_post10":
                        {
                            // Lane 2 pairs byte 147 (low nibble 5) with the low nibble of byte
                            // 167.
                            value = msaManager.ReadAddress(147) & 240;
                            i = 5;
                            value = value | i;
                            msaManager.I2CWrite(147, value);
                            value = msaManager.ReadAddress(167) & 240;
                            value = value | nVal;
                            msaManager.I2CWrite(167, value);
                            break;
                        }
                    case "s_post11":
                        {
                            // Lane 3 pairs byte 148 (low nibble 7) with the high nibble of byte
                            // 167.
                            value = msaManager.ReadAddress(148) & 240;
                            i = 7;
                            value = value | i;
                            msaManager.I2CWrite(148, value);
                            value = msaManager.ReadAddress(167);
                            nVal <<= 4;
                            value = (value & 15) | nVal;
                            msaManager.I2CWrite(167, value);
                            break;
                        }
                    case "s_post12":
                        {
                            // Lane 4 pairs byte 149 (low nibble 9) with the low nibble of byte
                            // 168.
                            value = msaManager.ReadAddress(149) & 240;
                            i = 9;
                            value = value | i;
                            msaManager.I2CWrite(149, value);
                            value = msaManager.ReadAddress(168) & 240;
                            value = value | nVal;
                            msaManager.I2CWrite(168, value);
                            break;
                        }
                    case "s_post13":
                        {
                            // Lane 5 pairs byte 150 (low nibble 11) with the high nibble of byte
                            // 168.
                            value = msaManager.ReadAddress(150) & 240;
                            i = 11;
                            value = value | i;
                            msaManager.I2CWrite(150, value);
                            value = msaManager.ReadAddress(168);
                            nVal <<= 4;
                            value = (value & 15) | nVal;
                            msaManager.I2CWrite(168, value);
                            break;
                        }
                    case "s_post14":
                        {
                            // Lane 6 pairs byte 151 (low nibble 13) with the low nibble of byte
                            // 169.
                            value = msaManager.ReadAddress(151) & 240;
                            i = 13;
                            value = value | i;
                            msaManager.I2CWrite(151, value);
                            value = msaManager.ReadAddress(169) & 240;
                            value = value | nVal;
                            msaManager.I2CWrite(169, value);
                            break;
                        }
                    case "s_post15":
                        {
                            // Lane 7 pairs byte 152 (low nibble 15) with the high nibble of byte
                            // 169.
                            value = msaManager.ReadAddress(152) & 240;
                            i = 15;
                            value = value | i;
                            msaManager.I2CWrite(152, value);
                            value = msaManager.ReadAddress(169);
                            nVal <<= 4;
                            value = (value & 15) | nVal;
                            msaManager.I2CWrite(169, value);
                            break;
                        }
                }

            }
            catch (Exception)
            {
                /* Resume Monitoring */
                ResumeMonitor();
            }
            /* Resume Monitoring */
            ResumeMonitor();

        }


        /// <summary>
        /// Writes post-cursor slider s_postj, and the _sfp variants of s_post0 and s_post1, as lane
        /// j to bytes 145 + j and 166 + j/2. The only difference from the Chn2 post-cursor handler
        /// is the 0 written to address 126. Exceptions are handled the same way, with ResumeMonitor
        /// called in the catch and again after it.
        /// </summary>
        private void slider_Chn1_RxOutputPost_cursor_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                Slider s = sender as Slider;
                int value = 0;
                int i = 0;
                int nVal = (int)s.Value;

                /* Pause Monitoring */
                PauseMonitor();
                // 0 marks this as the Chn1 path. Every other address written below matches the
                // Chn2 post-cursor handler.
                msaManager.I2CWrite(126, 0);
                msaManager.I2CWrite(127, 16);

                switch (s.Name)
                {
                    // s_post0 and s_post0_sfp share this block and write identical bytes.
                    case "s_post0":
                    case "s_post0_sfp":
                        {
                            value = msaManager.ReadAddress(145) & 240;
                            i = 1;
                            value = value | i;
                            msaManager.I2CWrite(145, value);
                            // A read of 255 gives 240; with value 0, the low nibble is cleared and
                            // 240 is written.
                            value = msaManager.ReadAddress(166) & 240;
                            value = value | nVal;
                            msaManager.I2CWrite(166, value);
                            break;
                        }
                    // s_post1 and its _sfp variant both write the high nibble of byte 166.
                    case "s_post1":
                    case "s_post1_sfp":
                        {
                            value = msaManager.ReadAddress(146) & 240;
                            i = 3;
                            value = value | i;
                            msaManager.I2CWrite(146, value);
                            value = msaManager.ReadAddress(166);
                            // A value of 15 becomes 240, the largest value the high nibble holds.
                            nVal <<= 4;
                            value = (value & 15) | nVal;
                            msaManager.I2CWrite(166, value);
                            break;
                        }
                    case "s_post2":
                        {
                            value = msaManager.ReadAddress(147) & 240;
                            i = 5;
                            value = value | i;
                            msaManager.I2CWrite(147, value);
                            // Lane 2's value replaces the low nibble of byte 167.
                            value = msaManager.ReadAddress(167) & 240;
                            value = value | nVal;
                            msaManager.I2CWrite(167, value);
                            break;
                        }
                    case "s_post3":
                        {
                            value = msaManager.ReadAddress(148) & 240;
                            i = 7;
                            value = value | i;
                            msaManager.I2CWrite(148, value);
                            // Lane 3 keeps lane 2's low nibble of byte 167 and replaces the high
                            // nibble.
                            value = msaManager.ReadAddress(167);
                            nVal <<= 4;
                            value = (value & 15) | nVal;
                            msaManager.I2CWrite(167, value);
                            break;
                        }
                    case "s_post4":
                        {
                            value = msaManager.ReadAddress(149) & 240;
                            i = 9;
                            value = value | i;
                            msaManager.I2CWrite(149, value);
                            // Lane 4's value replaces the low nibble of byte 168.
                            value = msaManager.ReadAddress(168) & 240;
                            value = value | nVal;
                            msaManager.I2CWrite(168, value);
                            break;
                        }
                    case "s_post5":
                        {
                            value = msaManager.ReadAddress(150) & 240;
                            i = 11;
                            value = value | i;
                            msaManager.I2CWrite(150, value);
                            // Lane 5 keeps lane 4's low nibble of byte 168.
                            value = msaManager.ReadAddress(168);
                            nVal <<= 4;
                            value = (value & 15) | nVal;
                            msaManager.I2CWrite(168, value);
                            break;
                        }
                    case "s_post6":
                        {
                            value = msaManager.ReadAddress(151) & 240;
                            i = 13;
                            value = value | i;
                            msaManager.I2CWrite(151, value);
                            // Lane 6's value replaces the low nibble of byte 169.
                            value = msaManager.ReadAddress(169) & 240;
                            value = value | nVal;
                            msaManager.I2CWrite(169, value);
                            break;
                        }
                    case "s_post7":
                        {
                            value = msaManager.ReadAddress(152) & 240;
                            i = 15;
                            value = value | i;
                            msaManager.I2CWrite(152, value);
                            // Lane 7 keeps lane 6's low nibble of byte 169 and writes its own
                            // value into the high nibble.
                            value = msaManager.ReadAddress(169);
                            nVal <<= 4;
                            value = (value & 15) | nVal;
                            msaManager.I2CWrite(169, value);
                            break;
                        }
                }

            }
            catch (Exception)
            {
                /* Resume Monitoring */
                ResumeMonitor();
            }
            /* Resume Monitoring */
            ResumeMonitor();

        }

        /// <summary>
        /// Writes pre-cursor slider s_pre(8 + j) as lane j to bytes 145 + j and 162 + j/2, storing
        /// twice the slider position. Each half unit of position is one register step: 2.5 writes
        /// 5, and 7.5 writes 15, the largest value that fits a nibble. Exceptions are handled as in
        /// the post-cursor handlers.
        /// </summary>
        private void slider_Chn2_RxOutputPre_cursor_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                Slider s = sender as Slider;
                int value = 0;
                int i = 0;
                // Doubling happens before truncation, so 1.5 writes 3, while 2.3 gives 4.6 and
                // writes 4.
                int nVal = (int)(s.Value * 2);

                /* Pause Monitoring */
                PauseMonitor();
                // The same 126 and 127 writes as the other Chn2 handlers, made before the reads
                // below.
                msaManager.I2CWrite(126, 1);
                msaManager.I2CWrite(127, 16);

                switch (s.Name)
                {
                    // Lane 0 sets low nibble 1 in byte 145 and stores the doubled value in the low
                    // nibble of byte 162.
                    case "s_pre8":
                        {
                            value = msaManager.ReadAddress(145) & 240;
                            i = 1;
                            value = value | i;
                            msaManager.I2CWrite(145, value);
                            value = msaManager.ReadAddress(162) & 240;
                            // For example, a read of 17 and a position of 3.0 give nVal 6; 17 &
                            // 240 = 16, so 22 is written.
                            value = value | nVal;
                            msaManager.I2CWrite(162, value);
                            break;
                        }
                    case "s_pre9":
                        {
                            value = msaManager.ReadAddress(146) & 240;
                            i = 3;
                            value = value | i;
                            msaManager.I2CWrite(146, value);
                            value = msaManager.ReadAddress(162);
                            // The doubled value is shifted, so a position of 1.5 gives 3 and then
                            // 48.
                            nVal <<= 4;
                            value = (value & 15) | nVal;
                            msaManager.I2CWrite(162, value);
                            break;
                        }
                    case "s_pre10":
                        {
                            value = msaManager.ReadAddress(147) & 240;
                            i = 5;
                            value = value | i;
                            msaManager.I2CWrite(147, value);
                            // Lane 2 stores the doubled value in the low nibble of byte 163.
                            value = msaManager.ReadAddress(163) & 240;
                            value = value | nVal;
                            msaManager.I2CWrite(163, value);
                            break;
                        }
                    case "s_pre11":
                        {
                            value = msaManager.ReadAddress(148) & 240;
                            i = 7;
                            value = value | i;
                            msaManager.I2CWrite(148, value);
                            // Lane 3 keeps lane 2's low nibble of byte 163 and takes the high
                            // nibble.
                            value = msaManager.ReadAddress(163);
                            nVal <<= 4;
                            value = (value & 15) | nVal;
                            msaManager.I2CWrite(163, value);
                            break;
                        }
                    case "s_pre12":
                        {
                            value = msaManager.ReadAddress(149) & 240;
                            i = 9;
                            value = value | i;
                            msaManager.I2CWrite(149, value);
                            // Lane 4 stores the doubled value in the low nibble of byte 164.
                            value = msaManager.ReadAddress(164) & 240;
                            value = value | nVal;
                            msaManager.I2CWrite(164, value);
                            break;
                        }
                    case "s_pre13":
                        {
                            value = msaManager.ReadAddress(150) & 240;
                            i = 11;
                            value = value | i;
                            msaManager.I2CWrite(150, value);
                            // Lane 5 takes the high nibble of byte 164.
                            value = msaManager.ReadAddress(164);
                            nVal <<= 4;
                            value = (value & 15) | nVal;
                            msaManager.I2CWrite(164, value);
                            break;
                        }
                    case "s_pre14":
                        {
                            value = msaManager.ReadAddress(151) & 240;
                            i = 13;
                            value = value | i;
                            msaManager.I2CWrite(151, value);
                            // Lane 6 stores the doubled value in the low nibble of byte 165.
                            value = msaManager.ReadAddress(165) & 240;
                            value = value | nVal;
                            msaManager.I2CWrite(165, value);
                            break;
                        }
                    case "s_pre15":
                        {
                            value = msaManager.ReadAddress(152) & 240;
                            i = 15;
                            value = value | i;
                            msaManager.I2CWrite(152, value);
                            // Lane 7 takes the high nibble of byte 165.
                            value = msaManager.ReadAddress(165);
                            nVal <<= 4;
                            value = (value & 15) | nVal;
                            msaManager.I2CWrite(165, value);
                            break;
                        }
                }

            }
            catch (Exception)
            {
                /* Resume Monitoring */
                ResumeMonitor();
            }
            /* Resume Monitoring */
            ResumeMonitor();

        }

        /// <summary>
        /// Writes pre-cursor slider s_prej as lane j to bytes 145 + j and 162 + j/2 with the
        /// doubled position, after writing 0 to address 126. Unlike the Chn1 equalization and
        /// post-cursor handlers, it has no case label with an _sfp suffix.
        /// </summary>
        private void slider_Chn1_RxOutputPre_cursor_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                Slider s = sender as Slider;
                int value = 0;
                int i = 0;
                // For example, a position of 0.5 writes 1, and 0 writes 0.
                int nVal = (int)(s.Value * 2);

                /* Pause Monitoring */
                PauseMonitor();
                // 0 here is the Chn1 counterpart of the 1 written by the Chn2 pre-cursor handler.
                msaManager.I2CWrite(126, 0);
                msaManager.I2CWrite(127, 16);

                switch (s.Name)
                {
                    case "s_pre0":
                        {
                            value = msaManager.ReadAddress(145) & 240;
                            i = 1;
                            value = value | i;
                            msaManager.I2CWrite(145, value);
                            // For example, a read of 160 and a position of 4.0 give nVal 8, so 160
                            // | 8 = 168 is written.
                            value = msaManager.ReadAddress(162) & 240;
                            value = value | nVal;
                            msaManager.I2CWrite(162, value);
                            break;
                        }
                    case "s_pre1":
                        {
                            value = msaManager.ReadAddress(146) & 240;
                            i = 3;
                            value = value | i;
                            msaManager.I2CWrite(146, value);
                            // Lane 1 reads byte 162 whole so that lane 0's low nibble survives the
                            // & 15 below.
                            value = msaManager.ReadAddress(162);
                            // For example, a position of 2.0 gives nVal 4, shifted to 64.
                            nVal <<= 4;
                            value = (value & 15) | nVal;
                            msaManager.I2CWrite(162, value);
                            break;
                        }
                    case "s_pre2":
                        {
                            value = msaManager.ReadAddress(147) & 240;
                            i = 5;
                            value = value | i;
                            msaManager.I2CWrite(147, value);
                            // Lane 2's doubled value goes into the low nibble of byte 163.
                            value = msaManager.ReadAddress(163) & 240;
                            value = value | nVal;
                            msaManager.I2CWrite(163, value);
                            break;
                        }
                    case "s_pre3":
                        {
                            value = msaManager.ReadAddress(148) & 240;
                            i = 7;
                            value = value | i;
                            msaManager.I2CWrite(148, value);
                            // Lane 3 keeps lane 2's nibble in byte 163.
                            value = msaManager.ReadAddress(163);
                            nVal <<= 4;
                            value = (value & 15) | nVal;
                            msaManager.I2CWrite(163, value);
                            break;
                        }
                    case "s_pre4":
                        {
                            value = msaManager.ReadAddress(149) & 240;
                            i = 9;
                            value = value | i;
                            msaManager.I2CWrite(149, value);
                            // Lane 4's doubled value goes into the low nibble of byte 164.
                            value = msaManager.ReadAddress(164) & 240;
                            value = value | nVal;
                            msaManager.I2CWrite(164, value);
                            break;
                        }
                    case "s_pre5":
                        {
                            value = msaManager.ReadAddress(150) & 240;
                            i = 11;
                            value = value | i;
                            msaManager.I2CWrite(150, value);
                            // Lane 5 keeps lane 4's nibble in byte 164.
                            value = msaManager.ReadAddress(164);
                            nVal <<= 4;
                            value = (value & 15) | nVal;
                            msaManager.I2CWrite(164, value);
                            break;
                        }
                    case "s_pre6":
                        {
                            value = msaManager.ReadAddress(151) & 240;
                            i = 13;
                            value = value | i;
                            msaManager.I2CWrite(151, value);
                            // Lane 6's doubled value goes into the low nibble of byte 165.
                            value = msaManager.ReadAddress(165) & 240;
                            value = value | nVal;
                            msaManager.I2CWrite(165, value);
                            break;
                        }
                    case "s_pre7":
                        {
                            value = msaManager.ReadAddress(152) & 240;
                            i = 15;
                            value = value | i;
                            msaManager.I2CWrite(152, value);
                            // Lane 7 keeps lane 6's nibble in byte 165.
                            value = msaManager.ReadAddress(165);
                            nVal <<= 4;
                            value = (value & 15) | nVal;
                            msaManager.I2CWrite(165, value);
                            break;
                        }
                }

            }
            catch (Exception)
            {
                /* Resume Monitoring */
                ResumeMonitor();
            }
            /* Resume Monitoring */
            ResumeMonitor();
        }



        /// <summary>
        /// Shows the raw position of s_preN in tb_pre(N+1), for N from 0 to 15, not the doubled
        /// value the write handlers send. double.ToString uses the current culture, so 2.5 can show
        /// as 2,5 where the decimal separator is a comma.
        /// </summary>
        private void slider_Chn1_RxOutputPre_cursor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider s = sender as Slider;
            // Kept as double so that half positions show. A position of 2.5 displays 2.5 while
            // release writes 5.
            double d = s.Value;

            switch (s.Name)
            {
                case "s_pre0":
                    {
                        tb_pre1.Text = d.ToString();
                        break;
                    }
                case "s_pre1":
                    {
                        tb_pre2.Text = d.ToString();
                        break;
                    }
                case "s_pre2":
                    {
                        tb_pre3.Text = d.ToString();
                        break;
                    }
                case "s_pre3":
                    {
                        tb_pre4.Text = d.ToString();
                        break;
                    }
                case "s_pre4":
                    {
                        tb_pre5.Text = d.ToString();
                        break;
                    }
                case "s_pre5":
                    {
                        tb_pre6.Text = d.ToString();
                        break;
                    }
                case "s_pre6":
                    {
                        tb_pre7.Text = d.ToString();
                        break;
                    }
                case "s_pre7":
                    {
                        tb_pre8.Text = d.ToString();
                        break;
                    }
                // s_pre8 to s_pre15 are the names the Chn2 pre-cursor handler writes.
                case "s_pre8":
                    {
                        tb_pre9.Text = d.ToString();
                        break;
                    }
                case "s_pre9":
                    {
                        tb_pre10.Text = d.ToString();
                        break;
                    }
                case "s_pre10":
                    {
                        tb_pre11.Text = d.ToString();
                        break;
                    }
                case "s_pre11":
                    {
                        tb_pre12.Text = d.ToString();
                        break;
                    }
                case "s_pre12":
                    {
                        tb_pre13.Text = d.ToString();
                        break;
                    }
                case "s_pre13":
                    {
                        tb_pre14.Text = d.ToString();
                        break;
                    }
                case "s_pre14":
                    {
                        tb_pre15.Text = d.ToString();
                        break;
                    }
                case "s_pre15":
                    {
                        tb_pre16.Text = d.ToString();
                        break;
                    }
            }
        }

        /// <summary>
        /// Shows the position of s_postN in tb_post(N+1) for N from 0 to 7 only. s_post8 to
        /// s_post15, which the Chn2 post-cursor handler writes, and the _sfp names match no case
        /// here. The text shows the full double, while release writes the truncated int, so 3.7
        /// shows but 3 is written.
        /// </summary>
        private void slider_Chn1_RxOutputPost_cursor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider s = sender as Slider;
            double d = s.Value;

            switch (s.Name)
            {
                case "s_post0":
                    {
                        tb_post1.Text = d.ToString();
                        break;
                    }
                case "s_post1":
                    {
                        tb_post2.Text = d.ToString();
                        break;
                    }
                case "s_post2":
                    {
                        tb_post3.Text = d.ToString();
                        break;
                    }
                case "s_post3":
                    {
                        tb_post4.Text = d.ToString();
                        break;
                    }
                case "s_post4":
                    {
                        tb_post5.Text = d.ToString();
                        break;
                    }
                case "s_post5":
                    {
                        tb_post6.Text = d.ToString();
                        break;
                    }
                case "s_post6":
                    {
                        tb_post7.Text = d.ToString();
                        break;
                    }
                case "s_post7":
                    {
                        tb_post8.Text = d.ToString();
                        break;
                    }
            }
        }

        /// <summary>
        /// Writes the Rx_amp15 index into the high nibble of byte 173. First it sets the low nibble
        /// of byte 152 to 15, the same value the lane 7 slider handlers use, after writing 1 to
        /// address 126 and 16 to 127. Indexes 0 to 3 give nibble values 0 to 3. With no selection
        /// (index -1) or any other index, byte 152 is still written, but byte 173 is not.
        /// </summary>
        private void CB_Chn16_RxOutputDisable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // nVal carries only the constant 15 for byte 152. i is assigned in every case before
            // use.
            int value = 0;
            int i;
            int nVal = 0;

            /* Pause Monitoring */
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.I2CWrite(127, 16);

            // 15 fills the low nibble, so a read of 64 writes 79, and a read of 79 is left as is.
            value = msaManager.ReadAddress(152) & 240;
            nVal = 15;
            value = value | nVal;
            msaManager.I2CWrite(152, value);
            // The index comes from Rx_amp15, not from sender, so the switch follows that combo box
            // whichever control raised the event.
            switch (Rx_amp15.SelectedIndex)
            {
                case 0:
                    {
                        // & 15 keeps the low nibble, which the lane 15 handler writes from
                        // Rx_amp14, so the two handlers share byte 173 without overwriting each
                        // other's field.
                        value = msaManager.ReadAddress(173) & 15;
                        i = 0;
                        // Shifting 0 still gives 0, so index 0 clears the high nibble. A read of
                        // 58 writes 10.
                        i <<= 4;
                        value = value | i;
                        msaManager.I2CWrite(173, value);
                        break;
                    }
                case 1:
                    {
                        value = msaManager.ReadAddress(173) & 15;
                        i = 1;
                        // Index 1 becomes 16. A read of 58 keeps 10 and writes 26.
                        i <<= 4;
                        value = value | i;
                        msaManager.I2CWrite(173, value);
                        break;
                    }
                case 2:
                    {
                        value = msaManager.ReadAddress(173) & 15;
                        i = 2;
                        // Index 2 becomes 32. A read of 255 keeps 15 and writes 47.
                        i <<= 4;
                        value = value | i;
                        msaManager.I2CWrite(173, value);
                        break;
                    }
                case 3:
                    {
                        value = msaManager.ReadAddress(173) & 15;
                        i = 3;
                        // Index 3 becomes 48, the largest value this switch produces, with bits 4
                        // and 5 set.
                        i <<= 4;
                        value = value | i;
                        msaManager.I2CWrite(173, value);
                        break;
                    }
            }

            /* Resume Monitoring */
            ResumeMonitor();
        }

        /// <summary>
        /// Follows the same steps as the handler above for lane 15. It sets byte 151's low nibble
        /// to 13 and writes the amplitude index into the low nibble of byte 173.
        /// </summary>
        private void CB_Chn15_RxOutputDisable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // nVal carries only the constant 13, and i is assigned in each case before use.
            int value = 0;
            int i;
            int nVal = 0;

            /* Pause Monitoring */
            PauseMonitor();
            // The same writes to 126 and 127 as the Chn16 handler and the Chn2 slider handlers.
            msaManager.I2CWrite(126, 1);
            msaManager.I2CWrite(127, 16);

            // The low nibble of byte 151 is set to 13 and the high nibble is kept, before byte 173
            // is touched.
            value = msaManager.ReadAddress(151) & 240;
            // 13 is also the low nibble the lane 6 slider handlers put in byte 151.
            nVal = 13;
            value = value | nVal;
            msaManager.I2CWrite(151, value);
            // Indexes 0 to 3 give low-nibble values 0 to 3, and the high nibble is kept. Any other
            // index leaves byte 173 unchanged.
            switch (Rx_amp14.SelectedIndex)
            {
                case 0:
                    {
                        // The high nibble kept here is the one the Chn16 handler sets from
                        // Rx_amp15. A read of 58 with index 0 writes 48.
                        value = msaManager.ReadAddress(173) & 240;
                        i = 0;
                        value = value | i;
                        msaManager.I2CWrite(173, value);
                        break;
                    }
                case 1:
                    {
                        value = msaManager.ReadAddress(173) & 240;
                        // Unlike the Chn16 handler, the index is not shifted, because it lives in
                        // the low nibble. A read of 58 writes 49.
                        i = 1;
                        value = value | i;
                        msaManager.I2CWrite(173, value);
                        break;
                    }
                case 2:
                    {
                        value = msaManager.ReadAddress(173) & 240;
                        // A read of 255 keeps 240 and writes 242.
                        i = 2;
                        value = value | i;
                        msaManager.I2CWrite(173, value);
                        break;
                    }
                case 3:
                    {
                        value = msaManager.ReadAddress(173) & 240;
                        // A read of 200 keeps 192 and writes 195.
                        i = 3;
                        value = value | i;
                        msaManager.I2CWrite(173, value);
                        break;
                    }
            }

            /* Resume Monitoring */
            ResumeMonitor();

        }
    }
}
