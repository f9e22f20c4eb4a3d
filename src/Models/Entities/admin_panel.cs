/*
 * Maps the admin_panel table: a database-generated integer key, a required mail of up to 100
 * characters with its own error message, a required user name of up to 70, and a required password
 * with no length limit.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace companyproject.Entities
{
    [Table("admin_panel")]
    public class admin_panel
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        [MaxLength(100, ErrorMessage = "Mail adresi alanı maksimum 100 karakter olabilir")]
        [Required]
        public string mail { get; set; }

        [MaxLength(70)]
        [Required]
        public string user_name { get; set; }

        [Required]
        public string password { get; set; }
    }
}
