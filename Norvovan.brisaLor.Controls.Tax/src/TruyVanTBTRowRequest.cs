/*
 * Maps the ROW element, whose only child is the THAMSO parameter block.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "ROW")]
    public class TruyVanTBTRowRequest
    {
        [XmlElement(ElementName = "THAMSO")]
        public ThamSoTruyVanTBTRequest ThamSo { get; set; }
    }
}
