/*
 * Maps a HEADER element that adds NGAYCHUYEN and NGUOICHUYEN string elements to the inherited
 * header fields, TRAN_TYPE among them.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "HEADER")]
    public class GuiPhieuChuyenHeaderViewModel : HeaderRequestResponse_Gui
    {
        [XmlElement(ElementName = "NGAYCHUYEN")]
        public string NgayChuyen { get; set; }
        [XmlElement(ElementName = "NGUOICHUYEN")]
        public string NguoiChuyen { get; set; }
    }
}
