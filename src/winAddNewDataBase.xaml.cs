/*
 * Creates a new database from server, catalog and login details typed into the window, then seeds
 * it with starting rows. The save handler builds a connection string, and CreateAsanDataBase
 * creates the database through DataClasses1DataContext, which InsertData then reuses to queue and
 * submit a config row, construction steps and region postal codes. The checkbox handlers switch
 * the login boxes on and off, and the name box accepts only single characters up to code point
 * 128.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    public partial class winAddNewDataBase : Window
    {
        public winAddNewDataBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by CreateAsanDataBase and read by InsertData, so InsertData relies on
        /// CreateAsanDataBase having assigned it first.
        /// </summary>
        public DataClasses1DataContext DataBaseMesage { get; set; }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var builder = new SqlConnectionStringBuilder();
                builder.DataSource = txtServerName.Text;
                builder.InitialCatalog = txtDataBaseName.Text;
                // IsChecked is a nullable bool, so only an explicit false uses the typed login;
                // true or an indeterminate null falls to integrated security.
                if (chkLocalDataBase.IsChecked == false)
                {
                    builder.UserID = txtUserName.Text;
                    builder.Password = txtPassword.Text;
                }
                else
                {
                    builder.IntegratedSecurity = true;
                }
                // CreateAsanDataBase shows its own errors and returns false, so the window stays
                // open when creation fails.
                if (CreateAsanDataBase(builder.ConnectionString))
                    Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public bool CreateAsanDataBase(string ConnectionString)
        {
            try
            {
                // The context built from the new connection string is the one the seed rows are
                // inserted through.
                DataBaseMesage = new DataClasses1DataContext(ConnectionString);
                DataBaseMesage.CreateDatabase();
                // If seeding throws, the catch below still reports failure even though the
                // database was already created.
                InsertData();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        private void InsertData()
        {
            // Seeds one config row with id 1 and fixed starting values.
            Config config = new Config();
            config.id = 1;
            config.FullName = "admin";
            config.Value = "1";
            config.Tell = "123";
            DataBaseMesage.Configs.InsertOnSubmit(config);

            string[] stepNames =
            {
                "تخریب",
                "گودبرداری",
                "فوندانسیون",
                "اسکلت بندی",
                "اجرای سقف",
                "دیوارچینی",
                "گچ و خاک",
                "نازک کاری",
                "پایان کار"
            };
            // Each step gets id i + 1, so the nine names receive ids 1 through 9 in array order.
            for (int i = 0; i < stepNames.Length; i++)
            {
                StepCreateM step = new StepCreateM();
                step.id = i + 1;
                step.StepName = stepNames[i];
                DataBaseMesage.StepCreateMs.InsertOnSubmit(step);
            }

            // Region records are mapped one to one, with the Region property copied into
            // RegionName.
            List<csRegionPostallCodeAdd> regions = new csRegionPostallCodeAdd().AddRegion();
            List<RegionPostallCode> regionCodes = regions
                .Select(r => new RegionPostallCode
                {
                    ActiveNumber = r.ActiveNumber,
                    PostallCode = r.PostallCode,
                    RegionName = r.Region
                })
                .ToList();
            DataBaseMesage.RegionPostallCodes.InsertAllOnSubmit(regionCodes);
            // Every row queued above stays pending until this single submit sends them all.
            DataBaseMesage.SubmitChanges();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void chkLocalDataBase_Checked(object sender, RoutedEventArgs e)
        {
            Refresh_text_enabled();
        }

        private void chkLocalDataBase_Unchecked(object sender, RoutedEventArgs e)
        {
            Refresh_text_enabled();
        }

        private void Refresh_text_enabled()
        {
            // Returns early while the text boxes do not exist yet, so a checkbox event raised
            // before they are created cannot dereference null.
            if (txtUserName == null || txtPassword == null)
                return;

            if (chkLocalDataBase.IsChecked == true)
            {
                txtUserName.IsEnabled = false;
                txtPassword.IsEnabled = false;
            }
            else
            {
                txtUserName.IsEnabled = true;
                txtPassword.IsEnabled = true;
            }
        }

        private void txtDataBaseName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                // char.Parse throws unless the text is exactly one character; that case shows a
                // message and blocks the input.
                char.Parse(e.Text);
                int codePoint = char.ConvertToUtf32(e.Text, 0);
                // The test allows code point 128 itself; for example, 'a' (97) passes while 129 or
                // above is blocked.
                if (codePoint < 0 || codePoint > 128)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                e.Handled = true;
                MessageBox.Show(ex.Message);
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Calling DragMove on a left press lets the borderless-style window be moved by
            // dragging anywhere on it.
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }
    }
}
