/*
 * Holds one Foo record whose DataAnnotations attributes give validation rules and display labels,
 * referring to a FooItem by id.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Domain
{
    public class Foo
    {
        public int FooId { get; set; }

        /// <summary>
        /// Required, and 2 to 20 characters long: "a" fails with "Too short!".
        /// </summary>
        [Required]
        [MaxLength(20, ErrorMessage = "Too long!")]
        [MinLength(2, ErrorMessage = "Too short!")]
        [DisplayName("Single line text")]
        public string SingleLineText { get; set; }

        [DisplayName("Multi line text")]
        public string MultilineLineText { get; set; }

        /// <summary>
        /// The range is inclusive: 5 and 10 pass, 4 fails.
        /// </summary>
        [Range(5, 10, ErrorMessage = "Out of range!")]
        public int Number { get; set; }

        public bool CheckBox { get; set; }

        [DisplayName("Foo items")]
        public int FooItemId { get; set; }

        [DisplayName("Foo itemsB")]
        public virtual FooItem FooItem { get; set; }

        public EnumFooItem EnumFooItem { get; set; }

        public EnumFooItem EnumFooItem2 { get; set; }

        public DateTime DT1 { get; set; }

        /// <summary>
        /// Only DT2 is marked as date-only; DT1 has no such hint.
        /// </summary>
        [DataType(DataType.Date)]
        public DateTime DT2 { get; set; }
    }
}
