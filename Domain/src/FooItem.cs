/*
 * Defines a domain entity pairing an integer id and string value with a list of Foo objects, plus
 * a sequential enum and an enum of single-bit values.
 */
namespace Domain
{
    using System.ComponentModel;
    using System.Collections.Generic;

    public class FooItem
    {
        [DisplayName("Foo itemsE")]
        public int FooItemId { get; set; }
        [DisplayName("Foo itemsC")]
        public string ItemValue { get; set; }
        [DisplayName("Foo itemsD")]
        public virtual List<Foo> Foos { get; set; }
    }

    public enum EnumFooItem
    {
        One, Two, Three, Four
    }

    public enum EnumFooFlagItem
    {
        /// <summary>
        /// Zero sets no bits and each other member sets one distinct bit, so members combine with
        /// bitwise OR, e.g. One | Four gives 5.
        /// </summary>
        Zero = 0x00,
        One = 0x01,
        Two = 0x02,
        Four = 0x04,
        Eight = 0x08,
        Sixteen = 0x10
    }
}
