/*
 * Maps the product_slider table. Each row has a file_path, title and subtitle, a plain integer
 * product_typeId column, and a database-generated Id key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace companyproject.Entities
{
    [Table("product_slider")]
    public class product_slider
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        public string file_path { get; set; }

        public string title { get; set; }

        public string subtitle { get; set; }

        public int product_typeId { get; set; }
    }
}
