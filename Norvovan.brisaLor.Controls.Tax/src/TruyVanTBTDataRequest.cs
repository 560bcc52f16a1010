/*
 * Maps the request DATA root, which serializes HEADER, BODY and SECURITY in declaration order.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "DATA")]
    public class TruyVanTBTDataRequest
    {
        [XmlElement(ElementName = "HEADER")]
        public TruyVanTBTHeaderRequest Header { get; set; }
        [XmlElement(ElementName = "BODY")]
        public TruyVanTBTBodyRequest Body { get; set; }
        [XmlElement(ElementName = "SECURITY")]
        public SecurityRequest Security { get; set; }

        public TruyVanTBTDataRequest()
        {
            
            // Only Security is pre-built here; Header and Body stay null until the caller sets
            // them, and null members are left out of the XML.
            Security = new SecurityRequest();
        }
    }
}
