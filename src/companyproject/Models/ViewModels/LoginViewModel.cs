/*
 * Login form input. Model validation fails when Username or Password is missing or empty.
 */
using System.ComponentModel.DataAnnotations;

namespace companyproject.ViewModels
{
    public class LoginViewModel
    {
        [Required]
        public string Username { get; set; }

        [Required]
        public string Password { get; set; }
    }
}
