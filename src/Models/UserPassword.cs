/*
 * Maps rows of the PFXi.UserPassword table, keyed by Username.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PFXiConfig.Models
{
    [Table("UserPassword", Schema = "PFXi")]
    public class UserPassword
    {
        [Key]
        [StringLength(50)]
        public string Username { get; set; }
        [StringLength(250)]
        public string Password { get; set; }
        /// <summary>
        /// -1 is the value of any object whose Role is never set.
        /// </summary>
        public int Role { get; set; } = -1;
    }
}
