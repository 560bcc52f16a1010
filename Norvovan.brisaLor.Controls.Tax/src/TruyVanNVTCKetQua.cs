/*
 * Describes one KETQUA result element of the NVTC query as flat fields read by XmlSerializer.
 * Amounts such as TONG_PHAI_NOP stay strings, so any text is accepted and callers do their own
 * number parsing.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "KETQUA")]
    public class TruyVanNVTCKetQua
    {
        [XmlElement(ElementName = "MA_HS")]
        public string MaHS { get; set; }

        [XmlElement(ElementName = "MA_GCN")]
        public string MaGCN { get; set; }

        [XmlElement(ElementName = "SO_PHIEU")]
        public string SoPhieu { get; set; }

        [XmlElement(ElementName = "MA_CQT")]
        public string MaCQT { get; set; }

        [XmlElement(ElementName = "MA_TNMT")]
        public string MaTNMT { get; set; }

        [XmlElement(ElementName = "NGAY_TRA")]
        public string NgayTra { get; set; }

        [XmlElement(ElementName = "NGUOI_TRA")]
        public string NguoiTra { get; set; }

        [XmlElement(ElementName = "TONG_PHAI_NOP")]
        public string TongPhaiNop { get; set; }

        [XmlElement(ElementName = "TONG_MIEN_GIAM")]
        public string TongMienGiam { get; set; }

        [XmlElement(ElementName = "TONG_DA_NOP")]
        public string TongDaNop { get; set; }

        [XmlElement(ElementName = "TONG_CON_PNOP")]
        public string TongConPhaiNop { get; set; }

        /// <summary>
        /// This is the only field parsed as a number. Non-integer text makes deserialization fail,
        /// and a missing MA_KETQUA leaves 0, which cannot be told apart from an explicit 0.
        /// </summary>
        [XmlElement(ElementName = "MA_KETQUA")]
        public int MaKetQua { get; set; }

        [XmlElement(ElementName = "DIEN_GIAI")]
        public string DienGiai { get; set; }

        [XmlElement(ElementName = "DINH_DANH")]
        public string DinhDanh { get; set; }

        [XmlElement(ElementName = "DIA_DIEM_NOP")]
        public string DiaDiemNop { get; set; }

        [XmlElement(ElementName = "DIA_CHI_LH")]
        public string DiaChiLienHe { get; set; }

        [XmlElement(ElementName = "TEN_KB")]
        public string TenKB { get; set; }

        [XmlElement(ElementName = "TEN_NH")]
        public string TenNH { get; set; }

        /// <summary>
        /// Read as plain element text into a string; no nested parsing happens here.
        /// </summary>
        [XmlElement(ElementName = "XML_CONTENT")]
        public string XmlContent { get; set; }
    }
}
