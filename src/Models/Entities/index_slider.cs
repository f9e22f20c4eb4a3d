/*
 * Maps the index_slider table. Its key is path_id rather than Id and is generated by the database.
 * Each row holds a file_path, title and subtitle.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace companyproject.Entities
{
    [Table("index_slider")]
    public class index_slider
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int path_id { get; set; }

        public string file_path { get; set; }

        public string title { get; set; }

        public string subtitle { get; set; }
    }
}
