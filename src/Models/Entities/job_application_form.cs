/*
 * Maps the job_application_form table to an entity with a database-generated Id, string columns
 * for personal and application details, and a birth_date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace companyproject.Entities
{
    [Table("job_application_form")]
    public class job_application_form
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        public string name { get; set; }

        public string surname { get; set; }

        /// <summary>
        /// Being DateTime rather than DateTime?, it maps to a column that cannot hold null; an
        /// unset value is DateTime.MinValue.
        /// </summary>
        public DateTime birth_date { get; set; }

        public string phone { get; set; }

        public string email { get; set; }

        public string position { get; set; }

        public string cvPath { get; set; }
    }
}
