/*
 * Maps the logo table to an entity that holds only its database-generated integer key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace companyproject.Entities
{
    [Table("logo")]
    public class logo
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
    }
}
