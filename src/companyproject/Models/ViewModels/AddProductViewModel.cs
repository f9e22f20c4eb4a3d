/*
 * Holds a product form: required title, productPhotoPath, Description, usageareas and
 * productmolecul, plus optional sizes, code and up to three slides. homepageSliderManager builds
 * its slides from slider1Path/SubTitle/title, slider2Path/title1/subtittle1 and
 * slider3Path/title2/subtitle2.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace companyproject.ViewModels
{
    public class AddProductViewModel
    {
        [Required]
        public string title { get; set; }

        [Required]
        public string productPhotoPath { get; set; }

        [Required]
        public string Description { get; set; }

        public string slider1Path { get; set; }
        public string slider2Path { get; set; }
        public string slider3Path { get; set; }

        [Required]
        public string usageareas { get; set; }

        public string sizes { get; set; }
        
        [Required]
        public string productmolecul { get; set; }

        public string productCode { get; set; }

        /// <summary>
        /// With, Lenght and Height are strings here, unlike the integers in
        /// AddSizeToProductViewModel, so any text passes this model.
        /// </summary>
        public string With { get; set; }

        public string Lenght { get; set; }

        public string Height { get; set; }

        public string SubTitle { get; set; }

        public string title1 { get; set; }

        public string subtittle1 { get; set; }

        public string title2 { get; set; }

        public string subtitle2 { get; set; }
    }
}
