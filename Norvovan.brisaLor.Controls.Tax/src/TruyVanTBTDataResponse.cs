/*
 * Maps the response DATA root with HEADER, BODY and SECURITY, and defines its header type, which
 * adds no fields. Any element missing from the XML stays null.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "DATA")]
    public class TruyVanTBTDataResponse
    {
        [XmlElement(ElementName = "HEADER")]
        public TruyVanTBTHeaderResponse Header { get; set; }
        [XmlElement(ElementName = "BODY")]
        public TruyVanTBTBodyResponse Body { get; set; }
        [XmlElement(ElementName = "SECURITY")]
        public SecurityResponse Security { get; set; }
    }

    [XmlRoot(ElementName = "HEADER")]
    public class TruyVanTBTHeaderResponse : HeaderRequestResponse_TruyVan
    {
    }
}
