/*
 * Reads a ROW from the NVTC query reply, pairing a THAMSO parameters element with the KETQUA
 * result. Either property is null when its element is absent.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "ROW")]

    public class TruyVanNVTCRowResponse
    {
        [XmlElement(ElementName = "THAMSO")]
        public TruyVanNVTCThamSo ThamSo { get; set; }

        [XmlElement(ElementName = "KETQUA")]
        public TruyVanNVTCKetQua KetQua { get; set; }
    }
}
