/*
 * Builds and edits named groups of persons read from an Asan data folder. Persons are loaded into
 * the grid grd1 through Asan.Persons.GetPersons or csAsanGroupReadLoad, and the user checks them
 * row by row, by code level, or all at once. Saving writes the checked tree through
 * csAsanGroupReadLoad.SaveTree and records the group name and folder path in the AsanGroupPath
 * table over OleDb. Saved groups are listed by scanning the .accdb files under the Data folder.
 * FlagEdit and the list's current selection decide whether a save inserts a new group or replaces
 * the loaded one, so double-click loading and saving must happen in that order. Helper methods
 * also turn csAsanPersonGroup records into RadTreeViewItem nodes, and some of those nodes load
 * their children only when they are expanded.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using SendMessageProject.Classes;
using Telerik.Windows.Controls;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucAsanGroup.xaml
    /// </summary>
    public partial class ucAsanGroup : UserControl
    {
        /// <summary>
        /// This constructor leaves AsanPath unset. The handlers that read this.AsanPath.Text, such
        /// as lazy loading, saving and loading new persons, need the constructor that takes the
        /// path box.
        /// </summary>
        public ucAsanGroup()
        {
            InitializeComponent();
        }



       /// <summary>
       /// The caller owns this text box. Its Text is read again on each use, so every action works
       /// on the folder shown at the moment it runs, and saves store that folder next to the group
       /// name.
       /// </summary>
       TextBox AsanPath;

       /// <summary>
       /// The path box is stored before InitializeComponent, so it is already set if a handler
       /// wired in XAML runs while the control is being built.
       /// </summary>
       public ucAsanGroup(TextBox _AsanPath)
        {
            this.AsanPath = _AsanPath;
            InitializeComponent();
        }

       /// <summary>
       /// Save and EditSave share this connection and open and close it around each use. Their
       /// catch blocks close it again, because calling Open on a connection that is already open
       /// throws.
       /// </summary>
       OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);

        /// <summary>
        /// dispatcherTimer_Tick stops this timer once it has walked every child of treeitem. While
        /// treeitem is unchecked, the tick returns early and the timer keeps running.
        /// </summary>
        DispatcherTimer dispatcherTimer = new DispatcherTimer();

       /// <summary>
       /// This is the tree node whose children dispatcherTimer_Tick expands and checks again. It
       /// must be set before the timer ticks.
       /// </summary>
       RadTreeViewItem treeitem;

        List<csLoadGroupAsan> lstGroup = new List<csLoadGroupAsan>();
        List<csAsanGroupDetails> lstGroupDetail = new List<csAsanGroupDetails>();
        List<RadTreeViewItem> tree = new List<RadTreeViewItem>();
        List<csAsanGroupDetails> lstCode = new List<csAsanGroupDetails>();


        /// <summary>
        /// Turns each csAsanPersonGroup into a RadTreeViewItem. Header is the name, Tag is the
        /// code, and ToolTip joins mobile, tell and tell2 with hyphens, so the values 5, 6 and 7
        /// give "5-6-7".
        /// </summary>
        public void KoleMoeinPersonTree(IEnumerable<csAsanPersonGroup> Kole, List<IGrouping<string, csAsanPersonGroup>> MoeinGroup)
        {

            try
            {
                List<RadTreeViewItem> lstKole = new List<RadTreeViewItem>();
                // A null Kole leaves the list empty. If mobile, tell or tell2 is null, ToString
                // throws inside the query, and the catch below shows the message in a box titled
                // خطا.
                if (Kole != null)
                {
                    lstKole = (from c in Kole
                               select new RadTreeViewItem()
                               {
                                   Header = c.name,
                                   Tag = c.code,
                                   ToolTip = c.mobile.ToString() + "-" + c.tell.ToString() + "-" + c.tell2.ToString()
                               }).ToList();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Follows the same projection as KoleMoeinPersonTree (name to Header, code to Tag, phone
        /// fields to a hyphenated ToolTip), here for the Moein records.
        /// </summary>
        public void MoeinTafziliPersonTree(IEnumerable<csAsanPersonGroup> Moein, List<IGrouping<string, csAsanPersonGroup>> TafziliGroup)
        {

            try
            {
                List<RadTreeViewItem> lstMoein = new List<RadTreeViewItem>();
                if (Moein != null)
                {
                    lstMoein = (from c in Moein
                                select new RadTreeViewItem()
                                {
                                    Header = c.name,
                                    Tag = c.code,
                                    ToolTip = c.mobile.ToString() + "-" + c.tell.ToString() + "-" + c.tell2.ToString()
                                }).ToList();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Keeps only the records whose parent, written as text, is six characters long. For
        /// example, parent 101001 passes and parent 101 does not. It builds nodes for them and
        /// checks every node whose code appears in _lstDetailGroup.
        /// </summary>
        public void TafziliPersonTree(List<csAsanPersonGroup> lst, List<csAsanGroupDetails> _lstDetailGroup)
        {
            try
            {
                // If lst is null, Where throws ArgumentNullException and the catch reports it.
                // Where never returns null, so the null test below always passes, and an empty
                // match gives an empty node list.
                IEnumerable<csAsanPersonGroup> lstTafzili = lst.Where(z => z.parent.ToString().Length == 6);

                List<RadTreeViewItem> lstPersons = new List<RadTreeViewItem>();
                if (lstTafzili != null)
                {
                    lstPersons = (from c in lstTafzili
                                  select new RadTreeViewItem()
                                  {
                                      Header = c.name,
                                      Tag = c.code,
                                      ToolTip = c.mobile.ToString() + "-" + c.tell.ToString() + "-" + c.tell2.ToString()
                                  }).ToList();


                    // _lstDetailGroup has no null check here, so it must not be null. Codes are
                    // compared as text, so a long 101001 matches a string "101001". The break
                    // means only the first node with a matching Tag is checked for each entry.
                    foreach (csAsanGroupDetails item in _lstDetailGroup)
                    {
                        foreach (RadTreeViewItem t in lstPersons)
                        {
                            if (item.code.ToString() == t.Tag.ToString())
                            {
                                t.IsChecked = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Builds Moein nodes the same way and checks those whose code is listed in
        /// _lstDetailGroup. A null _lstDetailGroup is allowed and simply checks nothing.
        /// </summary>
        public void MoeinPersonTree(IEnumerable<csAsanPersonGroup> Moein, List<csAsanGroupDetails> _lstDetailGroup)
        {

            try
            {
                List<RadTreeViewItem> lstMoein = new List<RadTreeViewItem>();
                if (Moein != null)
                {
                    lstMoein = (from c in Moein
                                select new RadTreeViewItem()
                                {
                                    Header = c.name,
                                    Tag = c.code,
                                    ToolTip = c.mobile.ToString() + "-" + c.tell.ToString() + "-" + c.tell2.ToString()
                                }).ToList();

                    // Skips the checking pass when no saved group details were given, so every
                    // node stays unchecked.
                    if (_lstDetailGroup != null)
                    {
                        foreach (csAsanGroupDetails item in _lstDetailGroup)
                        {
                            foreach (RadTreeViewItem t in lstMoein)
                            {
                                if (item.code.ToString() == t.Tag.ToString())
                                {
                                    t.IsChecked = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Does the same as MoeinPersonTree for Kole records, including the null-tolerant checking
        /// pass against _lstDetailGroup.
        /// </summary>
        public void KolePersonTree(IEnumerable<csAsanPersonGroup> Kole, List<csAsanGroupDetails> _lstDetailGroup)
        {

            try
            {
                List<RadTreeViewItem> lstKole = new List<RadTreeViewItem>();
                if (Kole != null)
                {
                    lstKole = (from c in Kole
                               select new RadTreeViewItem()
                               {
                                   Header = c.name,
                                   Tag = c.code,
                                   ToolTip = c.mobile.ToString() + "-" + c.tell.ToString() + "-" + c.tell2.ToString()
                               }).ToList();


                    if (_lstDetailGroup != null)
                    {
                        foreach (csAsanGroupDetails item in _lstDetailGroup)
                        {
                            foreach (RadTreeViewItem t in lstKole)
                            {
                                if (item.code.ToString() == t.Tag.ToString())
                                {
                                    t.IsChecked = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }


        /// <summary>
        /// Reads every person under asanpath and keeps those with Parent == 0 as root nodes. Each
        /// root is marked for load-on-demand and wired to item_LoadOnDemand, so its children are
        /// fetched only when it is expanded.
        /// </summary>
        public List<RadTreeViewItem> LoadPersonParent(string asanpath)
        {

            try
            {
                // The children are later read from AsanPath.Text rather than from this asanpath
                // parameter. Both must name the same folder, or the roots and their children come
                // from different data.
                List<Asan.Persons> PersonsParent = Asan.Persons.GetPersons(asanpath + @"\").Where(w => w.Parent == 0).ToList();
                List<RadTreeViewItem> lstpersonParent = new List<RadTreeViewItem>();
                if (PersonsParent.Count > 0)
                {
                    lstpersonParent = PersonsParent.Select(c => new RadTreeViewItem { Header = c.Name, Tag = c.Code }).ToList();
                    foreach (RadTreeViewItem item in lstpersonParent)
                    {
                        item.IsLoadOnDemandEnabled = true;
                        item.LoadOnDemand += item_LoadOnDemand;
                    }
                }
                return lstpersonParent;
            }
            catch (Exception)
            {
                // Any failure, such as a missing folder, yields an empty root list with no
                // message, so the tree shows nothing.
                return new List<RadTreeViewItem>();

            }
        }

       

        /// <summary>
        /// Reads the whole person list again on each expansion and keeps the persons whose Parent,
        /// as text, equals the expanded node's Tag. For example, expanding Tag 101 yields the
        /// persons whose Parent is 101.
        /// </summary>
        void item_LoadOnDemand(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {

            try
            {
                List<Asan.Persons> listAsanPerson = Asan.Persons.GetPersons(this.AsanPath.Text + @"\")
                .Where(w => w.Parent.ToString() == ((RadTreeViewItem)sender).Tag.ToString()).ToList();
                if (listAsanPerson.Count > 0)
                {
                    // Load-on-demand is switched off right after the children are attached, so
                    // expanding the node again does not reload or duplicate them.
                    if ((sender as RadTreeViewItem).IsLoadOnDemandEnabled == true)
                    {
                        List<RadTreeViewItem> lstpersonParent = new List<RadTreeViewItem>();
                        lstpersonParent = listAsanPerson.Select(c => new RadTreeViewItem { Header = c.Name, Tag = c.Code }).ToList();

                        (sender as RadTreeViewItem).ItemsSource = lstpersonParent;
                        (sender as RadTreeViewItem).IsLoadOnDemandEnabled = false;

                        if (lstpersonParent.Count > 0)
                        {
                            foreach (RadTreeViewItem item in lstpersonParent)
                            {
                                // Each new child gets the same handler, so the tree can be
                                // expanded lazily to any depth.
                                item.IsLoadOnDemandEnabled = true;
                                item.LoadOnDemand += item_LoadOnDemand;
                            }
                        }
                    }
                }
                else
                    (sender as RadTreeViewItem).IsLoadOnDemandEnabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void rdbAllPeople_Checked_1(object sender, RoutedEventArgs e)
        {
           

        }

        private void rdbAllPeople_Unchecked_1(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Checking "all people" turns on the three code-level boxes. chkAllCode is null if this
        /// runs before the named elements are connected, for example when IsChecked is set in XAML,
        /// and then nothing happens.
        /// </summary>
        private void chkAllPeople_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (chkAllCode != null)
                {
                    // The order matters. Checking chkAllCode while chkMoinCode is off unchecks and
                    // disables chkTafzilCode. Checking chkMoinCode next enables it again, and
                    // checking chkTafzilCode last lets CheckChkAllPeople see all three boxes on,
                    // so the result is all checked.
                    chkAllCode.IsChecked = true;
                    chkMoinCode.IsChecked = true;
                    chkTafzilCode.IsChecked = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }
        private void chkAllPeople_Unchecked_1(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Unchecking the all-code level clears the summary box and frees the detail-level box.
        /// chkTafzilCode is only locked while chkAllCode is checked and chkMoinCode is not.
        /// </summary>
        private void chkAllCode_Unchecked_1(object sender, RoutedEventArgs e)
        {
            chkAllPeople.IsChecked = false;
            chkTafzilCode.IsEnabled = true;
        }

        /// <summary>
        /// While chkAllCode is checked, the detail-level box may only be used when the middle level
        /// is checked too. Otherwise it is forced off and disabled.
        /// </summary>
        private void chkAllCode_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                CheckChkAllPeople();
                if (chkMoinCode.IsChecked == false)
                {
                    chkTafzilCode.IsChecked = false;
                    chkTafzilCode.IsEnabled = false;
                }
                else
                {
                    chkTafzilCode.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }
        /// <summary>
        /// This method only ever sets chkAllPeople to true, and only when all three level boxes are
        /// checked. Clearing it is left to each box's Unchecked handler.
        /// </summary>
        private void CheckChkAllPeople()
        {
            try
            {
                if (chkAllCode != null && chkMoinCode != null && chkTafzilCode != null)
                {
                    if (chkAllCode.IsChecked == true && chkMoinCode.IsChecked == true && chkTafzilCode.IsChecked == true)
                    {
                        chkAllPeople.IsChecked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }
        /// <summary>
        /// Clearing the middle level also clears the summary box. With chkAllCode checked, the
        /// detail level is forced off and locked, which keeps the rule from chkAllCode_Checked_1.
        /// With chkAllCode unchecked, chkTafzilCode keeps its state.
        /// </summary>
        private void chkMoinCode_Unchecked_1(object sender, RoutedEventArgs e)
        {
            try
            {

                chkAllPeople.IsChecked = false;
                if (chkAllCode.IsChecked == true)
                {
                    chkTafzilCode.IsChecked = false;
                    chkTafzilCode.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Re-enables the detail level and checks whether all three levels are now set.
        /// </summary>
        private void chkMoinCode_Checked_1(object sender, RoutedEventArgs e)
        {
            chkTafzilCode.IsEnabled = true;
            CheckChkAllPeople();
        }

        /// <summary>
        /// Any level box being cleared means "all people" can no longer be checked.
        /// </summary>
        private void chkTafzilCode_Unchecked_1(object sender, RoutedEventArgs e)
        {
            chkAllPeople.IsChecked = false;
        }

        private void chkTafzilCode_Checked_1(object sender, RoutedEventArgs e)
        {
            CheckChkAllPeople();
        }

        #region tree all program

        /// <summary>
        /// When a tree node is checked, its direct children are checked too. The foreach casts
        /// every entry in Items to RadTreeViewItem, so this only works for nodes built as item
        /// objects, like the ones AllPersonListTree makes. Other item types throw, and the catch
        /// reports it.
        /// </summary>
        private void radtreeviewGroupAsan_Checked_1(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            try
            {
                foreach (RadTreeViewItem itemMoin in (e.OriginalSource as RadTreeViewItem).Items)
                {
                    itemMoin.IsChecked = true;
                    foreach (RadTreeViewItem itemTafzili in itemMoin.Items)
                    {
                        itemMoin.IsChecked = true;
                    }
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Walks the children of treeitem, expanding each one and setting IsChecked to false and
        /// then true. This makes the Checked logic run again even for a child that was already
        /// checked. treeitem is tested again on every step, so unchecking it stops the walk and
        /// leaves the timer running.
        /// </summary>
        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (treeitem.IsChecked == false)
                    return;
                foreach (object item in treeitem.Items)
                {
                    if (treeitem.IsChecked == false)
                        return;
                    (item as RadTreeViewItem).IsExpanded = true;
                    (item as RadTreeViewItem).IsChecked = false;
                    (item as RadTreeViewItem).IsChecked = true;


                }
                // The timer stops only after a full pass over the children has finished.
                dispatcherTimer.Stop();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// The group box uses its own text as a placeholder. Focus clears the placeholder, and
        /// btnSave_Click_1 treats the placeholder or an empty box as no name given.
        /// </summary>
        private void txtGroupName_GotFocus_1(object sender, RoutedEventArgs e)
        {
            if (txtGroupName.Text == "نام گروه")
            {
                txtGroupName.Text = "";
            }
        }

        /// <summary>
        /// Puts the placeholder back when the box is left empty, so an empty name never stays on
        /// screen.
        /// </summary>
        private void txtGroupName_LostFocus_1(object sender, RoutedEventArgs e)
        {
            if (txtGroupName.Text == "")
            {
                txtGroupName.Text = "نام گروه";
            }
        }


        /// <summary>
        /// Saves the grid's persons as a group. It rejects a missing name and does nothing when the
        /// grid is empty. In edit mode it replaces the loaded group through EditSave; otherwise it
        /// inserts a new group. The loading window is closed in finally on every path.
        /// </summary>
        private void btnSave_Click_1(object sender, RoutedEventArgs e)
        {

            winLoad winLoading = new winLoad();
            try
            {

                winLoading.Loaded += (s, args) => { winLoading.Show(); };
                winLoading.Show();
                if (txtGroupName.Text == "" || txtGroupName.Text == "نام گروه")
                {
                    MessageBox.Show("لطفاً نام گروهی که می خواهید ذخیره کنید را وارد نمایید", "اطلاعات", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if (grd1.ItemsSource != null)
                {
                    // File.Exists is false for a directory path, so CreateDirectory runs on every
                    // save. CreateDirectory does nothing when the folder already exists.
                    if (!System.IO.File.Exists(winLoginUserNamePass.Direct + @"\Data"))
                    {
                        System.IO.Directory.CreateDirectory(winLoginUserNamePass.Direct + @"\Data");
                    }
                    // This local flag hides the field of the same name. It is set when the typed
                    // name already appears in the group list, and the comparison is exact and
                    // case-sensitive.
                    bool flag = false;
                    foreach (string item in lsbGroupAsan.Items)
                    {
                        if (item == txtGroupName.Text)
                        {
                            flag = true;
                        }
                    }

                    if (FlagEdit)
                    {
                        // Suppose "A" is loaded. Typing "A" replaces it. Typing "B", which is not
                        // in the list, renames it through EditSave. Typing "C", which is already
                        // listed, is refused as a duplicate.
                        if (txtGroupName.Text == (string)lsbGroupAsan.SelectedItem)
                        {
                            EditSave();
                        }
                        else if (flag == false)
                        {
                            EditSave();
                        }
                        else if ((txtGroupName.Text != (string)lsbGroupAsan.SelectedItem) & flag == true)
                        {
                            winLoading.Close();
                            MessageBox.Show("نام نمی تواند تکراری باشد");
                        }
                    }
                    else
                    {
                        if (flag == false)
                        {
                            // The grid must hold a List of csAsanGroupReadLoad.Person_Level_0. For
                            // any other source, the as cast gives null, and that null is passed to
                            // SaveTree.
                            List<csAsanGroupReadLoad.Person_Level_0> lst = grd1.ItemsSource as List<csAsanGroupReadLoad.Person_Level_0>;
                            csAsanGroupReadLoad.SaveTree(lst, txtGroupName.Text);

                            // OleDb binds "?" placeholders by position and ignores the parameter
                            // names, so the AddWithValue calls must stay in the column order
                            // GroupName, Path.
                            OleDbCommand cmd = new OleDbCommand("Insert into AsanGroupPath  (GroupName,Path) values (?,?) ", con);
                            cmd.Parameters.AddWithValue("@GroupName", txtGroupName.Text);
                            cmd.Parameters.AddWithValue("@Path", this.AsanPath.Text);
                            con.Open();
                            cmd.ExecuteNonQuery();
                            con.Close();

                            // The Loaded handler is called directly to rebuild the list from the
                            // Data folder, and it does not read its arguments. After that the grid
                            // and the name box are reset for the next group.
                            lsbGroupAsan_Loaded_1(null, null);

                            grd1.ItemsSource = null;
                            MessageBox.Show("گروه  " + txtGroupName.Text + " ثبت شد");
                            txtGroupName.Text = "نام گروه";
                        }
                        else
                        {
                            winLoading.Close();
                            MessageBox.Show("نام نمی تواند تکراری باشد");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                con.Close();
                MessageBox.Show(ex.Message, "خطا");

            }
            finally
            {
                winLoading.Close();
            }
        }

        /// <summary>
        /// Replaces the group selected in lsbGroupAsan with the grid contents under the typed name.
        /// It deletes the old .accdb file, saves the tree under the new name, then deletes the old
        /// AsanGroupPath row and inserts the new one, all over one open connection.
        /// </summary>
        private void EditSave()
        {

            try
            {
                // The old name comes from the list selection, so the group loaded by double-click
                // must still be selected. File.Delete does not throw when the file is already
                // gone.
                System.IO.File.Delete(winLoginUserNamePass.Direct + @"\Data\" + lsbGroupAsan.SelectedItem.ToString() + ".accdb");

                List<csAsanGroupReadLoad.Person_Level_0> lst = grd1.ItemsSource as List<csAsanGroupReadLoad.Person_Level_0>;
                csAsanGroupReadLoad.SaveTree(lst, txtGroupName.Text);

                // Using a delete and then an insert, keyed on the old name, handles an unchanged
                // name and a rename in the same way.
                OleDbCommand cmdDelete = new OleDbCommand("delete from AsanGroupPath where GroupName=?", con);
                cmdDelete.Parameters.AddWithValue("@GroupName", lsbGroupAsan.SelectedItem.ToString());
                con.Open();
                cmdDelete.ExecuteNonQuery();


                OleDbCommand cmd = new OleDbCommand("Insert into AsanGroupPath  (GroupName,Path) values (?,?) ", con);
                cmd.Parameters.AddWithValue("@GroupName", txtGroupName.Text);
                cmd.Parameters.AddWithValue("@Path", this.AsanPath.Text);
                cmd.ExecuteNonQuery();

                con.Close();
                lsbGroupAsan_Loaded_1(null, null);

                grd1.ItemsSource = null;
                txtGroupName.Text = "نام گروه";
                MessageBox.Show("ویرایش انجام شد");
            }
            catch (Exception ex)
            {
                con.Close();
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void lsvGroupAsan_Loaded_1(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Builds top-level nodes from Kole. Under each one it adds the members of the MoeinGroup
        /// group whose Key equals the node's Tag as text. For example, node 101 with group key
        /// "101" holding 101001 and 101002 gets two children. Only top-level nodes are then checked
        /// against lstDetailGroup.
        /// </summary>
        private void AllPersonListTree(IEnumerable<csAsanPersonGroup> Kole, List<IGrouping<string, csAsanPersonGroup>> MoeinGroup, List<IGrouping<string, csAsanPersonGroup>> TafziliGroup, List<csAsanGroupDetails> lstDetailGroup)
        {
            try
            {
                List<RadTreeViewItem> lstKole = new List<RadTreeViewItem>();
                if (Kole != null)
                {
                    lstKole = (from c in Kole
                               select new RadTreeViewItem()
                               {
                                   Header = c.name,
                                   Tag = c.code,
                                   ToolTip = c.mobile.ToString() + "-" + c.tell.ToString() + "-" + c.tell2.ToString()
                               }).ToList();


                    foreach (RadTreeViewItem item in lstKole)
                    {
                        // MoeinGroup must not be null whenever Kole is non-null. Each child
                        // inherits the same name, code and phone ToolTip format as its parent.
                        foreach (IGrouping<string, csAsanPersonGroup> i in MoeinGroup)
                        {
                            if (item.Tag.ToString() == i.Key.ToString())
                            {
                                foreach (csAsanPersonGroup p in i)
                                {
                                    ItemCollection lst = item.Items;
                                    RadTreeViewItem lstPro1 = new RadTreeViewItem()
                                    {
                                        Header = p.name,
                                        Tag = p.code,
                                        ToolTip = p.mobile.ToString() + "-" + p.tell.ToString() + "-" + p.tell2.ToString()
                                    };
                                    lst.Add(lstPro1);
                                }
                            }
                        }
                    }
                }
                // This runs even when Kole was null. With no nodes nothing gets checked, but a
                // null lstDetailGroup throws and the catch reports it.
                foreach (csAsanGroupDetails item in lstDetailGroup)
                {
                    IEnumerable<RadTreeViewItem> lstpro1 = lstKole.Where(p => p.Tag.ToString() == item.code.ToString());
                    if (lstpro1.Any())
                        lstpro1.FirstOrDefault().IsChecked = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// After a Yes answer, deletes the selected group's .accdb file and its AsanGroupPath row,
        /// using a connection of its own rather than the shared one.
        /// </summary>
        private void btnDelete_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lsbGroupAsan.SelectedIndex != -1)
                {

                    if (MessageBox.Show("آیا میخواهید گروه " + lsbGroupAsan.SelectedItem.ToString() + " حذف شود", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        System.IO.File.Delete(winLoginUserNamePass.Direct + @"\Data\" + lsbGroupAsan.SelectedItem.ToString() + ".accdb");



                        OleDbConnection cn = new OleDbConnection(winLoginUserNamePass.connection);
                        OleDbCommand cmd = new OleDbCommand("delete from AsanGroupPath where GroupName=?", cn);
                        cmd.Parameters.AddWithValue("@GroupName", lsbGroupAsan.SelectedItem.ToString());
                        cn.Open();
                        cmd.ExecuteNonQuery();
                        cn.Close();

                        // The message reads SelectedItem before the list is rebuilt, because
                        // rebuilding clears Items and leaves nothing selected.
                        MessageBox.Show("گروه " + lsbGroupAsan.SelectedItem.ToString() + " حذف شد");
                        lsbGroupAsan_Loaded_1(null, null);
                        grd1.ItemsSource = null;
                    }
                }
            }
            catch (Exception ex)
            {
                con.Close();
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Mirrors the Checked handler: when a node is unchecked, its direct children are
        /// unchecked. The same rule holds that Items must contain RadTreeViewItem objects.
        /// </summary>
        private void radtreeviewGroupAsan1_Unchecked_1(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            try
            {
                foreach (RadTreeViewItem item in (e.OriginalSource as RadTreeViewItem).Items)
                {
                    item.IsChecked = false;
                    foreach (RadTreeViewItem item2 in item.Items)
                    {
                        item.IsChecked = false;
                    }

                }
            }
            catch (Exception ex)
            {
                
                MessageBox.Show(ex.Message);
            }
        
        }

        private void radtreeviewGroupAsan1_Loaded_1(object sender, RoutedEventArgs e)
        {

        }

        private void radtreeviewGroupAsan_Checked_2(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {

        }

        /// <summary>
        /// Each button swaps a small icon for a large one while the mouse is over it and swaps back
        /// on leave. The same pattern repeats for Save, Delete, NewPerson and Help.
        /// </summary>
        private void btnNew_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalNew.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeNew.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnNew_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalNew.Visibility = System.Windows.Visibility.Visible;
            imgLargeNew.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void btnSave_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalSave.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeSave.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnSave_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalSave.Visibility = System.Windows.Visibility.Visible;
            imgLargeSave.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void btnDelete_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalDelete.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeDelete.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnDelete_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalDelete.Visibility = System.Windows.Visibility.Visible;
            imgLargeDelete.Visibility = System.Windows.Visibility.Collapsed;
        }

        #region NewPerson

        /// <summary>
        /// This is the older loader. It fills the grid from GetAllPerson or GetAllPersonMob,
        /// depending on which radio button is on. IsChecked.Value throws if a radio's IsChecked is
        /// null, and the catch shows it.
        /// </summary>
        private void btnNewPerson_Click_1_OLD(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                winLoading.Loaded += (s, args) => { winLoading.Show(); };
                winLoading.Show();

                txtGroupName.Text = "نام گروه";
                grd1.ItemsSource = null;

                if (rdbAllPeople.IsChecked.Value)
                {
                    grd1.ItemsSource = csAsanGroupReadLoad.GetAllPerson(this.AsanPath.Text + @"\");
                }
                else if (rdbMobPeople.IsChecked.Value)
                {
                    grd1.ItemsSource = csAsanGroupReadLoad.GetAllPersonMob(this.AsanPath.Text + @"\");
                }




                FlagEdit = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                winLoading.Close();
            }
        }
        /// <summary>
        /// Starts a new group by clearing the name and the grid, loading persons from the current
        /// folder, and clearing FlagEdit so the next save inserts rather than replaces.
        /// </summary>
        private void btnNewPerson_Click_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                winLoading.Loaded += (s, args) => { winLoading.Show(); };
                winLoading.Show();

                txtGroupName.Text = "نام گروه";
                grd1.ItemsSource = null;

                if (rdbAllPeople.IsChecked.Value)
                {
                    #region new person Load

                    // Parent is derived from the length of the code. Codes of 3 or 4 digits get 0.
                    // A 6-digit code gets its first 3 digits, so 101001 gives 101. Any other
                    // length gets its first 6 digits, so 101001005 gives 101001. A 5-digit code
                    // makes Substring(0, 6) throw, and the catch shows the error.
                    var itemssource = (from p in Asan.Persons.GetPersons(this.AsanPath.Text + @"\")
                                      select new csAsanGroupReadLoad.Person_Level_0
                                     {
                                         Code = p.Code,
                                         FullName = p.Name,
                                         ischecked = false,
                                         Parent = p.Code.ToString().Length != 3 && p.Code.ToString().Length != 4 ? p.Code.ToString().Length != 6 ? long.Parse(p.Code.ToString().Substring(0, 6)) : long.Parse(p.Code.ToString().Substring(0, 3)) : 0,
                                     }).ToList();

                    // Collects every code that appears more than once. For example, two persons
                    // with code 101 form one group of two.
                    List<IGrouping<long, csAsanGroupReadLoad.Person_Level_0>> duplicateCodes = itemssource.GroupBy(p => p.Code).Where(p => p.Count() > 1).ToList();

                    // Clearing ItemsSource first makes the grid drop its current rows before it
                    // binds the new list.
                    grd1.ItemsSource = null;
                    grd1.ItemsSource = itemssource;
                    #endregion
                }
                else if (rdbMobPeople.IsChecked.Value)
                {
                    // The mobile-only option loads persons through GetAllPersonWithMob, a
                    // different loader from the one the older handler used.
                    grd1.ItemsSource = csAsanGroupReadLoad.GetAllPersonWithMob(this.AsanPath.Text + @"\");



                }

                FlagEdit = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                winLoading.Close();
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the group list from the .accdb files in Data. The four application databases
        /// named here are skipped by exact full-path comparison, which matches because GetFiles
        /// builds its results from the same Direct + "\Data" prefix. If the folder is missing, the
        /// catch shows the error.
        /// </summary>
        private void lsbGroupAsan_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                lsbGroupAsan.Items.Clear();
                string[] GroupName = System.IO.Directory.GetFiles(winLoginUserNamePass.Direct + @"\Data", "*.accdb");

                string RunFile = winLoginUserNamePass.Direct + @"\Data\MessageInformation.accdb";
                string RgFile = winLoginUserNamePass.Direct + @"\Data\Register.accdb";
                string SubField = winLoginUserNamePass.Direct + @"\Data\SubInformation.accdb";
                string Statics = winLoginUserNamePass.Direct + @"\Data\Static.accdb";
                foreach (var f in GroupName)
                {
                    if (f != RunFile && f != RgFile && f != SubField && f != Statics)
                    {
                        // This extracts the file name between the last "Data\" and ".accdb". For example,
                        // "...\Data\Customers.accdb" gives ind at "Data\", skips its 5 characters,
                        // and takes indof - ind - 5 characters, which yields "Customers".
                        int ind = f.LastIndexOf("Data\\");
                        int indof = f.IndexOf(".accdb");
                        int LenIndOF = indof - ind;
                        string gr = f.Substring(ind + 5, LenIndOF - 5);
                        // Register1000 and Register are skipped by bare name, after the file name
                        // has been extracted.
                        if (gr != "Register1000" && gr != "Register")
                            lsbGroupAsan.Items.Add(gr);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                
            }
        }

        /// <summary>
        /// Loads the selected group into the grid through LoadTree and copies its name into the
        /// name box. FlagEdit is set so the next save goes through EditSave, which takes the old
        /// name from this same selection.
        /// </summary>
        private void lsbGroupAsan_MouseDoubleClick_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (lsbGroupAsan.SelectedIndex != -1)
                {
                    grd1.ItemsSource = null;
                    txtGroupName.Text = lsbGroupAsan.SelectedItem.ToString();
                    grd1.ItemsSource = csAsanGroupReadLoad.LoadTree(lsbGroupAsan.SelectedItem.ToString());
                    FlagEdit = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Handles a row checkbox whose Tag holds a code. A 3-character code cascades as level 1
        /// and a 6-character code as level 2 through csAsanGroupReadLoad.ischeck. Other lengths
        /// change nothing in the shared list. A null Tag throws, and the catch shows it.
        /// </summary>
        private void CheckBox_Checked_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                winLoading.Loaded += (s, args) => { winLoading.Show(); };
                winLoading.Show();

                var code = (sender as CheckBox).Tag;
                int tagLevel = 0;
                if (code.ToString().Length == 3)
                {
                    tagLevel = 1;
                    csAsanGroupReadLoad.ischeck(long.Parse(code.ToString()), true, 1);

                }
                else if (code.ToString().Trim().Length == 6)
                {
                    tagLevel = 2;
                    csAsanGroupReadLoad.ischeck(long.Parse(code.ToString()), true, 2);

                }
                // The grid is rebound to the static csAsanGroupReadLoad.lstPersons so it shows the
                // flags that ischeck changed.
                grd1.ItemsSource = null;
                grd1.ItemsSource = csAsanGroupReadLoad.lstPersons;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                winLoading.Close();
            }
        }

        /// <summary>
        /// The mirror of CheckBox_Checked_1. It clears 3-character codes at level 1 and 6-character
        /// codes at level 2, then rebinds the grid to the shared list.
        /// </summary>
        private void CheckBox_Unchecked_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                winLoading.Loaded += (s, args) => { winLoading.Show(); };
                winLoading.Show();

                var code = (sender as CheckBox).Tag;
                int tagLevel = 0;
                if (code.ToString().Length == 3)
                {
                    tagLevel = 1;
                    csAsanGroupReadLoad.ischeck(long.Parse(code.ToString()), false, 1);
                }
                else if (code.ToString().Trim().Length == 6)
                {
                    tagLevel = 2;
                    csAsanGroupReadLoad.ischeck(long.Parse(code.ToString()), false, 2);

                }



                grd1.ItemsSource = null;
                grd1.ItemsSource = csAsanGroupReadLoad.lstPersons;



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                winLoading.Close();
            }
        }



        bool flag = false;
        /// <summary>
        /// Delete is only enabled while a group is selected. This also keeps btnDelete_Click_1 from
        /// running with no selection.
        /// </summary>
        private void lsbGroupAsan_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            if (lsbGroupAsan.SelectedIndex != -1)
            {
                btnDelete.IsEnabled = true;
            }
            else
            {
                btnDelete.IsEnabled = false;
            }
        }

        private void btnNewPerson_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgLargeNew.Visibility = System.Windows.Visibility.Visible;
            imgSmalNew.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void btnNewPerson_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgLargeNew.Visibility =System.Windows.Visibility.Collapsed;
            imgSmalNew.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Set to true by a double-click load and to false by the new-person button.
        /// btnSave_Click_1 reads it to pick between replace and insert. EditSave leaves it true.
        /// </summary>
        private bool FlagEdit = false;

        private bool inProgress = false;

        /// <summary>
        /// Marks every row in the grid's list as checked, then calls RefreshData so the grid reads
        /// the changed flags again. If the grid is empty, the cast gives null, the foreach throws,
        /// and the catch shows it.
        /// </summary>
        private void chkAllPerson_Checked_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                winLoading.Loaded += (s, args) => { winLoading.Show(); };
                winLoading.Show();

                //everithing Check
                foreach (csAsanGroupReadLoad.Person_Level_0 l in (grd1.ItemsSource as List<csAsanGroupReadLoad.Person_Level_0>))
                {
                    l.ischecked = true;
                }
                grd1.RefreshData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                winLoading.Close();
            }
        }

        /// <summary>
        /// Clears every person in the shared csAsanGroupReadLoad.lstPersons list, not only the
        /// grid's rows. For 3- and 6-character codes it also runs the level cascade in ischeck,
        /// then rebinds the grid and refreshes it. Nothing happens when the grid is empty.
        /// </summary>
        private void chkAllPerson_Unchecked_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                winLoading.Loaded += (s, args) => { winLoading.Show(); };
                winLoading.Show();

                if (grd1.ItemsSource != null)
                {
                    //everythingUnCheck
                    foreach (var item in csAsanGroupReadLoad.lstPersons)
                    {
                        item.ischecked = false;

                        var code = item.Code;
                        int tagLevel = 0;
                        if (code.ToString().Length == 3)
                        {
                            tagLevel = 1;
                            csAsanGroupReadLoad.ischeck(long.Parse(code.ToString()), false, 1);
                        }
                        else if (code.ToString().Trim().Length == 6)
                        {
                            tagLevel = 2;
                            csAsanGroupReadLoad.ischeck(long.Parse(code.ToString()), false, 2);
                        }


                    }
                    grd1.ItemsSource = null;
                    grd1.ItemsSource = csAsanGroupReadLoad.lstPersons;
                    grd1.RefreshData();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
            finally
            {
                winLoading.Close();
            }
        }

        /// <summary>
        /// Opens the tutorial in a modal Help window only when Help\AsanGroup.exe exists under the
        /// application folder. Otherwise it shows a message.
        /// </summary>
        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {

            if (System.IO.File.Exists(winLoginUserNamePass.Direct + @"\Help\AsanGroup.exe"))
            {
                Help h = new Help("فیلم آموزشی ساخت و ویرایش گروه های آسان", "AsanGroup.exe");
                h.ShowDialog();
            }
            else
            {
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
                return;
            }
        }

        private void btnHelp_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Collapsed;
            
            imgLargeHelp.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnHelp_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility =System.Windows.Visibility.Visible;
            imgLargeHelp.Visibility =System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Flips the checked flag of the selected row and of every row whose code, as text, starts
        /// with that code. Selecting 101 flips 101, 101001 and 101001005, and also 1010. Each row
        /// flips on its own, so rows that were mixed stay mixed, only reversed.
        /// </summary>
        private void MnuChecked_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                csAsanGroupReadLoad.Person_Level_0 person=grd1.SelectedItem as csAsanGroupReadLoad.Person_Level_0;
                if(person == null)
                   return;
                List<csAsanGroupReadLoad.Person_Level_0> _lst = grd1.ItemsSource as List<csAsanGroupReadLoad.Person_Level_0>;

                IEnumerable<csAsanGroupReadLoad.Person_Level_0> Persons = _lst.Where(p => p.Code.ToString().StartsWith(person.Code.ToString()));
                
                foreach (csAsanGroupReadLoad.Person_Level_0 item in Persons)
                {
                    item.ischecked = !item.ischecked;
                }
                grd1.RefreshData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
                return;
            }
        }

        /// <summary>
        /// These three nested classes form a three-level hierarchy. Each level lists its children
        /// in subGroup, levels 1 and 2 record their parent's code in Parent, and level 2 has no
        /// subGroup, so the hierarchy stops at three levels.
        /// </summary>
        public class Person_Level_0
        {
            public bool ExpanderOpen { get; set; }

            public long Code { get; set; }

            public string FullName { get; set; }

            public bool ischecked { get; set; }


            public List<Person_Level_1> subGroup { get; set; }
        }
        public class Person_Level_1
        {
            public bool ExpanderOpen { get; set; }

            public long Code { get; set; }

            public string FullName { get; set; }

            public long Parent { get; set; }

            public bool ischecked { get; set; }

            public List<Person_Level_2> subGroup { get; set; }
        }
        public class Person_Level_2
        {
            public bool ExpanderOpen { get; set; }

            public long Code { get; set; }

            public string FullName { get; set; }

            public long Parent { get; set; }

            public bool ischecked { get; set; }
        }
    }
}
