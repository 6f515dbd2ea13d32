using System;
using System.Windows.Forms;

namespace ObriRa
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Both calls must run before any form is created; SetCompatibleTextRenderingDefault
            // throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            WebServiceModel webServiceModel = new WebServiceModel();
            ErrorReporterForm mainForm = new ErrorReporterForm();
            ErrorReportContentsForm contentsForm = new ErrorReportContentsForm();
            StatusView statusView = new StatusView(mainForm);
            // Usage ends the process with Environment.Exit; under Mono the finalizer of a message box
            // owned by the undisposed main form then throws and turns the exit code into 255.
            AppDomain.CurrentDomain.ProcessExit += delegate { mainForm.Dispose(); };
            return AppController.Instance.Run(args, webServiceModel, mainForm, contentsForm, statusView);
        }
    }
}
