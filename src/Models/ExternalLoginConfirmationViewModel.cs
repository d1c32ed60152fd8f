/*
 * Form model holding one required user name, labelled "User name" in views.
 */
using System.ComponentModel.DataAnnotations;

namespace musicx.Models
{
    public class ExternalLoginConfirmationViewModel
    {
        [Required]
        [Display(Name = "User name")]
        public string UserName { get; set; }
    }
}
