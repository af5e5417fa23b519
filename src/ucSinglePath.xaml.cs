using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucSinglePath.xaml
    /// </summary>
    public partial class ucSinglePath : UserControl
    {
        winGartevelPath path = new winGartevelPath();
        public ucSinglePath()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Entries made this way remove themselves through the winGartevelPath passed in.
        /// </summary>
        public ucSinglePath(winGartevelPath _Path)
        {
            InitializeComponent();
            path = _Path;
        }

        private void btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            // With the parameterless constructor, path is a separate new instance.
            path.RemovePath(this);
        }

    }
}
