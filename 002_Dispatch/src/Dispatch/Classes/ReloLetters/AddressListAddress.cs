/*
 * One address item; its text sits in a child element named Address.
 */
using System.Xml.Serialization;

namespace Dispatch.Classes.ReloLetters
{
    [XmlRoot(ElementName = "address")]
    public class AddressListAddress
    {
        [XmlElement(ElementName = "Address")]
        public string Address { get; set; }
    }
}
