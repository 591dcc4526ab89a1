/*
 * Maps one row of the PFXi.InstrumentConfig table per integer SerialNo, holding an instrument's
 * stored settings as plain columns, with nullable types where a column may be empty.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PFXiConfig.Models
{
    [Table("InstrumentConfig", Schema = "PFXi")]
    public class InstrumentConfig
    {
        /// <summary>
        /// SerialNo is an int key here, while Instrument stores SerialNo as a string of up to 50
        /// characters, so matching the two needs a conversion.
        /// </summary>
        [Key]
        public int SerialNo { get; set; }
        public int ConfigStage { get; set; }
        [Column("MACaddress")]
        public int Macaddress { get; set; }
        [StringLength(50)]
        public string Description { get; set; }
        public bool DemoInst { get; set; }
        public bool HeaterFitted { get; set; }
        public int? InstType { get; set; }
        public int FilterWheel { get; set; }
        public long? Scales0 { get; set; }
        public long? Scales1 { get; set; }
        public int? Illuminant { get; set; }
        public int? Observer { get; set; }
        public int? TargetTemp { get; set; }
        public bool HeaterOn { get; set; }
        public int? CellPathIndex { get; set; }
        public bool UnitsMetric { get; set; }
        public double? UserPathLen { get; set; }
        public bool CellLenCorrection { get; set; }
        public int? UserId { get; set; }
        public int? SampleId { get; set; }
        public bool AveragingEnabled { get; set; }
        public int? AveragingNum { get; set; }
        public int? AveragingMethod { get; set; }
        public int? AveragingPeriod { get; set; }
        public bool LoggingEnabled { get; set; }
        public int? LoggingTarget { get; set; }
        public int? Language { get; set; }
        public int? DateFormat { get; set; }
        public int? DecimalSep { get; set; }
        [StringLength(50)]
        public string StockCode { get; set; }
        public bool ArchivingMeasurements { get; set; }
        public int AutoCalibrate { get; set; }
        public int CalibratePeriod { get; set; }
        /// <summary>
        /// Starts as a 16-byte array of zeros, so a new object never has a null GainValues; nothing
        /// here keeps a later assigned array at that length.
        /// </summary>
        public byte[] GainValues { get; set; } = new byte[16];
        /// <summary>
        /// Unsigned, so a stored count can never be negative.
        /// </summary>
        public uint? NumberOfScales { get; set; }
        public int LedProfile { get; set; }
        public int OpticsId { get; set; }
    }
}
