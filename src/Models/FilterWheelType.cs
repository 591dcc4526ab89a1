using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PFXiConfig.Models
{
    [Table("FilterWheelTypes", Schema = "PFXi")]
    public class FilterWheelType
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// EF Core takes this 50-character limit as the column's length.
        /// </summary>
        [StringLength(50)]
        public string Name { get; set; }
    }
}
