/*
 * XML shape of an addressCorrection document: an addresses wrapper whose address items deserialize
 * as AddressListAddress.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Dispatch.Classes.ReloLetters
{
    [XmlRoot(ElementName = "addressCorrection")]
    public class AddressCorrection
    {
        [XmlArray(ElementName = "addresses")]
        [XmlArrayItem(ElementName = "address")]
        public List<AddressListAddress> Addresses { get; set; }
    }
}
