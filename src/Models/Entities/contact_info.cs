/*
 * Maps the contact_info table to an entity with a database-generated integer Id and three string
 * columns: mail, phone and address.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace companyproject.Entities
{
    [Table("contact_info")]
    public class contact_info
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        public string mail { get; set; }

        public string phone { get; set; }

        public string address { get; set; }
    }
}
