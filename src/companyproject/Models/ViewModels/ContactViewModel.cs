/*
 * Input for contactManager.addContact, which writes mail, phone and address onto the single stored
 * contact row; all three are required.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace companyproject.ViewModels
{
    public class ContactViewModel
    {
        [Required]
        [DataType(DataType.EmailAddress)]
        public string mail { get; set; }

        [Required]
        [DataType(DataType.PhoneNumber)]
        public string phone { get; set; }

        [Required]
        public string address { get; set; }
    }
}
