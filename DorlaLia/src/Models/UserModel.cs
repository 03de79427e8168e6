/*
 * Registration input checked by data annotations: a required user name, a required password of 6
 * to 100 characters, and a confirmation that must equal Password.
 */
using System.ComponentModel.DataAnnotations;

namespace DorlaLia.Models
{
    public class UserModel
    {
        [Required]
        [Display(Name = "User name")]
        public string UserName { get; set; }

        /// <summary>
        /// In the message, {0} becomes the display name and {2} the MinimumLength, giving "The
        /// Password must be at least 6 characters long."
        /// </summary>
        [Required]
        [StringLength(100, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 6)]
        [DataType(DataType.Password)]
        [Display(Name = "Password")]
        public string Password { get; set; }

        [DataType(DataType.Password)]
        [Display(Name = "Confirm password")]
        [Compare("Password", ErrorMessage = "The password and confirmation password do not match.")]
        public string ConfirmPassword { get; set; }
    }
}
