/*
 * Dialog that edits a delay in whole numbers. Callers read delay after it closes. Only a value of
 * zero or more closes the window; bad input resets delay to 0 and keeps the dialog open.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace OSFP_GUI
{
    public partial class DelayWindow : Window
    {

        public int delay = 0;
        public DelayWindow(int delay)
        {
            InitializeComponent();

            this.delay = delay;
            txt_delay.Text = delay.ToString();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                // Non-numeric text throws FormatException, and text beyond the int range, such as
                // "3000000000", throws OverflowException; both are caught below.
                delay = Convert.ToInt32(txt_delay.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Invalid value. Delay must be a positive integer.", "OSFP Host", MessageBoxButton.OK, MessageBoxImage.Error);
                txt_delay.Text = "0";
                delay = 0;
                return;
            }

            // Zero passes this check and closes the window, even though the message asks for a
            // positive number.
            if (delay < 0)
            {
                MessageBox.Show("Invalid value. Delay must be a positive integer.", "OSFP Host", MessageBoxButton.OK, MessageBoxImage.Error);
                txt_delay.Text = "0";
                delay = 0;
            }
            else
                Close();
        }
    }
}
