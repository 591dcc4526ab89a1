/*
 * Maps rows of the PFXi.Scales table, keyed by the integer IDPosition column, to a descriptor and
 * part number.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PFXiConfig.Models
{
    [Table("Scales", Schema = "PFXi")]
    public class Scale
    {
        [Key]
        [Column("IDPosition")]
        public int Idposition { get; set; }
        [StringLength(250)]
        public string Descriptor { get; set; }
        [StringLength(50)]
        public string PartNumCell { get; set; }
    }
}
