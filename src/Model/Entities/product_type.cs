/*
 * Holds one product type row for the product_type table, with required text fields and lists of
 * related sizes, slider entries and icon links.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace companyproject.Entities
{
    [Table("product_type")]
    public class product_type
    {
        /// <summary>
        /// The database assigns Id on insert, so a new instance keeps zero until saved.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        /// <summary>
        /// Unlike the fields below, the photo path is not Required and may be null.
        /// </summary>
        public string productPhotoPath { get; set; }
        [Required]
        public string productNameSub { get; set; }
        [Required]
        public string product_type_name { get; set; }
        [Required]
        public string usage_areas { get; set; }
        [Required]
        public string measures { get; set; }
        [Required]
        public string product_materials { get; set; }

        /// <summary>
        /// These lists are never initialized here, so they stay null unless assigned or loaded.
        /// </summary>
        public virtual List<product_size> Product_Size { get; set; }
        public virtual List<product_slider> Product_Slider { get; set; }
        public virtual List<productandicons> productandicons { get; set; }
    }
}
