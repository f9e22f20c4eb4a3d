/*
 * Maps the product_size table. Each row stores productCode, width, lenght and height as strings,
 * plus an integer product_typeId, keyed by a generated Id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace companyproject.Entities
{
    [Table("product_size")]
    public class product_size
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        public string productCode { get; set; }

        public string width { get; set; }

        public string lenght { get; set; }

        public string height { get; set; }

        public int product_typeId { get; set; }
    }
}
