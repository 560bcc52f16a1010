/*
 * Maps the SOAP envelope returned for the tax notice query: Envelope holds Body, which holds
 * truyVanThongBaoThueResponse, whose return element is read as a plain string. The SOAP namespace
 * on Envelope and Body and the service namespace on the response element must match the reply
 * exactly. Otherwise those elements are not recognised and stay null.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "truyVanThongBaoThueResponse", Namespace = "http://webservice.esb.fss.com/")]
    public class TruyVanThongBaoThueResponse
    {
        [XmlElement(ElementName = "return")]
        public string Return { get; set; }

        /// <summary>
        /// Targets the xmlns namespace, so it stands for the ns2 prefix declaration rather than a
        /// data attribute; Soap below does the same for the soap prefix.
        /// </summary>
        [XmlAttribute(AttributeName = "ns2", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Ns2 { get; set; }
    }

    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class Body
    {
        [XmlElement(ElementName = "truyVanThongBaoThueResponse", Namespace = "http://webservice.esb.fss.com/")]
        public TruyVanThongBaoThueResponse TruyVanThongBaoThueResponse { get; set; }
    }

    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class Envelope
    {
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public Body Body { get; set; }

        [XmlAttribute(AttributeName = "soap", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Soap { get; set; }
    }
}
