/*
 * Text-run formatting that XML serialization reads and writes as attributes, plus a nested Shadow
 * element, with value equality. The == operator compares every member, with sizes and spacings
 * matched within 0.005 and Shadow compared through its own ==, and Equals goes through ==. Fill
 * has no members.
 */
using System;
using System.Xml.Serialization;

namespace ZendaVik.TelneRex
{
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Format
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Font { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Size { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Spacing { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Color { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Bold { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Italic { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Underline { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool StrikeThrough { get; set; }

        /// <summary>
        /// It has no XML attribute, so it is written as a child element.
        /// </summary>
        public Shadow Shadow { get; set; }

        /// <summary>
        /// Two nulls are equal and one null is not, and the is-null checks avoid calling this
        /// operator again. For example, sizes 12.001 and 12.004 differ by 0.003 and count as equal,
        /// while 12.0 and 12.01 do not.
        /// </summary>
        public static bool operator ==(Format f1, Format f2)
        {
            if (f1 is null || f2 is null)
                return f1 is null && f2 is null;
            return f1.Font == f2.Font && Math.Abs(f1.Size - f2.Size) < 0.005 && Math.Abs(f1.Spacing - f2.Spacing) < 0.005
                   && f1.Color == f2.Color && f1.Bold == f2.Bold && f1.Italic == f2.Italic
                   && f1.Underline == f2.Underline && f1.StrikeThrough == f2.StrikeThrough && f1.Shadow == f2.Shadow;
        }

        public static bool operator !=(Format f1, Format f2)
        {
            return !(f1 == f2);
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a Format, null included, is unequal.
            return obj is Format && this == (Format)obj;
        }

        public override int GetHashCode()
        {
            // A null Font or Color hashes as the empty string.
            return (Font ?? string.Empty).GetHashCode() ^ Size.GetHashCode() ^ (Color ?? string.Empty).GetHashCode();
        }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Fill
    {
    }
}
