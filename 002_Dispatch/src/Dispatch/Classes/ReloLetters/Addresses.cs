/*
 * A bare addresses root: its address children sit directly under it, without a wrapper.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Dispatch.Classes.ReloLetters
{
    [XmlRoot(ElementName = "addresses")]
    public class Addresses
    {
        [XmlElement(ElementName = "address")]
        public List<AddressListAddress> Address { get; set; }
    }
}
