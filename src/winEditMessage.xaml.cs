using System.Windows;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    /// <summary>
    /// Edits one row of the send list. The caller copies these static values back onto the row
    /// after the dialog closes; they start as the row's own values, so cancelling changes nothing.
    /// </summary>
    public partial class winEditMessage : Window
    {
        public static string Mob = "", Tell = "", Mob2 = "", MessageText = "";

        public winEditMessage(csWizardMessage item)
        {
            InitializeComponent();
            Mob = item.Mob; Tell = item.Tell; Mob2 = item.Mob2; MessageText = item.MessageText;
            lblName.Text = item.Name;
            txtMob.Text = Mob; txtTell.Text = Tell; txtMob2.Text = Mob2; txtMessage.Text = MessageText;
        }

        private void btnSave_Click_1(object sender, RoutedEventArgs e)
        {
            Mob = txtMob.Text.Trim(); Tell = txtTell.Text.Trim(); Mob2 = txtMob2.Text.Trim(); MessageText = txtMessage.Text;
            this.Close();
        }

        private void btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
