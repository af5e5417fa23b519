/*
 * Runs the startup gate and login screen of the messaging program. The constructor checks the
 * registration files in the Data folder through Check_Me on the sms client, makes sure Connect.dll
 * supplies two connection strings, and only then builds the window. When the login grid loads, SMS
 * account values from the registration files are copied into static MainWindow fields. For a Jet
 * OLEDB 4.0 connection it also creates the two Access database files and their tables; each table
 * creator probes first and returns early when the table answers, so the whole sequence can run on
 * every start. Logging in matches the typed name and password against the Config table, stores the
 * matched row and the remember-me choice in application settings, and replaces this window with
 * MainWindow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Telerik.Windows.Controls;
using System.Management;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for winLoginUserNamePass.xaml
    /// </summary>
    public partial class winLoginUserNamePass : Window
    {
        /// <summary>
        /// Main database connection string, taken from the first line of Connect.dll. It is static
        /// and public, so the process holds one value. check_table always probes through this field
        /// rather than through the argument handed to a table creator.
        /// </summary>
        public static string connection = "";
        /// <summary>
        /// Message-log database connection string, taken from the second line of Connect.dll;
        /// check_tableMessageSent always probes through this field.
        /// </summary>
        public static string connectionAllMessageSendRecive = "";
        /// <summary>
        /// Service client whose Check_Me call the constructor uses for each registration file. As a
        /// field initializer it is created before the constructor body runs.
        /// </summary>
        SendMessageProject.ir.fenvadex.SMS_Service sms = new SendMessageProject.ir.fenvadex.SMS_Service();
        private bool flag = true;
        /// <summary>
        /// Application base directory. The Data folder, the registration files, the database files
        /// and Connect.dll are all located by appending to it; OtherOperator.txt is the exception.
        /// </summary>
        public static string Direct = AppDomain.CurrentDomain.BaseDirectory;
        //============================================================
        public winLoginUserNamePass()
        {
            // A loading window stays up while the registration and connection checks run, and the
            // finally block closes it whatever happens.
            winLoad winLoading=new winLoad ();      
            try
            {
                winLoading.Loaded += (a, c) => 
                {
                    winLoading.Show();
                };
                winLoading.Show(); 
                // The Data folder must exist before any registration or database file under it is
                // tested or created.
                if (!Directory.Exists(Direct + "\\Data"))
                {
                    Directory.CreateDirectory(Direct + "\\Data");
                }
                // With neither registration file present, the registration dialog is shown
                // modally. After it closes, execution goes straight on to the Connect.dll step
                // without testing the files again.
                if (!File.Exists(Direct + "\\Data\\Register.accdb") && !File.Exists(Direct + "\\Data\\Register1000.accdb"))
                {
                    winRegister wR = new winRegister(true);
                    wR.ShowDialog();
                }
                else
                {
                    // Both results start at the sentinel value that the test after the two reads
                    // compares against, so a missing file counts the same as a Check_Me call that
                    // returns that value.
                    string checkMacId = "-1357";
                    string checkMacId1000 = "-1357";
                    if (File.Exists(Direct + "\\Data\\Register.accdb"))
                    {
                        // The file is read as plain text and split on '<'. Fields 3, 5 and 2 go to
                        // Check_Me, so the text needs at least six fields (five separators).
                        // Example: a<b<c<d<e<f sends d, f and c. A shorter file throws
                        // IndexOutOfRangeException, which the outer catch reports.
                        string txtLine = File.ReadAllText(Direct + "\\Data\\Register.accdb");
                        string[] split = txtLine.Split('<');
                        string microId = split[3].ToString().Trim();
                        string Secr = split[5].ToString().Trim();
                        string userNameSms = split[2].ToString().Trim();
                        string passSms = split[4].ToString().Trim();
                        checkMacId = sms.Check_Me(microId, Secr, userNameSms);
                    }
                    if (File.Exists(Direct + "\\Data\\Register1000.accdb"))
                    {
                        // Register1000.accdb has a different layout: Check_Me gets fields 4, 6 and
                        // 2, so this file needs at least seven fields (six '<' separators).
                        string txtLine = File.ReadAllText(Direct + "\\Data\\Register1000.accdb");
                        string[] split = txtLine.Split('<');
                        string microId = split[4].ToString().Trim();
                        string Secr = split[6].ToString().Trim();
                        string userNameSms = split[2].ToString().Trim();
                        checkMacId1000 = sms.Check_Me(microId, Secr, userNameSms);
                    }
                    // The registration dialog reappears only when no file passed, meaning every
                    // present file returned the sentinel. Example: Register.accdb absent and
                    // Register1000.accdb returning any other value leaves checkMacId at the
                    // sentinel but checkMacId1000 not, so no dialog is shown.
                    if (checkMacId == "-1357" && checkMacId1000 == "-1357")
                    {
                        // Closed before the message box and the modal dialog so it does not stay
                        // on screen while they wait for the user; the finally block calls Close
                        // again afterwards.
                        winLoading.Close();
                        MessageBox.Show("این کد فعال سازی فاقد اعتبار است", "خطاً");
                        winRegister wR = new winRegister(true);
                        wR.ShowDialog();
                    }
                }
                // Connect.dll is a plain text file of connection strings. When it is absent, the
                // data-selection dialog is shown modally. The next test reads the file only if it
                // exists once that dialog has closed.
                if (!File.Exists(Direct + "\\Connect.dll"))
                {
                    winSelectedData wSData = new winSelectedData();
                    wSData.ShowDialog();
                }
                if (File.Exists(Direct + "\\Connect.dll"))
                {
                    // Line one becomes the main connection and line two the message connection. A
                    // file with a single line sets connection, then throws
                    // IndexOutOfRangeException into the catch, leaving
                    // connectionAllMessageSendRecive unchanged.
                    string[] dt = File.ReadAllLines(Direct + "\\Connect.dll");
                    connection = dt[0];
                    connectionAllMessageSendRecive = dt[1];
                }
                // Reached only when every earlier step succeeded. Any exception above skips it,
                // and the window's XAML controls are then not built.
                InitializeComponent();
            }
            catch (Exception eek)
            {
                // Every failure in the constructor, including a malformed registration file or
                // Connect.dll, is reported with this one message plus the exception text.
                MessageBox.Show("ارتباط با شبکه قطع می باشد. \n" + eek.Message);
            }
            finally
            {
                winLoading.Close();
            }
        }

        private void lblForgetPass_MouseEnter_1(object sender, MouseEventArgs e)
        {
            // Hover highlight for the forgot-password label; the MouseLeave handler below restores
            // black.
            lblForgetPass.Foreground = System.Windows.Media.Brushes.Blue;
        }
        //============================================================
        private void lblForgetPass_MouseLeave_1(object sender, MouseEventArgs e)
        {
            lblForgetPass.Foreground = System.Windows.Media.Brushes.Black;
        }
        //============================================================
        private void btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            // Persists AdminPass as true before shutting down. lblForgetPass_Click_1 opens the
            // admin password dialog only while this setting is true, and this class sets it
            // nowhere else.
            Properties.Settings.Default.AdminPass = true;
            Properties.Settings.Default.Save();
            // Ends the whole application, not just this window, so cancelling the login exits the
            // program.
            Application.Current.Shutdown();
        }
        //============================================================
        public List<csRegionPostallCodeAdd> lstPostall = new List<csRegionPostallCodeAdd>();
        private void grdLogin_Loaded_1(object sender, RoutedEventArgs e)
        {
            // Runs after the constructor has built the controls and read the connection strings.
            // It fills the static SMS account fields on MainWindow, restores saved credentials and
            // builds any missing database schema.
            winLoad winLoading = new winLoad();      
            try
            {
                winLoading.Loaded += (a, c) => 
                {
                    winLoading.Show();
                };
                winLoading.Show(); 
                // Here Register.accdb fields 0, 1 and 2 become the SMS user name, password and
                // line, and LineMode is set to 3000.
                if (File.Exists(Direct + "\\Data\\Register.accdb"))
                {
                    string txtLine = File.ReadAllText(Direct + "\\Data\\Register.accdb");
                    string[] split = txtLine.Split('<');
                    MainWindow.SMSUserName = split[0].ToString().Trim();
                    MainWindow.SMSPassword = split[1].ToString().Trim();
                    MainWindow.SMSLine = split[2].ToString().Trim();
                    MainWindow.LineMode = 3000;
                }
                // Checked after Register.accdb, so when both files exist both sets of MainWindow
                // fields are filled and LineMode ends as 1000. Example: with both present LineMode
                // goes 3000, then 1000.
                if (File.Exists(Direct + "\\Data\\Register1000.accdb"))
                {
                    string txtLine1000 = File.ReadAllText(Direct + "\\Data\\Register1000.accdb");
                    string[] splitBlank = txtLine1000.Split('<');
                    MainWindow.Sms1000UserName = splitBlank[0].ToString().Trim();
                    MainWindow.Sms1000Password = splitBlank[1].ToString().Trim();
                    MainWindow.Sms1000Line = splitBlank[2].ToString().Trim();
                    MainWindow.Sms1000Company = splitBlank[3].ToString().Trim();
                    MainWindow.LineMode = 1000;
                }
                // Restores the remembered credentials. Assigning Text and Password raises the
                // change handlers below, which enable btnEnter when both values are non-empty.
                txtUserName.Text = Properties.Settings.Default.UserSave.ToString();
                txtUserPass.Password = Properties.Settings.Default.PassSave.ToString();
                // Schema creation runs only for a Jet OLEDB 4.0 connection string. With any other
                // provider, no database file or table is created here.
                if (connection.StartsWith("Provider=Microsoft.Jet.OLEDB.4.0"))
                {
                    // The two database files are created first because every table creator after
                    // them opens a connection to one of those files. Main-database and
                    // message-database creators are interleaved in this list, but each probe uses
                    // the static field that matches its database.
                    Create_DataBase(connection);
                    Create_DataBaseMessage(connectionAllMessageSendRecive);
                    Create_RegionPostalCode(connection);
                    Create_AsanGroupPath(connection);
                    Create_AllSendMessage(connectionAllMessageSendRecive);
                    Create_AllReciveMessage(connectionAllMessageSendRecive);
                    Create_SendMessageSecretary(connectionAllMessageSendRecive);
                    Create_SendMessageSecretaryAdmin(connectionAllMessageSendRecive);
                    Create_ReciveSecretaryAdmin(connectionAllMessageSendRecive);
                    Create_SendMessagePoll(connectionAllMessageSendRecive);
                    Create_ReciveMessagePoll(connectionAllMessageSendRecive);

                    Create_AccountTypeM(connection);
                    Create_StepCreateM(connection);
                    Create_CustomerM(connection);
                    Create_RegionM(connection);
                    Create_Contact(connection);
                    Create_PollRace(connection);
                    Create_Config(connection);
                    Create_Group(connection);
                    Create_Secretary(connection);
                    Create_AsanPath(connection);
                    Create_MessageFrame(connection);
                    Create_AsanGroup(connection);
                    Create_GroupId(connection);
                    Create_SecretaryAdmin(connection);
                    Create_AccessUser(connection);
                }
                // Looks in the process's current working directory rather than Direct, so the
                // result depends on where the program was started from. This method only sets the
                // flag to true, never back to false.
                if (File.Exists(Environment.CurrentDirectory + "/OtherOperator.txt")) MainWindow.SendWithOtherOperator = true;
                btnEnter.Focus();
            }
            catch (Exception es)
            {
                // The table creators catch their own exceptions, so this catch mostly receives
                // failures from splitting the registration files or reading settings. Such a
                // failure skips everything after it, including schema creation.
                MessageBox.Show(es.Message, "خطا");

            }
            finally
            {
                winLoading.Close();
            }
        }
        //============================================================
        private void Create_CustomerM(string connection)
        {
            // This is the pattern every table creator below follows. It probes with check_table
            // and returns if the table answers; otherwise it opens a fresh connection and runs
            // CREATE TABLE. An OleDbException from the DDL is shown as a database error, and
            // anything else falls to the outer catch with a numbered message. Numbers repeat
            // across creators, so a number alone does not identify the table.
            try
            {
                string tableName = "CustomerM";
                // The probe goes through the static connection field, not this method's argument.
                // The two are the same string when called from grdLogin_Loaded_1.
                if (check_table(tableName))
                    return;
                // autoincrement gives an Access counter key. AccountTypeId, RegionId and
                // StepTypeId are plain INTEGER columns with no constraint declared on them.
                string createQuary = "CREATE TABLE " + tableName + " ([id] autoincrement,[CustomerName] varchar (255), [AccountTypeId] INTEGER, [RegionId] INTEGER, [StepTypeId] INTEGER, [Mahiat] INTEGER, [WebSite] varchar(255), [Email] varchar(255), [Mob1] varchar(255), [Mob2] varchar(255), [Mob3] varchar(255), [Tell] varchar(255), [Fax] varchar(255), [BirthDate] DateTime, [PostalCode] varchar(255), [Address] LongText, [DateSet] DateTime)";
                OleDbConnection cMain = new OleDbConnection(connection);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    // Close only if Open succeeded; when Open itself throws, the state stays
                    // Closed.
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101100" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_StepCreateM(string connection)
        {
            // Creates the construction-step list and seeds it with nine fixed rows, ids 1 to 9, in
            // a fixed order.
            try
            {
                string tableName = "[StepCreateM]";
                if (check_table(tableName))
                    return;
                string createQuary = "CREATE TABLE " + tableName + " ([id]  autoincrement, [StepName] varchar(255))";
                OleDbConnection cMain = new OleDbConnection(connection);
                OleDbCommand myCommand = new OleDbCommand();
                // The insert command shares cMain, so it can run only after cMain.Open below.
                // OleDb binds parameters by position and ignores the @ names, so each row must add
                // i before fn.
                OleDbCommand cmd = new OleDbCommand("Insert into StepCreateM  ([id],[StepName]) values (@i,@fn) ", cMain);
                try
                {
                    // Creation and seeding are not in a transaction. If an insert throws, the
                    // table keeps the rows inserted so far, and because check_table then finds the
                    // table, later starts never seed the rest.
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                    // Explicit ids are written into the autoincrement column, so the rows get
                    // exactly the ids 1 to 9 no matter how the counter would have numbered them.
                    cmd.Parameters.AddWithValue("i", 1);
                    cmd.Parameters.AddWithValue("fn", "تخریب");
                    cmd.ExecuteNonQuery();
                    // AddWithValue appends, so the list must be cleared between rows. Otherwise
                    // parameters accumulate, and with positional binding the first two would still
                    // hold row 1's values.
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("i", 2);
                    cmd.Parameters.AddWithValue("fn", "گودبرداری");
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("i", 3);
                    cmd.Parameters.AddWithValue("fn", "فوندانسیون");
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("i", 4);
                    cmd.Parameters.AddWithValue("fn", "اسکلت بندی");
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("i", 5);
                    cmd.Parameters.AddWithValue("fn", "اجرای سقف");
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("i", 6);
                    cmd.Parameters.AddWithValue("fn", "دیوارچینی");
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("i", 7);
                    cmd.Parameters.AddWithValue("fn", "گچ و خاک");
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("i", 8);
                    cmd.Parameters.AddWithValue("fn", "نازک کاری");
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("i", 9);
                    cmd.Parameters.AddWithValue("fn", "پایان کار");
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101102" + eek, "خطا");
            }
        }
        //============================================================/
        private void Create_RegionM(string connection)
        {
            // Creates an empty two-column lookup table of region names; no rows are seeded.
            try
            {
                string tableName = "[RegionM]";
                if (check_table(tableName))
                    return;
                // The bracketed table name is passed unchanged into both the probe and CREATE
                // TABLE.
                string createQuary = "CREATE TABLE " + tableName + " ([id]  autoincrement, [RegionName] varchar(255))";
                OleDbConnection cMain = new OleDbConnection(connection);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101102" + eek, "خطا");
            }
        }
        //============================================================/
        private void Create_AccountTypeM(string connection)
        {
            // Creates an empty two-column lookup table of account types; no rows are seeded.
            try
            {
                string tableName = "[AccountTypeM]";
                if (check_table(tableName))
                    return;
                string createQuary = "CREATE TABLE " + tableName + " ([id]  autoincrement, [Type] varchar(255))";
                OleDbConnection cMain = new OleDbConnection(connection);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101102" + eek, "خطا");
            }
        }
        //============================================================
        //============================================================
        private void Create_ReciveMessagePoll(string _connectionAllMessageSendRecive)
        {
            // Message-database creator. It follows the same pattern but probes with
            // check_tableMessageSent and creates the table through the connection passed as
            // argument.
            try
            {
                string tableName = "ReciveMessagePoll";
                if (check_tableMessageSent(tableName))
                    return;
                // YesNo is the Access boolean type. FlagTrueRecive and DateRecive are filled by
                // whatever code stores the received poll replies.
                string createQuary = "CREATE TABLE " + tableName + " ( [id] autoincrement, [MessageText] LongText, [idPoll] INTEGER, [ReciveNumber] varchar(255), [FlagTrueRecive] YesNo, [DateRecive] DateTime)";
                OleDbConnection cMain = new OleDbConnection(_connectionAllMessageSendRecive);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101092" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_SendMessagePoll(string _connectionAllMessageSendRecive)
        {
            // Creates the outgoing poll-message table in the message database; it probes with
            // check_tableMessageSent.
            try
            {
                string tableName = "SendMessagePoll";
                if (check_tableMessageSent(tableName))
                    return;
                // idPoll is a plain INTEGER with no constraint declared, and CodePayGiri is stored
                // as text.
                string createQuary = "CREATE TABLE " + tableName + " ( [id] autoincrement, [Flag] YesNo, [MessageText] LongText, [idPoll] INTEGER, [SendNumber] varchar(255), [CodePayGiri] varchar(255), [DateSend] DateTime)";
                OleDbConnection cMain = new OleDbConnection(_connectionAllMessageSendRecive);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101092" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_PollRace(string _connection)
        {
            // Although the method is named Create_PollRace, the table it creates is named Poll, in
            // the main database.
            try
            {
                string tableName = "Poll";
                if (check_table(tableName))
                    return;
                // ExpireDate and DateSet are DateTime columns; the confirmation and false-answer
                // texts are limited to 255 characters, while QuestionAndAnswer is LongText.
                string createQuary = "CREATE TABLE " + tableName + " ([id] autoincrement,[Active] YesNo,[PollName] varchar (255), [QuestionAndAnswer] LongText, [ExpireDate] DateTime, [MultiAnswerFromOne] YesNo, [ConfirmSendTrue] YesNo, [ConfirmTexture] varchar(255), [SenderForFalse] YesNo, [FalseSmsTexture] varchar(255), [DateSet] DateTime)";
                OleDbConnection cMain = new OleDbConnection(_connection);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101100" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_ReciveSecretaryAdmin(string _connectionAllMessageSendRecive)
        {
            // Creates the table SecretaryReciveMessageAdmin in the message database; code
            // elsewhere has to use that table name, not the method name.
            try
            {
                string tableName = "SecretaryReciveMessageAdmin";
                if (check_tableMessageSent(tableName))
                    return;
                string createQuary = "CREATE TABLE " + tableName + " ( [id] autoincrement, [MessageText] LongText, [SecretaryName] varchar(255), [ReciveNumber] varchar(255), [DateRecive] DateTime)";
                OleDbConnection cMain = new OleDbConnection(_connectionAllMessageSendRecive);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101092" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_AsanGroupPath(string connection)
        {
            // Unlike most creators, this one reports failures in its outer catch with the bare
            // exception message and no error number; Create_AccessUser, Create_SecretaryAdmin and
            // Create_AsanPath do the same.
            try
            {
                string tableName = "AsanGroupPath";
                if (check_table(tableName))
                    return;
                // Two text columns pair a group name with a path, each limited to 255 characters.
                string createQuary = "CREATE TABLE " + tableName + " ( [id]  autoincrement, [GroupName] varchar(255), [Path] varchar(255))";
                OleDbConnection cMain = new OleDbConnection(connection);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show(eek.Message, "خطا");
            }
        }
        //============================================================
        private void Create_SendMessageSecretaryAdmin(string _connectionAllMessageSendRecive)
        {
            try
            {
                // The admin send log lives in the message database, next to SecretarySendMessage,
                // which has the same columns plus ReciveName.
                string tableName = "SecretarySendMessageAdmin";
                if (check_tableMessageSent(tableName))
                    return;
                string createQuary = "CREATE TABLE " + tableName + " ( [id] autoincrement, [Flag] YesNo, [MessageText] LongText, [CodePaygiri] varchar(255), [SecretaryName] varchar(255), [ReciveNumber] varchar(255), [DateSend] DateTime, [State] varchar(255))";
                OleDbConnection cMain = new OleDbConnection(_connectionAllMessageSendRecive);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101092" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_AccessUser(string connection)
        {
            // Creates the AccessUser table, where each row pairs a ComponentName with a UserId.
            try
            {
                string tableName = "AccessUser";
                if (check_table(tableName))
                    return;
                // Access DDL treats int the same as INTEGER, a long integer column.
                string createQuary = "CREATE TABLE " + tableName + " ( [id]  autoincrement, [ComponentName] varchar(255), [UserId] int)";
                OleDbConnection cMain = new OleDbConnection(connection);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show(eek.Message, "خطا");
            }
        }
        //============================================================
        private void Create_SecretaryAdmin(string connection)
        {
            // Creates the SecretaryAdmin table in the main database; it is empty until other code
            // adds rows.
            try
            {
                string tableName = "SecretaryAdmin";
                if (check_table(tableName))
                    return;
                // BankId, Psw and AdminMob are stored as text of up to 255 characters; Active is a
                // YesNo flag.
                string createQuary = "CREATE TABLE " + tableName + " ( [id]  autoincrement, [Name] varchar(255), [Active] YesNo, [BankId] varchar(255), [Psw] varchar(255), [AdminMob] varchar(255), [AsanPath] varchar(255))";
                OleDbConnection cMain = new OleDbConnection(connection);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show(eek.Message, "خطا");
            }
        }
        //============================================================
        private void Create_RegionPostalCode(string connection)
        {
            // Creates the postal-code table and fills it from the list that
            // csRegionPostallCodeAdd.AddRegion returns.
            try
            {
                string tableName = "RegionPostallCode";
                if (check_table(tableName))
                    return;
                string createQuary = "CREATE TABLE " + tableName + " ([id] autoincrement,[PostallCode] varchar (255), [RegionName] varchar (255), [ActiveNumber] varchar (255))";
                OleDbConnection cMain = new OleDbConnection(connection);
                OleDbCommand myCommand = new OleDbCommand();
                // Parameters are bound by position in the order pc, rn, an; the @ names in the SQL
                // text play no part in the matching.
                OleDbCommand cmd = new OleDbCommand("Insert into RegionPostallCode  ([PostallCode],[RegionName],[ActiveNumber]) values (@pc,@rn,@an) ", cMain);
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                    // The list is also kept in the public lstPostall field. It is replaced only
                    // when the table is being created, so on later starts the field stays the
                    // empty list from its initializer.
                    lstPostall = new csRegionPostallCodeAdd().AddRegion();
                    foreach (csRegionPostallCodeAdd csPos in lstPostall)
                    {
                        cmd.Parameters.AddWithValue("pc", csPos.PostallCode);
                        cmd.Parameters.AddWithValue("rn", csPos.Region);
                        cmd.Parameters.AddWithValue("an", csPos.ActiveNumber);
                        cmd.ExecuteNonQuery();
                        // Cleared after every row so the next row binds exactly three fresh
                        // parameters.
                        cmd.Parameters.Clear();
                    }
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101150" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_AsanPath(string connection)
        {
            // Creates a one-column table of paths in the main database; no rows are seeded.
            try
            {
                string tableName = "[AsanPath]";
                if (check_table(tableName))
                    return;
                string createQuary = "CREATE TABLE " + tableName + " ([id] autoincrement, [Path] varchar(255))";
                OleDbConnection cMain = new OleDbConnection(connection);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show(eek.Message, "خطا");
            }
        }
        //============================================================

        //============================================================
        private void Create_SendMessageSecretary(string _connectionAllMessageSendRecive)
        {
            // Creates SecretarySendMessage in the message database; it probes with
            // check_tableMessageSent.
            try
            {
                string tableName = "SecretarySendMessage";
                if (check_tableMessageSent(tableName))
                    return;
                // State is free text and Flag is a YesNo column, so a send result can be recorded
                // both as a boolean and as a status string.
                string createQuary = "CREATE TABLE " + tableName + " ( [id] autoincrement, [Flag] YesNo, [MessageText] LongText, [CodePaygiri] varchar(255), [SecretaryName] varchar(255), [ReciveName] varchar(255), [ReciveNumber] varchar(255), [DateSend] DateTime, [State] varchar(255))";
                OleDbConnection cMain = new OleDbConnection(_connectionAllMessageSendRecive);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101092" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_AllReciveMessage(string _connectionAllMessageSendRecive)
        {
            // Creates the general incoming-message log. Queries elsewhere must use the table name
            // exactly as written here, AllMesageRecive.
            try
            {
                string tableName = "AllMesageRecive";
                if (check_tableMessageSent(tableName))
                    return;
                // SenderName and SenderNumber are separate text columns, and DateRecive holds a
                // DateTime.
                string createQuary = "CREATE TABLE " + tableName + " ([id] autoincrement, [MessageText] LongText, [SenderName] varchar(255), [SenderNumber] varchar(255), [DateRecive] DateTime)";
                OleDbConnection cMain = new OleDbConnection(_connectionAllMessageSendRecive);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101093" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_AllSendMessage(string _connectionAllMessageSendRecive)
        {
            // Creates the general outgoing-message log AllMesageSend, the widest table in the
            // message database.
            try
            {
                string tableName = "AllMesageSend";
                if (check_tableMessageSent(tableName))
                    return;
                // DateSend is a real DateTime, but DateSare, BirthDate and TimeSend are text
                // columns, so those values are stored and compared as strings.
                string createQuary = "CREATE TABLE " + tableName + " ([id] autoincrement, [MessageText] LongText, [CodePaygiri] varchar(255), [User] varchar(255), [ReciveName] varchar(255), [ReciveNumber] varchar(255), [DateSend] DateTime, [Resault] YesNo, [Property] varchar(255), [CodeId] varchar(255), [Doc] YesNo, [DateSare] varchar(255), [SendWithBirthDate] YesNo, [BirthDate] varchar(255), [TimeSend] varchar(255), [DayAndYesterDay] YesNo)";
                OleDbConnection cMain = new OleDbConnection(_connectionAllMessageSendRecive);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101094" + eek, "خطا");
            }
        }
        //============================================================
        private bool check_tableMessageSent(string tableName)
        {
            // Returns true when a TOP 1 select on the table succeeds in the message database. It
            // returns false on OleDbException, which is how a missing table shows up. A connection
            // failure also returns false, so the caller then tries CREATE TABLE and reports that
            // error instead.
            try
            {
                bool flag = true;
                OleDbConnection myConn = new OleDbConnection(connectionAllMessageSendRecive);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    myConn.Open();
                    myCommand.Connection = myConn;
                    // The table name goes straight into the SQL text because identifiers cannot be
                    // parameters. Callers pass fixed names, bracketed where the name is an SQL
                    // keyword.
                    myCommand.CommandText = string.Format("select top 1 * from {0}", tableName);
                    // Only whether the query runs matters; the returned reader is never read.
                    myCommand.ExecuteReader();
                }
                catch (OleDbException)
                {
                    flag = false;
                }
                finally
                {
                    // Runs whether or not the probe threw, so each probe leaves its connection
                    // closed.
                    myConn.Close();
                }

                return flag;
            }
            catch (Exception eek)
            {
                // Any non-OleDb failure shows a numbered error and returns false, which makes the
                // caller attempt creation.
                MessageBox.Show("خطای شماره 101095" + eek, "خطا");
                return false;
            }
        }
        //============================================================
        private void Create_DataBaseMessage(string _connectionAllMessageSendRecive)
        {
            // ADOX Catalog.Create builds a new, empty Access file from the full connection string.
            // The connection it leaves open is closed so the table creators that follow can
            // connect to the new file.
            try
            {
                string dsnM = "MessageInformation.accdb";
                // The existence test uses the fixed name MessageInformation.accdb in the Data
                // folder. It assumes the message connection string's data source is that file,
                // because the path inside the string is not read.
                if (!File.Exists(Direct + "\\Data\\" + dsnM))
                {
                    ADOX.Catalog cat = new ADOX.CatalogClass();
                    cat.Create(_connectionAllMessageSendRecive);
                    // ActiveConnection is cast with as, so a value that is not an ADODB.Connection
                    // is simply left alone.
                    ADODB.Connection con = cat.ActiveConnection as ADODB.Connection;
                    if (con != null)
                        con.Close();
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101096" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_DataBase(string _connection)
        {
            // Same as the message database step, but for the main database file
            // SubInformation.accdb and the main connection string.
            try
            {
                string dsn = "SubInformation.accdb";
                // Like the message database check, this assumes the main connection string points
                // at Data\SubInformation.accdb.
                if (!File.Exists(Direct + "\\Data\\" + dsn))
                {
                    ADOX.Catalog cat = new ADOX.CatalogClass();
                    cat.Create(_connection);
                    ADODB.Connection con = cat.ActiveConnection as ADODB.Connection;
                    if (con != null)
                        con.Close();
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101097" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_AsanGroup(string _connection)
        {
            // Creates AsanGroup in the main database; the User and Refer columns are plain text.
            try
            {
                string tableName = "AsanGroup";
                if (check_table(tableName))
                    return;
                string createQuary = "CREATE TABLE " + tableName + " ([id] autoincrement,[GroupName] varchar (255), [Path] varchar (255), [User] varchar(255), [DateSet] DateTime, [Refer] varchar(255))";
                OleDbConnection cMain = new OleDbConnection(_connection);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101098" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_GroupId(string _connection)
        {
            // Despite the method name, it creates the table AsanGroupDetails, where each row pairs
            // a Code string with an integer GroupId.
            try
            {
                string tableName = "AsanGroupDetails";
                if (check_table(tableName))
                    return;
                string createQuary = "CREATE TABLE " + tableName + " ([id] autoincrement, [Code] varchar(255), [GroupId] INTEGER)";
                OleDbConnection cMain = new OleDbConnection(_connection);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101099" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_Contact(string _connection)
        {
            // Creates the Contact table. Its columns mirror part of CustomerM, with GroupId in
            // place of the account, region and step ids.
            try
            {
                string tableName = "Contact";
                if (check_table(tableName))
                    return;
                // BirthDate here is a DateTime column, while the send log stores BirthDate as
                // text.
                string createQuary = "CREATE TABLE " + tableName + " ([id] autoincrement,[GroupId] INTEGER, [FullName] varchar (255), [Mahiat] INTEGER, [WebSite] varchar(255), [Email] varchar(255), [Mob1] varchar(255), [Mob2] varchar(255), [Tell] varchar(255), [Fax] varchar(255), [BirthDate] DateTime, [PostalCode] varchar(255), [Address] LongText)";
                OleDbConnection cMain = new OleDbConnection(_connection);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101100" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_Config(string _connection)
        {
            // Creates the login table and seeds one account row; btnEnter_Click_1 reads this table
            // directly.
            try
            {
                string tableName = "Config";
                if (check_table(tableName))
                    return;
                // id is a plain int rather than autoincrement, so the seeded row sets id 1
                // explicitly and every later row must supply its own id.
                string createQuary = "CREATE TABLE " + tableName + " ([id]  int, [FullName] varchar(255), [Value] varchar(255), [Tell] varchar(255))";
                OleDbConnection cMain = new OleDbConnection(_connection);
                OleDbCommand myCommand = new OleDbCommand();
                // Four positional parameters, bound in the order i, fn, v, t.
                OleDbCommand cmd = new OleDbCommand("Insert into Config  ([id],[FullName],[Value],[Tell]) values (@i,@fn,@v,@t) ", cMain);
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                    // The seeded row is the first account available. btnEnter_Click_1 matches the
                    // typed user name against FullName and the password against Value, then copies
                    // all four columns into settings.
                    cmd.Parameters.AddWithValue("i", 1);
                    cmd.Parameters.AddWithValue("fn", "admin");
                    cmd.Parameters.AddWithValue("v", "1");
                    cmd.Parameters.AddWithValue("t", "123");
                    cmd.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101101" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_Group(string connection)
        {
            try
            {
                // Group is an SQL keyword, so the name stays bracketed in both the probe and
                // CREATE TABLE.
                string tableName = "[Group]";
                if (check_table(tableName))
                    return;
                string createQuary = "CREATE TABLE " + tableName + " ([id]  autoincrement, [FullName] varchar(255))";
                OleDbConnection cMain = new OleDbConnection(connection);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101102" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_Secretary(string connection)
        {
            try
            {
                // Creates the Secretary table; AnswerMSG is LongText, so the stored answer text
                // has no 255-character limit.
                string tableName = "Secretary";
                if (check_table(tableName))
                    return;
                string createQuary = "CREATE TABLE " + tableName + " ([id]  autoincrement, [Name] varchar(255), [AnswerMSG] LongText, [Active] YesNo, [Psw] varchar(255))";
                OleDbConnection cMain = new OleDbConnection(connection);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101105" + eek, "خطا");
            }
        }
        //============================================================
        private void Create_MessageFrame(string connection)
        {
            try
            {
                // Creates MessageFrame, a table of titled message texts stamped with DateSet.
                string tableName = "MessageFrame";
                if (check_table(tableName))
                    return;
                string createQuary = "CREATE TABLE " + tableName + " ([id]  autoincrement, [Title] varchar(255), [Message] LongText, [DateSet] DateTime)";
                OleDbConnection cMain = new OleDbConnection(connection);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    cMain.Open();
                    myCommand.Connection = cMain;
                    myCommand.CommandText = createQuary;
                    myCommand.ExecuteNonQuery();
                }
                catch (OleDbException eek)
                {
                    MessageBox.Show("Database Error:" + eek.Message);
                }
                finally
                {
                    if (cMain.State == ConnectionState.Open)
                    {
                        cMain.Close();
                    }
                }
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101106" + eek, "خطا");
            }
        }
        //============================================================
        private bool check_table(string TableName)
        {
            // Same probe as check_tableMessageSent but against the main database through the
            // static connection field; TableName may arrive bracketed.
            try
            {
                bool flag = true;
                OleDbConnection myConnection = new OleDbConnection(connection);
                OleDbCommand myCommand = new OleDbCommand();
                try
                {
                    myConnection.Open();
                    myCommand.Connection = myConnection;
                    myCommand.CommandText = string.Format("select top 1 * from {0}", TableName);
                    myCommand.ExecuteReader();
                }
                catch (OleDbException)
                {
                    flag = false;
                }
                finally
                {
                    myConnection.Close();
                }

                return flag;
            }
            catch (Exception eek)
            {
                MessageBox.Show("خطای شماره 101108" + eek, "خطا");
                return false;
            }

        }
        //============================================================
        private void btnEnter_Click_1(object sender, RoutedEventArgs e)
        {
            // Also called with null arguments from the Enter-key handlers; neither argument is
            // read, so that makes no difference.
            winLoad winLoading = new winLoad();
            OleDbConnection myConn = new OleDbConnection(connection);
            try
            {
                winLoading.Loaded += (a, c) => 
                {
                    winLoading.Show();
                };
                winLoading.Show(); 
                System.Data.DataSet ds = new DataSet();
                // The ? placeholders are positional, so the user name must be added before the
                // password; the names fn and v are ignored.
                OleDbDataAdapter myCommand = new OleDbDataAdapter("select * from  [Config] where [FullName]=? and [Value]=?", myConn);
                // Both typed values are lowercased before they are bound, so lowercase input is
                // what gets compared with the stored FullName and Value.
                myCommand.SelectCommand.Parameters.AddWithValue("fn", txtUserName.Text.ToLower());
                myCommand.SelectCommand.Parameters.AddWithValue("v", txtUserPass.Password.ToLower());

                myConn.Open();
                // The table is added to the DataSet under the name "[Config]" but read below as
                // Tables[0], the only table the DataSet holds.
                myCommand.Fill(ds, "[Config]");
                //======================================
                if (ds.Tables[0].Rows.Count == 0)
                {
                    // No matching row: the loading window closes before the message and the method
                    // returns. The finally block still closes the window and the connection.
                    winLoading.Close();
                    MessageBox.Show("نام کاربری یا کلمه عبور اشتباه است");
                    return;
                }
                // HardInfo gets field 5 of Register.accdb, the same field the constructor sends to
                // Check_Me. It is left unchanged when only Register1000.accdb exists.
                if(File.Exists(Direct + "\\Data\\Register.accdb"))
                {
                    string txtLine = File.ReadAllText(Direct + "\\Data\\Register.accdb");
                    string[] split = txtLine.Split('<');
                    Properties.Settings.Default.HardInfo = split[5].ToString().Trim();
                }
                //=====================
                Properties.Settings.Default.UserName = ds.Tables[0].Rows[0].ItemArray[1].ToString();
                // ItemArray positions follow the Config column order from Create_Config: 0 id, 1
                // FullName, 2 Value, 3 Tell. If several rows match, only the first is used.
                Properties.Settings.Default.UserPsw = ds.Tables[0].Rows[0].ItemArray[2].ToString();
                Properties.Settings.Default.UserTell = ds.Tables[0].Rows[0].ItemArray[3].ToString();
                Properties.Settings.Default.UserId = ds.Tables[0].Rows[0].ItemArray[0].ToString();

                // IsChecked is a nullable bool; if the box is ever indeterminate, .Value throws
                // into the catch below.
                if (chkAuto.IsChecked.Value)
                {
                    Properties.Settings.Default.CheckSaveUsPs = true;
                    // Remember-me stores the password as typed, not lowercased; grdLogin_Loaded_1
                    // puts these values back into the fields on the next start.
                    Properties.Settings.Default.PassSave = txtUserPass.Password.ToString();
                    Properties.Settings.Default.UserSave = txtUserName.Text;
                }
                else
                {
                    Properties.Settings.Default.CheckSaveUsPs = false;
                    // Unticking the box clears any previously remembered credentials, so the next
                    // start opens with empty fields.
                    Properties.Settings.Default.PassSave = "";
                    Properties.Settings.Default.UserSave = "";
                }
                myConn.Close();
                // Settings are saved before MainWindow is built, so the login values persist even
                // if MainWindow's construction throws.
                Properties.Settings.Default.Save();
                MainWindow MW = new MainWindow();
                MW.Show();
                this.Close();
            }

            catch (Exception eek)
            {
                // The error text shows the stack trace rather than the exception message.
                MessageBox.Show("امکان برقراری ارتباط با پایگاه داده نمی باشد مجدداً تلاش نمایید" + eek.StackTrace, "خطا");
            }
            finally
            {
                winLoading.Close();
                // Close on an already closed OleDbConnection has no effect, so this covers both
                // the success path and exceptions thrown while the connection was open.
                myConn.Close();
            }
        }
        //============================================================
        private void txtUserName_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            // This handler can run while the window is still being built, before both controls are
            // assigned, hence the null test.
            if (txtUserName != null && txtUserPass != null)
            {
                if (txtUserName.Text.Trim() != "" && txtUserPass.Password != "")
                {
                    btnEnter.IsEnabled = true;
                }
                else
                {
                    btnEnter.IsEnabled = false;
                }
            }
        }
        //============================================================
        private void txtUserPass_PasswordChanged_1(object sender, RoutedEventArgs e)
        {
            // Enter stays disabled until the trimmed user name and the untrimmed password are both
            // non-empty, so a password made only of spaces counts as filled.
            if (txtUserName.Text.Trim() != "" && txtUserPass.Password != "")
            {
                btnEnter.IsEnabled = true;
            }
            else
            {
                btnEnter.IsEnabled = false;
            }
        }
        //============================================================
        private void txtTell_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            // Same rule as the other two change handlers; it tests only the user name and password
            // fields.
            if (txtUserName.Text.Trim() != "" && txtUserPass.Password != "")
            {
                btnEnter.IsEnabled = true;
            }
            else
            {
                btnEnter.IsEnabled = false;
            }
        }
        //============================================================
        private void txtUserName_KeyUp_1(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Enter in the user name box moves on to the password box instead of submitting.
                txtUserPass.Focus();
            }
        }
        //============================================================
        private void txtUserPass_KeyUp_1(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Enter in the password box submits the login directly.
                btnEnter_Click_1(null, null);
            }
        }
        //============================================================
        private void btnEnter_MouseEnter_1(object sender, MouseEventArgs e)
        {
            // Swaps the small login image for the large one while the pointer is over the button;
            // MouseLeave swaps them back.
            imgSmalLogin.Visibility = Visibility.Hidden;
            imgLargeLogin.Visibility = Visibility.Visible;
        }
        //============================================================
        private void btnEnter_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalLogin.Visibility = Visibility.Visible;
            imgLargeLogin.Visibility = Visibility.Hidden;
        }
        //============================================================
        private void btnCancel_MouseEnter_1(object sender, MouseEventArgs e)
        {
            // Same image swap for the exit button.
            imgSmalExit.Visibility = Visibility.Hidden;
            imgLargeExit.Visibility = Visibility.Visible;
        }
        //============================================================
        private void btnCancel_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalExit.Visibility = Visibility.Visible;
            imgLargeExit.Visibility = Visibility.Hidden;
        }
        //============================================================
        private void chkAuto_Loaded_1(object sender, RoutedEventArgs e)
        {
            // Restores the remember-me tick from the last saved login, matching the credentials
            // grdLogin_Loaded_1 restored.
            chkAuto.IsChecked = Properties.Settings.Default.CheckSaveUsPs;
        }
        //============================================================
        private void grdLogin_KeyUp_1(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Enter anywhere in the login grid submits the login.
                btnEnter_Click_1(null, null);
            }
        }
        //============================================================
        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            if (File.Exists(Direct + "\\Connect.dll"))
            {
                // Re-reads Connect.dll as the constructor does, so the static strings reflect the
                // file as it is when the window finishes loading; the same one-line case throws
                // here, with no catch.
                string[] dt = File.ReadAllLines(Direct + "\\Connect.dll");
                connection = dt[0];
                connectionAllMessageSendRecive = dt[1];
            }
        }
        //============================================================
        private void Window_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove lets any left-button press on the window drag it; it may only be called
            // while the left button is down, which this handler guarantees.
            this.DragMove();
        }
        //============================================================
        private void lblForgetPass_Click_1(object sender, RoutedEventArgs e)
        {
            // The admin password dialog opens only while AdminPass is true; otherwise an
            // information box is shown instead.
            if (Properties.Settings.Default.AdminPass == true)
            {
                winChangePassAdmin wCPA = new winChangePassAdmin();
                wCPA.ShowDialog();
            }
            else
            {
                MessageBox.Show("رمز مدیر عوض شده است", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
    }
}
