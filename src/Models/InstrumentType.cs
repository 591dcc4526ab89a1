/*
 * Maps rows of the PFXi.InstrumentTypes table, each keyed by an integer type number with its
 * descriptive strings.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PFXiConfig.Models
{
    [Table("InstrumentTypes", Schema = "PFXi")]
    public class InstrumentType
    {
        /// <summary>
        /// A member cannot share its class name InstrumentType, so the property is in lower case
        /// and Column restores the name.
        /// </summary>
        [Key]
        [Column("InstrumentType")]
        public int instrumentType { get; set; }
        [StringLength(50)]
        public string Description { get; set; }
        [StringLength(50)]
        public string StockCode { get; set; }
        [StringLength(10)]
        public string UpgradeCode { get; set; }
        public int? Category { get; set; }
        [Column("RemoteID")]
        public int? RemoteId { get; set; }
        [StringLength(54)]
        public string ColourScales { get; set; }
        [StringLength(50)]
        public string Type { get; set; }
        [StringLength(50)]
        public string Sensor { get; set; }
    }
}
