/*
 * Sets the current thread's culture and UI culture to a PersianCulture instance when the
 * application starts, so later culture-dependent formatting on that thread uses it.
 */
using System.Threading;
using System.Windows;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    public partial class App : Application
    {
        #region Events

        private void Application_Startup_1(object sender, StartupEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = new PersianCulture();
            Thread.CurrentThread.CurrentUICulture = new PersianCulture();
        }

        #endregion
    }
}
