using PFXiConfig.Models;

namespace PFXiConfig
{
    public partial class Form1 : Form
    {
        // Company part of every instrument's MAC address; the device part comes from InstrumentConfig.Macaddress.
        private const string MAC_Company_No = "02:50:46:";

        private InstrumentConfig _InstrumentConfig;
        private INSTRUMENT_STATUS _InstrumentStatus;
        private TRotor m_sRotor1;
        private TRotor m_sRotor2;
        private System.Threading.Timer tmrStatus;
        private IntPtr hardwareDeviceInfo = IntPtr.Zero;
        private int intStatusPeriod = 1000;
        private int intUpgradeFilterWheel = -1;
        private int intLastCommandSent = -1;
        private bool blnStatus = true;
        private bool blCritical;
        private bool blnCorrectCommandRecieved;
        private bool blnReadTaken;
        private bool blnIgnoreCustomeScales;

        // Heater and firmware version parts of the universal stock code.
        private struct INSTRUMENT_STATUS
        {
            public int HeaterFitted;
            public int Version;
        }

        public Form1()
        {
            InitializeComponent();
            m_sRotor1 = new TRotor();
            m_sRotor2 = new TRotor();

            // User access is for administrators; the extra diagnostics are for manufacture and administrators.
            Roles role = (Roles)Program._User.Role;
            btnUsers.Visible = role == Roles.Administrator;
            pbUsers.Visible = role == Roles.Administrator;
            btnDiagnosticsPerformHomes.Visible = role >= Roles.TintManufacture;
            btnDiagnosticsGetGainValues.Visible = role >= Roles.TintManufacture;
            btnDiagnosticsGetMeasurementData.Visible = role >= Roles.TintManufacture;
            btnDiagnosticsSaveRefReadings.Visible = role >= Roles.TintManufacture;

            Load += Form1_Load;
        }
    }
}
