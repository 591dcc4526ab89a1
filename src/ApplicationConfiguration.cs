namespace PFXiConfig
{
    // The application start-up settings that newer .NET generates; written out for .NET Framework.
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
