/*
 * Wraps the query parameters as the single THAMSO child of a ROW element for an NVTC query
 * request.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "ROW")]
    public class TruyVanNVTCRowRequest
    {
        [XmlElement(ElementName = "THAMSO")]
        public TruyVanNVTCThamSo ThamSo { get; set; }
    }
}
