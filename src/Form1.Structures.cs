/*
 * Declares the fixed-size binary layouts this form uses to talk to the instrument and to the
 * Windows HID and SetupAPI layers, plus a plain model for upgrade data. Packet and EEPROM structs
 * use sequential layout with inline arrays, so Marshal can copy them to and from raw byte buffers
 * in declaration order. The HID structs use explicit offsets wherever native code lays out a
 * union, with the flags ahead of each union telling which member to read. HIDDeviceData holds
 * static fields, so its state is shared by every piece of code in the process rather than owned by
 * an instance.
 */
using System;
using System.Windows.Forms;

namespace PFXiConfig
{
    public partial class Form1 : Form
    {
        #region Structures

        //Authentication role
        public enum Roles : int
        {
            /// <summary>
            /// Values rise from -1 up to 4, and each name has an explicit number, so reordering
            /// members does not change stored or compared values. Only adding or renumbering does.
            /// </summary>
            Unathorised = -1,
            User = 0,
            ServiceAgent = 1,
            TelrilixUser = 2,
            TintManufacture = 3,
            Administrator = 4,
        }

        //GEN_USB_PACKET
        [Serializable()]
        internal struct PFX_USB_STATUS_PACKET
        {
            /// <summary>
            /// Holds no StructLayout attribute, so it gets C#'s default sequential layout. Unlike
            /// the packet structs below, it declares no fixed-size buffer.
            /// </summary>
            public int iInstrumentMode;
            public int iErrorCodes;
            public bool bLampOn;
        }

        //HID packet
        public struct PFX_USB_COMMAND_PACKET
        {
            /// <summary>
            /// Carries only the two 16-bit fields that also open the settings and response packets,
            /// which is 4 bytes. A header read through this struct therefore lines up with the
            /// start of either larger packet.
            /// </summary>
            public UInt16 wCommand;
            public UInt16 wDataSize;
        }

        //HID packet with settings data
        [Serializable()]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public struct PFX_USB_SETTINGS_PACKET
        {
            /// <summary>
            /// Marshals to 2 + 2 + 1020 = 1024 bytes. The same first two fields appear in the
            /// command packet, so the header sits at the same place in both.
            /// </summary>
            public UInt16 wCommand;
            public UInt16 wDataSize;
            /// <summary>
            /// SizeConst fixes the marshalled length. The managed array must hold exactly 1020
            /// bytes before StructureToPtr, or marshalling fails or cuts it short.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1020)]
            public byte[] ucaBuffer;
        }

        //HID packet
        [Serializable()]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct PFX_RESPONSE_PACKET
        {
            /// <summary>
            /// With Pack = 1, the four 16-bit header fields take 8 bytes and the buffer adds 1016,
            /// so the whole packet is 1024 bytes, the same size as the settings packet.
            /// </summary>
            public ushort wCommand;
            public ushort wDataSize;
            public ushort wNoPkts;
            public ushort wPktNo;
            /// <summary>
            /// This payload is 4 bytes shorter than the settings buffer because wNoPkts and wPktNo
            /// take that room inside the same 1024-byte frame.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1016)]
            public byte[] ucaBuffer;
        }

        /// <summary>
        /// Five single-byte fields with no seconds field, so each part is limited to 0–255 and the
        /// year is held in one byte.
        /// </summary>
        public struct PFX_DATE_TIME
        {
            public Byte ucHour;
            public Byte ucMin;
            public Byte ucDay;
            public Byte ucMonth;
            public Byte ucYear;
        }

        //SD CARD
        public struct SD_CARD_PARAMS
        {
            /// <summary>
            /// Both counts are UInt32, so neither can go above 4,294,967,295.
            /// </summary>
            public UInt32 uiCapacityB;
            public UInt32 uiFreeSpaceB;
        }

        //EEPROM structure
        [Serializable()]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)] 
        public struct CUSER_EEPROM
        {
            /// <summary>
            /// With Pack = 1 there is no padding, so the struct is 199 bytes long and each field's
            /// offset is the running sum of the sizes before it.
            /// </summary>
            public byte ucKeypadBeep;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] ucaEnabledScalesIndex;
            public Byte ucLanguage;
            public Byte ucObserver;
            public Byte ucIlluminant;
            public Byte ucPathLengthIndex;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] ucUserPathLength; //MAX_NO_OF_PATH_LENGTHS
            public Byte ucCellPathUnits;
            public Byte ucCellPathCorrection;
            public Byte ucDHCP;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] ucaIPAddress;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] ucaSubnetMask;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] ucaDefGateway;
            public Byte ucUserIDSelection;
            public Byte ucSampleIDSelection;
            public Byte ucMeasAveraging;
            /// <summary>
            /// Sits at byte offset 175, an odd address, which Pack = 1 allows. Default packing
            /// would insert a pad byte here and shift every later field.
            /// </summary>
            public UInt16 wNoOfMeasToAverage;
            public Byte ucMeasAverageMethod;
            public Byte ucMeasIntervalMin;
            public Byte ucMeasIntervalSec;
            public Byte ucMeasLogging;
            public Byte ucMeasLogPort;
            public Byte ucDateFormat;
            public Byte ucDecSeparator;
            public Byte ucEventLogging;
            public Byte ucDisplaySleepTime;
            public Byte ucDiagsLevel;
            public Byte ucDiagsPort;
            public Byte ucRemoteDiags;
            public Byte ucHeaterEnable;
            public Byte ucHeaterTargetTemp;
            public Byte ucDilutionIndex;
            /// <summary>
            /// Lands at offset 192, right after ucDilutionIndex at 191, and takes 2 bytes.
            /// </summary>
            public UInt16 wDefaultDilutionFactor;
            public Byte ucBrixIndex;
            /// <summary>
            /// These 4 bytes fill offsets 195–198, the last bytes of the 199-byte block.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] ucaDefaultBrixValue;
        }

        //Factory EEPROM structure
        [Serializable()]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]  
        public struct FACTORY_EEPROM
        {
            /// <summary>
            /// Packed with Pack = 1 into 130 bytes. The serial is 4 bytes, the wavelengths 16 × 2 =
            /// 32, the scales index 64, the MAC 6, the four type bytes 4, the scales lock 16 and
            /// the checksum 4.
            /// </summary>
            public Int32 uiSerialNo;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            public UInt16[] waCentreWavelengths;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] ucaSelectedScalesIndex;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] ucaMACAddress;
            public Byte ucInstrumentType;
            public Byte ucModelType;
            public Byte ucDemoModel;
            public Byte ucHeaterFitted;
            /// <summary>
            /// Embedded inline. Its four uints take 16 bytes at offsets 110–125, so its array must
            /// hold exactly 4 elements before marshalling.
            /// </summary>
            public SCALES_LOCK_STAT sScalesUnlock;  
            /// <summary>
            /// Takes the final 4 bytes at offsets 126–129, after every other field.
            /// </summary>
            public UInt32 uiCheckSum;
        }

        /// <summary>
        /// SetupAPI expects cbSize to hold the marshalled size of this struct before the struct is
        /// passed in. The private reserved field keeps the native size right on both 32-bit and
        /// 64-bit runs.
        /// </summary>
        public struct SP_DEVICE_INTERFACE_DATA
        {
            public Int32 cbSize;
            public Guid interfaceClassGuid;
            public Int32 flags;
            private UIntPtr reserved;
        }

        /// <summary>
        /// No CharSet is given, so DevicePath marshals as a fixed 260-character ANSI buffer. cbSize
        /// has to be set to the size the native API expects for the detail header, not to
        /// Marshal.SizeOf of this struct.
        /// </summary>
        public struct SP_DEVICE_INTERFACE_DETAIL_DATA
        {
            public Int32 cbSize;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
            public String DevicePath;
        }

        /// <summary>
        /// HidD_GetAttributes expects Size to hold the struct's size before the call.
        /// </summary>
        public struct HIDD_ATTRIBUTES
        {
            public Int32 Size;
            public UInt16 VendorID;
            public UInt16 ProductID;
            public Int16 VersionNumber;
        }

        /// <summary>
        /// Uses explicit offsets so that Range and NotRange can share the same bytes, copying the
        /// native union.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
        public struct HIDP_BUTTON_CAPS
        {
            [System.Runtime.InteropServices.FieldOffset(0)]
            public UInt16 UsagePage;
            [System.Runtime.InteropServices.FieldOffset(2)]
            public Byte ReportID;
            [System.Runtime.InteropServices.FieldOffset(3)]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public Boolean IsAlias;
            [System.Runtime.InteropServices.FieldOffset(4)]
            public Int16 BitField;
            [System.Runtime.InteropServices.FieldOffset(6)]
            public Int16 LinkCollection;
            [System.Runtime.InteropServices.FieldOffset(8)]
            public Int16 LinkUsage;
            [System.Runtime.InteropServices.FieldOffset(10)]
            public Int16 LinkUsagePage;
            [System.Runtime.InteropServices.FieldOffset(12)]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public Boolean IsRange;
            [System.Runtime.InteropServices.FieldOffset(13)]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public Boolean IsStringRange;
            [System.Runtime.InteropServices.FieldOffset(14)]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public Boolean IsDesignatorRange;
            [System.Runtime.InteropServices.FieldOffset(15)]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public Boolean IsAbsolute;
            /// <summary>
            /// Ten Int32 values run from offset 16 to 16 + 40 = 56, which is where the union below
            /// begins.
            /// </summary>
            [System.Runtime.InteropServices.FieldOffset(16)]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 10)]
            public Int32[] Reserved;
            /// <summary>
            /// Range and NotRange both start at offset 56, so writing one overwrites the other.
            /// IsRange tells which view holds real data, and each view is 8 × 2 = 16 bytes.
            /// </summary>
            [System.Runtime.InteropServices.FieldOffset(56)]
            public HIDP_Range Range;
            [System.Runtime.InteropServices.FieldOffset(56)]
            public HIDP_NotRange NotRange;
        }

        /// <summary>
        /// Sequential layout of 5 leading UInt16 fields, 17 reserved UInt16 values and 10 count
        /// fields. Any change in field order or in the reserved count shifts every count field
        /// after it.
        /// </summary>
        public struct HIDP_CAPS
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            public UInt16 Usage;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            public UInt16 UsagePage;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            public UInt16 InputReportByteLength;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            public UInt16 OutputReportByteLength;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            public UInt16 FeatureReportByteLength;
            /// <summary>
            /// The reserved block must stay exactly 17 UInt16 elements so that
            /// NumberLinkCollectionNodes lands where the native struct puts it.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 17)]
            public UInt16[] Reserved;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            public UInt16 NumberLinkCollectionNodes;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            public UInt16 NumberInputButtonCaps;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            public UInt16 NumberInputValueCaps;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            public UInt16 NumberInputDataIndices;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            public UInt16 NumberOutputButtonCaps;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            public UInt16 NumberOutputValueCaps;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            public UInt16 NumberOutputDataIndices;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            public UInt16 NumberFeatureButtonCaps;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            public UInt16 NumberFeatureValueCaps;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            public UInt16 NumberFeatureDataIndices;
        }

        /// <summary>
        /// This is the single-usage view of the 16-byte union in the caps structs. It is read when
        /// IsRange is false.
        /// </summary>
        public struct HIDP_NotRange
        {
            public UInt16 Usage;
            public UInt16 Reserved1;
            public UInt16 StringIndex;
            public UInt16 Reserved2;
            public UInt16 DesignatorIndex;
            public UInt16 Reserved3;
            public UInt16 DataIndex;
            public UInt16 Reserved4;
        }

        /// <summary>
        /// This is the min/max view of the same 16 bytes. It is read when IsRange is true.
        /// </summary>
        public struct HIDP_Range
        {
            public UInt16 UsageMin;
            public UInt16 UsageMax;
            public UInt16 StringMin;
            public UInt16 StringMax;
            public UInt16 DesignatorMin;
            public UInt16 DesignatorMax;
            public UInt16 DataIndexMin;
            public UInt16 DataIndexMax;
        }

        /// <summary>
        /// Fields from UsagePage through PhysicalMax fill offsets 0–55, and the 16-byte union at 56
        /// brings the total to 72 bytes.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
        public struct HIDP_VALUE_CAPS
        {
            [System.Runtime.InteropServices.FieldOffset(0)]
            public UInt16 UsagePage;
            [System.Runtime.InteropServices.FieldOffset(2)]
            public Byte ReportID;
            [System.Runtime.InteropServices.FieldOffset(3)]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public Boolean IsAlias;
            [System.Runtime.InteropServices.FieldOffset(4)]
            public UInt16 BitField;
            [System.Runtime.InteropServices.FieldOffset(6)]
            public UInt16 LinkCollection;
            [System.Runtime.InteropServices.FieldOffset(8)]
            public UInt16 LinkUsage;
            [System.Runtime.InteropServices.FieldOffset(10)]
            public UInt16 LinkUsagePage;
            [System.Runtime.InteropServices.FieldOffset(12)]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public Boolean IsRange;
            [System.Runtime.InteropServices.FieldOffset(13)]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public Boolean IsStringRange;
            [System.Runtime.InteropServices.FieldOffset(14)]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public Boolean IsDesignatorRange;
            [System.Runtime.InteropServices.FieldOffset(15)]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public Boolean IsAbsolute;
            [System.Runtime.InteropServices.FieldOffset(16)]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public Boolean HasNull;      
            [System.Runtime.InteropServices.FieldOffset(17)]
            public Byte Reserved;
            [System.Runtime.InteropServices.FieldOffset(18)]
            public Int16 BitSize;
            [System.Runtime.InteropServices.FieldOffset(20)]
            public Int16 ReportCount;
            [System.Runtime.InteropServices.FieldOffset(22)]
            public UInt16 Reserved2a;
            [System.Runtime.InteropServices.FieldOffset(24)]
            public UInt16 Reserved2b;
            [System.Runtime.InteropServices.FieldOffset(26)]
            public UInt16 Reserved2c;
            [System.Runtime.InteropServices.FieldOffset(28)]
            public UInt16 Reserved2d;
            [System.Runtime.InteropServices.FieldOffset(30)]
            public UInt16 Reserved2e;
            [System.Runtime.InteropServices.FieldOffset(32)]
            public Int32 UnitsExp;
            [System.Runtime.InteropServices.FieldOffset(36)]
            public Int32 Units;
            [System.Runtime.InteropServices.FieldOffset(40)]
            public Int32 LogicalMin;
            [System.Runtime.InteropServices.FieldOffset(44)]
            public Int32 LogicalMax;
            [System.Runtime.InteropServices.FieldOffset(48)]
            public Int32 PhysicalMin;
            [System.Runtime.InteropServices.FieldOffset(52)]
            public Int32 PhysicalMax;
            /// <summary>
            /// Shares offset 56 with NotRange, so the same rule applies as in the button caps:
            /// IsRange picks the valid view.
            /// </summary>
            [System.Runtime.InteropServices.FieldOffset(56)]
            public HIDP_Range Range;
            [System.Runtime.InteropServices.FieldOffset(56)]
            public HIDP_NotRange NotRange;
        }

        /// <summary>
        /// ButtonData and ValueData overlap at offset 17. IsButtonData tells which of the two is
        /// meaningful, and reading the other returns the same bytes seen another way.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
        public struct HID_DATA
        {
            [System.Runtime.InteropServices.FieldOffset(0)]
            public Boolean IsButtonData;
            [System.Runtime.InteropServices.FieldOffset(1)]
            public Byte Reserved;
            [System.Runtime.InteropServices.FieldOffset(2)]
            public UInt16 UsagePage;
            [System.Runtime.InteropServices.FieldOffset(4)]
            public Int32 Status;
            [System.Runtime.InteropServices.FieldOffset(8)]  
            public Int32 ReportID;
            [System.Runtime.InteropServices.FieldOffset(16)]
            public Boolean IsDataSet;
            /// <summary>
            /// Occupies the same memory as ValueData, so setting either one changes the other.
            /// </summary>
            [System.Runtime.InteropServices.FieldOffset(17)]
            public ButtonData ButtonData;
            [System.Runtime.InteropServices.FieldOffset(17)]
            public ValueData ValueData;
        }

        /// <summary>
        /// Usage plus a reserved 16-bit field come before the two 64-bit values, which give both
        /// the raw and the scaled reading for one usage.
        /// </summary>
        public struct ValueData
        {
            public UInt16 Usage;
            public UInt16 Reserved;
            public UInt64 Value;
            public Int64 ScaledValue;
        }

        /// <summary>
        /// Collects one device's open state, its capabilities and its per-report working storage.
        /// Input, output and feature reports each have the same five members: a buffer, parsed
        /// data, a data length, button caps and value caps.
        /// </summary>
        public struct HID_DEVICE
        {
            public Boolean State;
            public String Manufacturer;
            public String Product;
            public Int32 SerialNumber;
            public UInt16 VersionNumber;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
            public String DevicePath;
            /// <summary>
            /// Holds the native handle for the opened device. The four Opened flags record how it
            /// was opened.
            /// </summary>
            public IntPtr Pointer;
            public bool OpenedForRead;
            public bool OpenedForWrite;
            public bool OpenedOverlapped;
            public bool OpenedExclusive;
            public IntPtr Ppd;
            public HIDP_CAPS Caps;
            public HIDD_ATTRIBUTES Attributes;
            /// <summary>
            /// The managed arrays here are references and carry no size attribute, so their lengths
            /// are set when they are allocated, not fixed by this declaration.
            /// </summary>
            public IntPtr[] InputReportBuffer;
            public HID_DATA[] InputData;
            public int InputDataLength;
            public HIDP_BUTTON_CAPS[] InputButtonCaps;
            public HIDP_VALUE_CAPS[] InputValueCaps;
            public IntPtr[] OutputReportBuffer;
            public HID_DATA[] OutputData;
            public int OutputDataLength;
            public HIDP_BUTTON_CAPS[] OutputButtonCaps;
            public HIDP_VALUE_CAPS[] OutputValueCaps;       
            public IntPtr[] FeatureReportBuffer;
            public HID_DATA[] FeatureData;
            public int FeatureDataLength;
            public HIDP_BUTTON_CAPS[] FeatureButtonCaps;
            public HIDP_VALUE_CAPS[] FeatureValueCaps;
        }

        /// <summary>
        /// Every field is static, so the device list and the matching criteria are a single shared
        /// copy for the whole process, and a change made anywhere is seen everywhere. The struct is
        /// never meant to be instantiated for its data.
        /// </summary>
        private struct HIDDeviceData
        {
            public static HID_DEVICE[] Device;
            public static int iDevice;
            public static bool State;
            public static UInt16 VendorID;
            public static UInt16 ProductID;
            public static UInt16 UsagePage;
            public static UInt16 Usage;
            public static Byte ReportID;
        }


        /// <summary>
        /// nLength is expected to hold the struct's size. Boolean marshals by default as a 4-byte
        /// Win32 BOOL, which matches the native field.
        /// </summary>
        internal struct SECURITY_ATTRIBUTES
        {
            public Int32 nLength;
            public IntPtr lpSecurityDescriptor;
            public Boolean bInheritHandle;
        }

        /// <summary>
        /// Members have no explicit values, so they count up from INST_IDLE = 0 to INST_UNKNOWN =
        /// 18. Inserting or reordering a member changes the number of every member after it.
        /// </summary>
        enum eINSTRUMENT_MODE
        {
            INST_IDLE,
            INST_ZERO_OFFSET,
            INST_READ,
            INST_EDITING,
            INST_SETADGAIN,
            INST_SEEK_HOME,
            INST_SEEK_POS,
            INST_ERROR,
            INST_WAIT_ON_USER,
            INST_INITIALISING,
            INST_FLASH_PROG,
            INST_GET_SAMPLEID,
            INST_GET_USERID,
            INST_GET_BRIX_VAL,
            INST_GET_DILUTION_VAL,
            INST_READ_AVG,
            INST_REMOTE_CAL,
            INST_TEST_KEYPAD,
            INST_UNKNOWN
        }

        /// <summary>
        /// Four uints packed with no padding make 16 bytes. FACTORY_EEPROM embeds this struct
        /// inline, so its size directly shifts the checksum offset there.
        /// </summary>
        [Serializable()]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct SCALES_LOCK_STAT
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            public uint[] uiLock;
        }

        #endregion

    }

    /// <summary>
    /// Mirrors most FACTORY_EEPROM fields as settable properties and adds FilterWheel, PO and
    /// CreatedBy. Several types differ from the EEPROM struct: the MAC is a string and the scales
    /// lock is a bare uint array. Copying between the two therefore needs explicit conversion.
    /// </summary>
    public class UpgradeFileModel
    {
        public int uiSerialNo { get; set; }
        public string FilterWheel { get; set; }
        public UInt16[] waCentreWavelengths { get; set; }
        public string ucaMACAddress { get; set; }
        public Byte ucInstrumentType { get; set; }
        public Byte ucModelType { get; set; }
        /// <summary>
        /// Both this flag and ucHeaterFitted are bools here but single bytes in FACTORY_EEPROM, so
        /// any nonzero byte has to be mapped to true and back again.
        /// </summary>
        public Boolean ucDemoModel { get; set; }
        public Boolean ucHeaterFitted { get; set; }
        /// <summary>
        /// Holds the raw uint values that fill SCALES_LOCK_STAT.uiLock. That array needs exactly 4
        /// elements to marshal.
        /// </summary>
        public uint[] sScalesUnlock { get; set; }
        public string PO { get; set; }
        public string CreatedBy { get; set; }

        /// <summary>
        /// Sets nothing, so strings and arrays start as null and the numeric and bool properties
        /// start as zero or false.
        /// </summary>
        public UpgradeFileModel()
        {

        }
    }
}
