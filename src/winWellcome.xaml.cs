/*
 * A plain window that closes when OK is clicked and can be dragged by holding the left mouse
 * button anywhere on it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Windows.Input;
using System.Windows.Media.Effects;


namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for winWellcome.xaml
    /// </summary>
    public partial class winWellcome : Window
    {
        public winWellcome()
        {
            InitializeComponent();
        }

        private void btnOk_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            this.DragMove();
        }
    }
}
