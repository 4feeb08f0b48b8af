/*
 * Starts the Windows Forms app with a frmMain window for one fixed module GUID, passing either the
 * command-line arguments or empty start type and parameter strings.
 */
using System;
using System.Windows.Forms;

namespace SuperMap.RealEstate.ToolKits.OracleComparison
{
    static class Program
    {

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            var moduleGuid = "5384fd20-de86-4769-8a4f-5e07926d62a0";
            string startType = "";
            string startParam = "";

            Application.EnableVisualStyles();
            // These settings must be applied before the first window is created, so they come
            // before Application.Run.
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                if (args.Length > 0)
                {
                    Application.Run(new frmMain(moduleGuid, args));
                }
                else
                {
                    Application.Run(new frmMain(moduleGuid, startType, startParam));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
