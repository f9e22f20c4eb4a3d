/*
 * Input for addSliderToProductWithProductId: a slide's file path, title and subtitle, copied
 * unchecked.
 */
using System.Web;

namespace companyproject.ViewModels
{
    public class AddSlideToProductSingleViewModel
    {
        public string filePath { get; set; }
        public string Title { get; set; }
        public string Subtitle { get; set; }
    }
}
