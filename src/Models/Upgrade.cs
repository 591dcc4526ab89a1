/*
 * Maps rows of the PFXi.Upgrades table, each recording a serial number, scale, passcode, JSON
 * payload, order number, author and creation time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PFXiConfig.Models
{
    [Table("Upgrades", Schema = "PFXi")]
    public class Upgrade
    {
        [Key]
        [Column("id")]
        public int Id { get; set; }
        [StringLength(250)]
        public string SerialNo { get; set; }
        [StringLength(250)]
        public string Scale { get; set; }
        [StringLength(250)]
        public string Passcode { get; set; }
        /// <summary>
        /// Has no StringLength, so unlike the other strings its length is not limited here.
        /// </summary>
        public string UpgradeJson { get; set; }
        [Column("PO")]
        [StringLength(250)]
        public string Po { get; set; }
        [StringLength(250)]
        public string GeneratedBy { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value is DateTime.MinValue.
        /// </summary>
        public DateTime Created { get; set; }
    }
}
