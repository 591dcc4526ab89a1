/*
 * Maps rows of the Identity.Instruments table, mostly length-limited strings and nullable dates,
 * and derives the part after the last dot of StockCode through FindLastComponent.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PFXiConfig.Models
{
    [Table("Instruments", Schema = "Identity")]
    public class Instrument
    {
        /// <summary>
        /// The database assigns Id on insert because of the Identity option, so a new Instrument
        /// keeps Id at zero until it is saved.
        /// </summary>
        [Column("ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public int Id { get; set; }
        [StringLength(50)]
        public string SerialNo { get; set; }
        /// <summary>
        /// A member cannot share the name of its enclosing class Instrument, so the property is
        /// called Instrument1 and the Column attribute maps it back to the Instrument column.
        /// </summary>
        [Column("Instrument")]
        [StringLength(50)]
        public string Instrument1 { get; set; }
        [StringLength(450)]
        public string StockCode { get; set; }
        [Column("MACaddress")]
        [StringLength(450)]
        public string Macaddress { get; set; }
        public DateTime? ManufactureDate { get; set; }
        public DateTime? PurchaseDate { get; set; }
        [StringLength(450)]
        public string RegCode { get; set; }
        public DateTime? RegistrationDate { get; set; }
        [Column("SupplierID")]
        [StringLength(450)]
        public string SupplierId { get; set; }
        [Column("UserID")]
        [StringLength(450)]
        public string UserId { get; set; }
        public int WheelNumber { get; set; }
        [Column("CertificateID")]
        [StringLength(450)]
        public string CertificateId { get; set; }
        [Column(TypeName = "date")]
        public DateTime? NextServiceDate { get; set; }
        [Column(TypeName = "date")]
        public DateTime? LastServiceDate { get; set; }
        [StringLength(50)]
        public string WorkOrder { get; set; }

        // The last dot-separated part of the stock code (its version), or "" for a legacy code.
        public string FindLastComponent()
        {
            // A null or empty StockCode, or one with no dot, returns early; a code ending in a dot
            // passes this check and gets an empty string from the Substring below.
            if (string.IsNullOrEmpty(StockCode) || StockCode.LastIndexOf('.') < 0)
            {
                return "";
            }
            // For "AB.12.3", LastIndexOf gives 5, so Substring(6) returns "3".
            return StockCode.Substring(StockCode.LastIndexOf('.') + 1);
        }
    }
}
