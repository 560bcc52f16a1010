/*
 * Maps the KETQUA summary of the TBT query reply. Unlike the NVTC result, the totals here are
 * doubles and MA_KETQUA is a string, so the serializer parses the amounts but keeps the result
 * code as text.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "KETQUA")]
    public class TruyVanTBTKetQuaResponse
    {
        [XmlElement(ElementName = "MA_HS")]
        public string MaHoSo { get; set; }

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

        /// <summary>
        /// Parsed through XmlConvert with invariant number format, so a dot is the decimal
        /// separator. A missing element leaves 0, while an empty or non-numeric one makes
        /// deserialization fail.
        /// </summary>
        [XmlElement(ElementName = "TONG_PHAI_NOP")]
        public double TongPhaiNop { get; set; }

        [XmlElement(ElementName = "TONG_MIEN_GIAM")]
        public double TongMienGiam { get; set; }

        [XmlElement(ElementName = "TONG_DA_NOP")]
        public double TongDaNop { get; set; }

        [XmlElement(ElementName = "TONG_CON_PNOP")]
        public double TongConPhaiNop { get; set; }

        [XmlElement(ElementName = "MA_KETQUA")]
        public string MaKetQua { get; set; }

        [XmlElement(ElementName = "DIEN_GIAI")]
        public string DienGiai { get; set; }
    }
}
