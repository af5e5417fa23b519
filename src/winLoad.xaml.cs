/*
 * A plain window that only builds its XAML content and forces a layout pass when created.
 */
using System.Windows;
using System.Windows.Controls;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for winLoad.xaml
    /// </summary>
    public partial class winLoad : Window
    {
        public winLoad()
        {
            InitializeComponent();
            this.UpdateLayout();
        }
    }
}
