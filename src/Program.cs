using System;
using System.Windows.Forms;
using TVAMS.PresentationServices.Forms;
using TVAMS.Security;

namespace TVAMS
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Configurations.ReportConfiguration.Settings.Load();
            // Makes the database on first start and the user known to it.
            SecurityManager.RegisterUser();
            Application.Run(new MainFrm());
        }
    }
}
