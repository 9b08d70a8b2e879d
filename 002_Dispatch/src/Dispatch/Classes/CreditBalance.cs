/*
 * Maps an XML credit element whose balance child is read as a decimal.
 */
using System.Xml.Serialization;

namespace Dispatch.Classes
{
    [XmlRoot(ElementName = "credit")]
    public class CreditBalance
    {
        [XmlElement(ElementName = "balance")]
        public decimal Balance { get; set; }
    }
}
