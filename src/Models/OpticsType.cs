using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PFXiConfig.Models
{
    [Table("OpticsTypes", Schema = "PFXi")]
    public class OpticsType
    {
        /// <summary>
        /// OpticsTypeId already fits EF Core's key convention; the attribute states it outright.
        /// </summary>
        [Key]
        public int OpticsTypeId { get; set; }
        /// <summary>
        /// The same seventeen Ch columns as LedProfile, in the same order.
        /// </summary>
        public double Ch261 { get; set; }
        public double Ch371 { get; set; }
        public double Ch398 { get; set; }
        public double Ch420 { get; set; }
        public double Ch431 { get; set; }
        public double Ch445 { get; set; }
        public double Ch458 { get; set; }
        public double Ch470 { get; set; }
        public double Ch480 { get; set; }
        public double Ch482 { get; set; }
        public double Ch504 { get; set; }
        public double Ch527 { get; set; }
        public double Ch549 { get; set; }
        public double Ch574 { get; set; }
        public double Ch599 { get; set; }
        public double Ch623 { get; set; }
        public double Ch640 { get; set; }
    }
}
