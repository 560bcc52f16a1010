/*
 * Maps the XML reply to a slip submission onto classes for XmlSerializer. A DATA root holds
 * HEADER, BODY and SECURITY; BODY holds one ROW, and ROW holds SYSTEM_INFO plus the TT_CHUNG block
 * of slip fields. TnmtTctService.GuiPhieuChuyen deserializes the decoded SOAP return text into
 * GuiPhieuChuyenDataResponse. Coded fields such as LOAI_DENGHI carry the code as element text and
 * a catalogue name in a DM attribute.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    /// <summary>
    /// Adds a LoaiNguoi integer to the members inherited from NguoiSD.
    /// </summary>
    public class NguoiNopThue : NguoiSD
    {
        public int LoaiNguoi { get; set; }
    }

    [XmlRoot(ElementName = "BODY")]
    public class GuiPhieuChuyenBodyResponse
    {
        [XmlElement(ElementName = "ROW")]
        public GuiPhieuChuyenRowResponse Row { get; set; }
    }

    [XmlRoot(ElementName = "DATA")]
    public class GuiPhieuChuyenDataResponse
    {
        [XmlElement(ElementName = "HEADER")]
        public HeaderRequestResponse Header { get; set; }
        [XmlElement(ElementName = "BODY")]
        public GuiPhieuChuyenBodyResponse Body { get; set; }
        [XmlElement(ElementName = "SECURITY")]
        public SecurityRequest Security { get; set; }
    }

    [XmlRoot(ElementName = "LOAI_DENGHI")]
    public class GuiPhieuChuyenLoaiDeNghi
    {
        /// <summary>
        /// The getter always returns the fixed catalogue name and the setter discards its value, so
        /// serialization writes DM="DM_LoaiDeNghi" and any DM value in incoming XML is dropped.
        /// </summary>
        [XmlAttribute(AttributeName = "DM")]
        public string DM
        {
            get { return "DM_LoaiDeNghi"; }
            set { }
        }
        /// <summary>
        /// XmlText maps the element's character content, the code itself, to Text.
        /// </summary>
        [XmlText()]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "LOAI_HOSO")]
    public class GuiPhieuChuyenLoaiHoSo
    {
        /// <summary>
        /// Same fixed-attribute pattern as GuiPhieuChuyenLoaiDeNghi: DM is always written as
        /// DM_LoaiHoSo and any incoming DM is ignored.
        /// </summary>
        [XmlAttribute(AttributeName = "DM")]
        public string DM
        {
            get { return "DM_LoaiHoSo"; }
            set { }
        }
        [XmlText()]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "ROW")]
    public class GuiPhieuChuyenRowResponse
    {
        [XmlElement(ElementName = "SYSTEM_INFO")]
        public SystemInfoViewModel SystemInfo { get; set; }

        [XmlElement(ElementName = "TT_CHUNG")]
        public GuiPhieuChuyenTTChung TT_CHUNG { get; set; }
    }

    [XmlRoot(ElementName = "TT_CHUNG")]
    public class GuiPhieuChuyenTTChung
    {
        [XmlElement(ElementName = "MA_HS")]
        public string MaHS { get; set; }
        [XmlElement(ElementName = "MA_GCN")]
        public string MaGCN { get; set; }
        [XmlElement(ElementName = "SO_PHIEU")]
        public string SoPhieu { get; set; }
        /// <summary>
        /// Dates such as NGAY_DUYET and NGAYCAP_GCN stay strings, so XmlSerializer accepts any text
        /// format here and callers must parse them.
        /// </summary>
        [XmlElement(ElementName = "NGAY_DUYET")]
        public string NgayDuyet { get; set; }
        [XmlElement(ElementName = "NGUOI_DUYET")]
        public string NguoiDuyet { get; set; }
        [XmlElement(ElementName = "LOAI_DENGHI")]
        public GuiPhieuChuyenLoaiDeNghi LoaiDeNghi { get; set; }
        [XmlElement(ElementName = "LOAI_HOSO")]
        public GuiPhieuChuyenLoaiHoSo LoaiHoSo { get; set; }
        [XmlElement(ElementName = "DK_GHINO_NVTC")]
        public string DKGhiNoNVTC { get; set; }
        [XmlElement(ElementName = "TT_NO_NVTC")]
        public string TTNoNVTC { get; set; }
        [XmlElement(ElementName = "TT_SOHUU")]
        public GuiPhieuChuyenTTSoHuu TTSoHuu { get; set; }
        /// <summary>
        /// In outgoing XML, PrepareBeforeKyPhieuChuyen appends share-file links to this same
        /// element, so its text may span several lines.
        /// </summary>
        [XmlElement(ElementName = "HSPL_VEDAT")]
        public string HSPLVeDat { get; set; }
        [XmlElement(ElementName = "THOIDIEM_NOPHS")]
        public string ThoiDiemNopHS { get; set; }
        [XmlElement(ElementName = "SO_GCN_QSD")]
        public string SoGCNQSD { get; set; }
        [XmlElement(ElementName = "NGAYCAP_GCN")]
        public string NgayCapGCN { get; set; }
        [XmlElement(ElementName = "NOI_CAP_GCN")]
        public string NoiCapGCN { get; set; }
        [XmlElement(ElementName = "TEN_LOAI_HOSO")]
        public string TEN_LOAI_HOSO { get; set; }
        [XmlElement(ElementName = "MA_DONVI_GUI")]
        public string MA_DONVI_GUI { get; set; }
        [XmlElement(ElementName = "GIAY_TO_KEM_THEO")]
        public string GIAY_TO_KEM_THEO { get; set; }
    }

    [XmlRoot(ElementName = "TT_SOHUU")]
    public class GuiPhieuChuyenTTSoHuu
    {
        /// <summary>
        /// The DM attribute is fixed again, here to DM_ThongTinSoHuu; the ownership code itself is
        /// in Text.
        /// </summary>
        [XmlAttribute(AttributeName = "DM")]
        public string DM
        {
            get { return "DM_ThongTinSoHuu"; }
            set { }
        }
        [XmlText()]
        public string Text { get; set; }
    }
}
