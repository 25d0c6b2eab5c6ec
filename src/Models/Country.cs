/*
 * Country entity keyed by its two-character code, with a required name of up to 128 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AJAXCore.Models
{
    public class Country
    {
        [Required]
        [Column(TypeName = "varchar(128)")]
        [StringLength(128)]
        public string Name { get; set; }

        [Key]
        [Column(TypeName = "char(2)")]
        [StringLength(2)]
        public string Code { get; set; }
    }
}
