/*
 * Input for JopAppManager.addForm, which copies each property into a job_application_form row;
 * every field is Required, and only name and surname have length limits, 50 and 70.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace companyproject.ViewModels
{
    public class HPJobApplicationFormViewModel
    {
        [Required]
        [MaxLength(50)]
        public string name { get; set; }

        [Required]
        [MaxLength(70)]
        public string surname { get; set; }

        [Required]
        public DateTime birth_date { get; set; }

        [Required]
        [DataType(DataType.PhoneNumber)]
        public string phone { get; set; }

        [Required]
        public string email { get; set; }

        [Required]
        public string position { get; set; }

        [Required]
        public string cvPath { get; set; }

    }
}
