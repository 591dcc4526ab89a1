/*
 * Maps each row of the PFXi.FilterWheel table to an object through data annotations, with WheelId
 * as the key, an integer WheelType, sixteen nullable integer columns WL1 to WL16 and an Archive
 * flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PFXiConfig.Models
{
    [Table("FilterWheel", Schema = "PFXi")]
    public class FilterWheel
    {
        [Key]
        public int WheelId { get; set; }
        public int WheelType { get; set; }
        /// <summary>
        /// The Column attribute is needed because the property name differs in case from the column
        /// name, and null stands for an empty column, as for every Wl property below.
        /// </summary>
        [Column("WL1")]
        public int? Wl1 { get; set; }
        [Column("WL2")]
        public int? Wl2 { get; set; }
        [Column("WL3")]
        public int? Wl3 { get; set; }
        [Column("WL4")]
        public int? Wl4 { get; set; }
        [Column("WL5")]
        public int? Wl5 { get; set; }
        [Column("WL6")]
        public int? Wl6 { get; set; }
        [Column("WL7")]
        public int? Wl7 { get; set; }
        [Column("WL8")]
        public int? Wl8 { get; set; }
        [Column("WL9")]
        public int? Wl9 { get; set; }
        [Column("WL10")]
        public int? Wl10 { get; set; }
        [Column("WL11")]
        public int? Wl11 { get; set; }
        [Column("WL12")]
        public int? Wl12 { get; set; }
        [Column("WL13")]
        public int? Wl13 { get; set; }
        [Column("WL14")]
        public int? Wl14 { get; set; }
        [Column("WL15")]
        public int? Wl15 { get; set; }
        [Column("WL16")]
        public int? Wl16 { get; set; }
        public bool Archive { get; set; }
    }
}
