using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PFXiConfig.Models
{
    [Table("ColourScales", Schema = "PFXi")]
    public class ColourScale
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Mapped back to the ColourScale column, since C# forbids a member named like its class.
        /// </summary>
        [Column("ColourScale")]
        [StringLength(250)]
        public string ColourScale1 { get; set; }
        [StringLength(50)]
        public string Site { get; set; }
    }
}
