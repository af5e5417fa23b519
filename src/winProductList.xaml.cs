/*
 * Shows the products returned by Asan.Product.GetProduct for the folder in the AsanPath setting as
 * a searchable, checkable list. Products whose code appears as a line in ProductChecked.txt start
 * out checked. Selecting passes the result out through static fields rather than a return value:
 * ProductCode gets the checked codes, and StartDateProduct and EndDateProduct get the two picked
 * dates, or null unless both are set. Cancel resets those fields to an empty list and nulls.
 * Constructing with the bool overload hides the invoice date panel, whatever value is passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SendMessageProject.Classes;
using System.Windows.Input;
using Asan;
using System.Threading;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for winProductList.xaml
    /// </summary>
    public partial class winProductList : Window
    {
        /// <summary>
        /// Public static, so the chosen codes remain after the window closes. Select sets it and
        /// cancel resets it.
        /// </summary>
        public static List<string> ProductCode = new List<string>();
        public static DateTime? StartDateProduct = null, EndDateProduct = null;
        /// <summary>
        /// The full product list, loaded once. Searches build new lists from it that hold the same
        /// csProductList objects, so checks made while filtered stay on the objects themselves.
        /// </summary>
        List<csProductList> lstProduct = new List<csProductList>();
        public winProductList()
        {
            InitializeComponent();
            stpFactorDate.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Flag's value is never read. Using this overload at all is what hides stpFactorDate.
        /// </summary>
        public winProductList(bool Flag)
        {
            InitializeComponent();
            stpFactorDate.Visibility = System.Windows.Visibility.Hidden;
        }

        private void lstProductList_Loaded_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                winLoading.Loaded += (a, c) => { winLoading.Show(); };
                winLoading.Show();
                // A backslash is appended to the configured folder before it is passed on.
                var productList = Asan.Product.GetProduct(Properties.Settings.Default.AsanPath.ToString() + "\\");
                List<string> lines = new List<string>();
                // The relative path is resolved against the current working directory. When the
                // file is missing, no product starts checked.
                if (System.IO.File.Exists("ProductChecked.txt"))
                {
                    lines = System.IO.File.ReadAllLines("ProductChecked.txt").ToList();
                }
                foreach (var item in productList)
                {
                    // Matching compares whole lines with the code text exactly, so a line with
                    // extra spaces does not match.
                    if (lines.Contains(item.Code.ToString()))
                        lstProduct.Add(new csProductList(item.Name.ToString(), item.Code.ToString(), true));
                    else
                        lstProduct.Add(new csProductList(item.Name.ToString(), item.Code.ToString(), false));
                }
                lstProductList.ItemsSource = null;
                lstProductList.ItemsSource = lstProduct;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
            finally { winLoading.Close(); }
        }

        private void btnSelect_Click_1(object sender, RoutedEventArgs e)
        {
            SelectedProduct();
        }

        void SelectedProduct()
        {
            winLoad winLoading = new winLoad();
            try
            {

                winLoading.Loaded += (a, c) => { winLoading.Show(); };
                winLoading.Show();
                // Resetting the text raises txtSearchProduct_TextChanged_1, which puts the full
                // lstProduct back as the source, so checked items are collected from every product
                // and not only from the filtered view.
                txtSearchProduct.Text = "جستجوی کالا بر اساس نام و سریال";
                // Dates are kept only when both pickers have a value. A single date is treated as
                // no range.
                if (dtpStartDate.SelectedDateTime.HasValue && dtpEndDate.SelectedDateTime.HasValue)
                {
                    StartDateProduct = dtpStartDate.SelectedDateTime.Value;
                    EndDateProduct = dtpEndDate.SelectedDateTime.Value;
                }
                else
                {
                    StartDateProduct = null;
                    EndDateProduct = null;
                }
                ProductCode = (lstProductList.ItemsSource as List<csProductList>).Where(p => p.Active == true).Select(z => z.ProductCode).ToList();
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
            finally { winLoading.Close(); }
        }

        private void btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            ProductCode = new List<string>();
            StartDateProduct = null;
            EndDateProduct = null;
            this.Close();
        }

        private void txtSearchProduct_GotFocus_1(object sender, RoutedEventArgs e)
        {
            // The placeholder text stands for an empty search: focusing the box clears it, and
            // leaving it empty puts it back.
            if (txtSearchProduct.Text.Trim() == "جستجوی کالا بر اساس نام و سریال")
            {
                txtSearchProduct.Text = "";
            }
        }

        private void txtSearchProduct_LostFocus_1(object sender, RoutedEventArgs e)
        {
            if (txtSearchProduct.Text.Trim() == "")
            {
                txtSearchProduct.Text = "جستجوی کالا بر اساس نام و سریال";
            }
        }

        private void lstProductList_MouseDoubleClick_1(object sender, MouseButtonEventArgs e)
        {

        }

        private void txtSearchProduct_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Guards against the list control not being assigned yet when the text first
                // changes.
                if (lstProductList != null)
                {
                    // Each change of the search text puts the select-all box into its
                    // indeterminate state.
                    chkCheck.IsChecked = null;
                    if (txtSearchProduct.Text.Trim() != "" && txtSearchProduct.Text != "جستجوی کالا بر اساس نام و سریال")
                    {
                        lstProductList.ItemsSource = null;
                        // Case-insensitive substring match on name or code, so typing ab matches a
                        // code AB12.
                        lstProductList.ItemsSource = lstProduct.Where(q => q.ProductName.ToLower().Trim().Contains(txtSearchProduct.Text.Trim().ToLower()) || q.ProductCode.ToLower().Trim().Contains(txtSearchProduct.Text.Trim().ToLower())).ToList();
                    }
                    else
                    {
                        lstProductList.ItemsSource = null;
                        lstProductList.ItemsSource = lstProduct;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// The date grid is shown only while chkFactorDate is checked. The Unchecked handler below
        /// hides it again.
        /// </summary>
        private void chkFactorDate_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (chkFactorDate != null && chkFactorDate.IsChecked.Value)
                {
                    grdDate.Visibility = Visibility.Visible;
                }
                else
                {
                    grdDate.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void chkFactorDate_Unchecked_1(object sender, RoutedEventArgs e)
        {
            if (chkFactorDate != null)
            {
                grdDate.Visibility = Visibility.Hidden;
            }
        }

        private void Window_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            this.DragMove();
        }

        /// <summary>
        /// Checks only the items currently shown, so while a search is active the hidden products
        /// keep their state. Refresh redraws the rows because the objects are changed in place.
        /// </summary>
        private void chkCheck_Checked_1(object sender, RoutedEventArgs e)
        {
            if (lstProduct != null && lstProductList.ItemsSource != null)
            {
                foreach (csProductList item in lstProductList.ItemsSource)
                {
                    if (!item.Active)
                    {
                        item.Active = true;
                    }
                }
                lstProductList.Items.Refresh();
            }
        }

        /// <summary>
        /// Unchecks only the visible items, mirroring the Checked handler above.
        /// </summary>
        private void chkCheck_Unchecked_1(object sender, RoutedEventArgs e)
        {
            if (lstProductList != null && lstProductList.ItemsSource != null)
            {
                foreach (csProductList item in lstProductList.ItemsSource)
                {
                    if (item.Active)
                    {
                        item.Active = false;
                    }
                }
                lstProductList.Items.Refresh();
            }
        }

        /// <summary>
        /// Sets the thread culture to PersianCulture when the window loads, the same culture the
        /// import window restores after parsing.
        /// </summary>
        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = new PersianCulture();
            Thread.CurrentThread.CurrentUICulture = new PersianCulture();
        }

    }
}
