/*
 * Maps the contact_form table, which contactManager.addContactFromHomePage fills from
 * HPContactViewModel; the limits match that view model, so input that passes it also fits these
 * columns.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace companyproject.Entities
{
    [Table("contact_form")]
    public class contact_form
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        [Required]
        [MaxLength(200)]
        public string full_name { get; set; }

        /// <summary>
        /// Unlike the other text fields, mailAdress has no MaxLength, and DataType only hints at
        /// display format and does not check the address.
        /// </summary>
        [Required]
        [DataType(DataType.EmailAddress)]
        public string mailAdress { get; set; }

        [Required]
        [MaxLength(100)]
        public string subject { get; set; }

        [MaxLength(20)]
        [DataType(DataType.PhoneNumber)]
        public string Phone { get; set; }

        [MaxLength(2000)]
        public string Messages { get; set; }
    }
}
