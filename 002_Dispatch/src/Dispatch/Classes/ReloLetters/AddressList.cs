/*
 * XML shape of an addressList document: its name, a numeric mapping id, and an addresses wrapper
 * whose address items deserialize as AddressListAddress, the item type AddressCorrection also
 * uses.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Dispatch.Classes.ReloLetters
{
    [XmlRoot(ElementName = "addressList")]
    public class AddressList
    {
        [XmlElement(ElementName = "addressListName")]
        public string AddressListName { get; set; }

        [XmlElement(ElementName = "addressMappingId")]
        public int AddressMappingId { get; set; }

        [XmlArray(ElementName = "addresses")]
        [XmlArrayItem(ElementName = "address")]
        public List<AddressListAddress> Addresses { get; set; }
    }
}
