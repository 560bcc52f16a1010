/*
 * Defines the XML request and reply shapes used by truyVanNghiaVuTaiChinh, both rooted at DATA
 * with HEADER, BODY/ROW and SECURITY.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "BODY")]
    public class TruyVanNVTCBodyRequest
    {
        [XmlElement(ElementName = "ROW")]
        public TruyVanNVTCRowRequest Row { get; set; }
    }

    [XmlRoot(ElementName = "BODY")]
    public class TruyVanNVTCBodyResponse
    {
        [XmlElement(ElementName = "ROW")]
        public TruyVanNVTCRowResponse Row { get; set; }
    }

    [XmlRoot(ElementName = "DATA")]
    public class TruyVanNVTCDataRequest
    {
        [XmlElement(ElementName = "HEADER")]
        public TruyVanNVTCHeader Header { get; set; }
        [XmlElement(ElementName = "BODY")]
        public TruyVanNVTCBodyRequest Body { get; set; }
        [XmlElement(ElementName = "SECURITY")]
        public SecurityRequest Security { get; set; }

        /// <summary>
        /// Security is created here so a new request always serializes a SECURITY element; the
        /// reply class has no such constructor, so Security stays null when the reply lacks it.
        /// </summary>
        public TruyVanNVTCDataRequest()
        {
            this.Security = new SecurityRequest();
        }
    }

    [XmlRoot(ElementName = "DATA")]
    public class TruyVanNVTCDataResponse
    {
        [XmlElement(ElementName = "HEADER")]
        public TruyVanNVTCHeader Header { get; set; }
        [XmlElement(ElementName = "BODY")]
        public TruyVanNVTCBodyResponse Body { get; set; }
        [XmlElement(ElementName = "SECURITY")]
        public SecurityRequest Security { get; set; }
    }

    [XmlRoot(ElementName = "HEADER")]
    public class TruyVanNVTCHeader : HeaderRequestResponse_TruyVan
    {
    }
}
