/*
 * Carries ProductCodes text with integer With, Lenght and Height values, none marked Required.
 */
using System.Web;

namespace companyproject.ViewModels
{
    public class AddSizeToProductViewModel
    {
        public string ProductCodes { get; set; }
        public int With { get; set; }
        public int Lenght { get; set; }
        public int Height { get; set; }
    }
}
