/*
 * Footer form input that addContactFromFooter copies into contact_us_form; no property has
 * validation attributes.
 */
using System.Web;

namespace companyproject.ViewModels
{
    public class FooterContactViewModel
    {
        public string fullname { get; set; }
        public string mail { get; set; }
        public string message { get; set; }
    }
}
