/*
 * Reads an addressList reply element as an id, a numeric status and a description, sharing its
 * root name with AddressList.
 */
using System.Xml.Serialization;

namespace Dispatch.Classes.ReloLetters
{
    [XmlRoot(ElementName = "addressList")]
    public class AddressListResult
    {
        [XmlElement(ElementName = "id")]
        public int Id { get; set; }

        [XmlElement(ElementName = "status")]
        public int Status { get; set; }

        [XmlElement(ElementName = "description")]
        public string Description { get; set; }
    }
}
