/*
 * WPF value converter that turns a ListViewItem into its one-based position in its owning
 * ListView, returned as a string; a null value gives "0".
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Animation;
namespace SendMessageProject.Classes
{
    public class csAutoRowListView : IValueConverter
    {
        public Object Convert(Object value, Type TargetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                ListViewItem Item = (ListViewItem)value;
                ListView listView = ItemsControl.ItemsControlFromItemContainer(Item) as ListView;
                // IndexFromContainer is zero-based, so the third item gives 2 and shows "3"; an
                // item the generator does not know gives -1 and shows "0". A value that is not a
                // ListViewItem fails the cast.
                int index = listView.ItemContainerGenerator.IndexFromContainer(Item) + 1;
                return index.ToString();
            }
            else return "0";
        }

        /// <summary>
        /// Only one-way use is supported; converting back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
