/*
 * Maps the contact_us_form table to an entity whose integer Id the database generates on insert,
 * with full_name, mail and messages as strings.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace companyproject.Entities
{
    [Table("contact_us_form")]
    public class contact_us_form
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        public string full_name { get; set; }

        public string mail { get; set; }

        public string messages { get; set; }
    }
}
