/*
 * Input for addSlider: only FilePath is required; title and subtitle may be null.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace companyproject.ViewModels
{
    public class HPSliderViewModel
    {
        [Required]
        public string FilePath { get; set; }

        public string title { get; set; }

        public string subtitle { get; set; }
    }
}
