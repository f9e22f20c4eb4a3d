/*
 * Input for addContactFromHomePage; its Required and MaxLength limits mirror the contact_form
 * columns each property is copied into, for example Message to Messages, both up to 2000
 * characters.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace companyproject.ViewModels
{
    public class HPContactViewModel
    {
        [Required]
        [MaxLength(200)]
        public string FullName { get; set; }

        [Required]
        [DataType(DataType.EmailAddress)]
        public string MailAdress { get; set; }

        [MaxLength(20)]
        [DataType(DataType.PhoneNumber)]
        public string PhoneNumber { get; set; }

        [Required]
        [MaxLength(100)]
        public string Subject { get; set; }

        [MaxLength(2000)]
        public string Message { get; set; }
    }
}
