
/*
 * Shows LoginForm as a modal dialog and runs Form1 only when it returns OK and Program._User is
 * non-null afterwards; any other outcome exits without opening the main window.
 */
namespace PFXiConfig
{
    static class Program
    {
        /// <summary>
        /// Public and static, and null at start, so Main needs it set before the login dialog
        /// closes.
        /// </summary>
        public static PFXiConfig.Models.UserPassword _User=null;
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            ApplicationConfiguration.Initialize();
            if (new LoginForm().ShowDialog() == DialogResult.OK)
            {
                if(_User==null)
                {
                    Application.Exit();
                    return;
                }

                Application.Run(new Form1());
            }
            else
            {
                Application.Exit();
            }
            
        }
    }
}
