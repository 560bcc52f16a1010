using System.Xml;
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    /// <summary>
    /// SIGNATURE element of the SECURITY block; holds the XML signature elements once the message
    /// is signed, and nothing before.
    /// </summary>
    [XmlRoot(ElementName = "SIGNATURE")]
    public class SecuritySignatureRequestResponse
    {
        [XmlAnyElement]
        public XmlElement[] Elements { get; set; }
    }
}
