using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace QUAREDEX
{
    /// <summary>
    /// Small window showing the program's name and version, opened from the About button.
    /// </summary>
    public class AboutBox : Window
    {
        /// <summary>
        /// Builds the window from the name and version of the running assembly.
        /// </summary>
        public AboutBox()
        {
            AssemblyName program = Assembly.GetExecutingAssembly().GetName();
            Title = "About " + program.Name;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Content = new TextBlock
            {
                Text = program.Name + "\nVersion " + program.Version,
                Margin = new Thickness(20)
            };
        }
    }
}
