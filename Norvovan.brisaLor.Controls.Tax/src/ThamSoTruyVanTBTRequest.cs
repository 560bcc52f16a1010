/*
 * Defines message type codes 14 and 15 and the THAMSO parameter element, which carries MSG_TYPE,
 * MA_HS, MA_GCN and SO_PHIEU as XML children.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    public enum MsgType_TruyVanThongBaoThueEnum
    {
        TruyVanTrangThaiTBT = 14,
        TruyVanLaiTBTDaNhan = 15,
    }
    [XmlRoot(ElementName = "THAMSO")]
    public class ThamSoTruyVanTBTRequest
    {
        /// <summary>
        /// This is an int, not the enum above, so a caller must cast a code such as 14 before
        /// assigning it.
        /// </summary>
        [XmlElement(ElementName = "MSG_TYPE")]
        public int MsgType { get; set; }
        /// <summary>
        /// Độ dài tối đa: 25 ký tự
        /// </summary>
        [XmlElement(ElementName = "MA_HS")]
        public string MaHS { get; set; }
        [XmlElement(ElementName = "MA_GCN")]
        public string MaGCN { get; set; }
        [XmlElement(ElementName = "SO_PHIEU")]
        public string SoPhieu { get; set; }
    }
}
