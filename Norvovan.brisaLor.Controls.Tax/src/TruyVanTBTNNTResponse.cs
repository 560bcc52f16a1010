/*
 * Maps one NNT taxpayer element of the TBT query reply. It holds identity fields and overall
 * totals, then five fee or tax groups that repeat one layout under their own element prefixes:
 * LPTB, TSDD, TNCN, TMD and TMN. Each group has a notice number, notice date, due date, exemption
 * decision number and decision date as strings, four amounts as doubles (due, exempted, paid,
 * still owed) and a DULIEU text field. Nothing in the class ties the overall totals to the group
 * amounts, so any sum or cross-check falls to the caller.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "NNT")]
    public class TruyVanTBTNNTResponse
    {
        /// <summary>
        /// Element names differ from property names throughout. A property can be renamed freely,
        /// but changing an ElementName stops that element from being read.
        /// </summary>
        [XmlElement(ElementName = "NNT_TEN")]
        public string HoTen { get; set; }

        [XmlElement(ElementName = "NNT_MST")]
        public string MaSoThue { get; set; }

        [XmlElement(ElementName = "NNT_CMT")]
        public string SoGiayTo { get; set; }

        [XmlElement(ElementName = "NNT_DIA_CHI")]
        public string DiaChi { get; set; }

        /// <summary>
        /// CREATE_DATE is kept as raw text, so its format is whatever the reply sends.
        /// </summary>
        [XmlElement(ElementName = "CREATE_DATE")]
        public string CreateDate { get; set; }

        /// <summary>
        /// Totals use double like the group amounts. A missing element reads as 0, so a 0 does not
        /// prove the reply stated zero.
        /// </summary>
        [XmlElement(ElementName = "TONG_PHAI_NOP")]
        public double TongPhaiNop { get; set; }

        [XmlElement(ElementName = "TONG_MIEN_GIAM")]
        public double TongMienGiam { get; set; }

        [XmlElement(ElementName = "TONG_DA_NOP")]
        public double TongDaNop { get; set; }

        [XmlElement(ElementName = "TONG_CON_PNOP")]
        public double TongConPhaiNop { get; set; }

        #region Lệ phí trước bạ
        /// <summary>
        /// Notice number, notice date and due date are plain strings, and the same three fields
        /// open each of the five groups.
        /// </summary>
        [XmlElement(ElementName = "LPTB_SO_THONG_BAO")]
        public string LePhiTruocBaSoThongBao { get; set; }

        [XmlElement(ElementName = "LPTB_NGAY_THONG_BAO")]
        public string LePhiTruocBaNgayThongBao { get; set; }

        [XmlElement(ElementName = "LPTB_HAN_NOP")]
        public string LePhiTruocBaHanNop { get; set; }

        /// <summary>
        /// The exemption decision number and its date are read as text, like the notice fields.
        /// </summary>
        [XmlElement(ElementName = "LPTB_SO_QDMG")]
        public string LePhiTruocBaSoQuyetDinhMienGiam { get; set; }

        [XmlElement(ElementName = "LPTB_NGAY_QD")]
        public string LePhiTruocBaNgayQuyetDinhMienGiam { get; set; }

        /// <summary>
        /// These are the group's four amounts: due, exempted, paid and still owed. They are stored
        /// exactly as sent, so a reply with 100 due, 20 exempted, 30 paid and 40 still owed is
        /// accepted unchanged.
        /// </summary>
        [XmlElement(ElementName = "LPTB_PHAI_NOP")]
        public double LePhiTruocBaPhaiNop { get; set; }

        [XmlElement(ElementName = "LPTB_MIEN_GIAM")]
        public double LePhiTruocBaMienGiam { get; set; }

        [XmlElement(ElementName = "LPTB_DA_NOP")]
        public double LePhiTruocBaDaNop { get; set; }

        [XmlElement(ElementName = "LPTB_CON_PNOP")]
        public double LePhiTruocBaConPhaiNop { get; set; }

        /// <summary>
        /// Kept as raw element text that nothing here decodes. If it carries base64, as the
        /// property name suggests, Convert.FromBase64String gives the bytes, and until then the
        /// whole file sits in memory as a string.
        /// </summary>
        [XmlElement(ElementName = "LPTB_DULIEU")]
        public string LePhiTruocBaFileBase64 { get; set; }
        #endregion

        #region Tiền sử dụng đất
        /// <summary>
        /// The second group repeats the ten fields under the TSDD prefix. XmlSerializer skips
        /// elements it does not recognise, so a typo in any prefix leaves that property at its
        /// default without error.
        /// </summary>
        [XmlElement(ElementName = "TSDD_SO_THONG_BAO")]
        public string TienSuDungDatSoThongBao { get; set; }

        [XmlElement(ElementName = "TSDD_NGAY_THONG_BAO")]
        public string TienSuDungDatNgayThongBao { get; set; }

        [XmlElement(ElementName = "TSDD_HAN_NOP")]
        public string TienSuDungDatHanNop { get; set; }

        [XmlElement(ElementName = "TSDD_SO_QDMG")]
        public string TienSuDungDatSoQuyetDinhMienGiam { get; set; }

        [XmlElement(ElementName = "TSDD_NGAY_QD")]
        public string TienSuDungDatNgayQuyetDinhMienGiam { get; set; }

        /// <summary>
        /// TSDD amounts follow the same parsing rule as the totals: invariant format, and 0 when
        /// the element is absent.
        /// </summary>
        [XmlElement(ElementName = "TSDD_PHAI_NOP")]
        public double TienSuDungDatPhaiNop { get; set; }

        [XmlElement(ElementName = "TSDD_MIEN_GIAM")]
        public double TienSuDungDatMienGiam { get; set; }

        [XmlElement(ElementName = "TSDD_DA_NOP")]
        public double TienSuDungDatDaNop { get; set; }

        [XmlElement(ElementName = "TSDD_CON_PNOP")]
        public double TienSuDungDatConPhaiNop { get; set; }

        /// <summary>
        /// This is undecoded text, the same as LPTB_DULIEU.
        /// </summary>
        [XmlElement(ElementName = "TSDD_DULIEU")]
        public string TienSuDungDatFileBase64 { get; set; }
        #endregion

        #region Thuế thu nhập cá nhân
        /// <summary>
        /// The third group uses the TNCN prefix with the same layout.
        /// </summary>
        [XmlElement(ElementName = "TNCN_SO_THONG_BAO")]
        public string ThueThuNhapCaNhanSoThongBao { get; set; }

        [XmlElement(ElementName = "TNCN_NGAY_THONG_BAO")]
        public string ThueThuNhapCaNhanNgayThongBao { get; set; }

        [XmlElement(ElementName = "TNCN_HAN_NOP")]
        public string ThueThuNhapCaNhanHanNop { get; set; }

        [XmlElement(ElementName = "TNCN_SO_QDMG")]
        public string ThueThuNhapCaNhanSoQuyetDinhMienGiam { get; set; }

        [XmlElement(ElementName = "TNCN_NGAY_QD")]
        public string ThueThuNhapCaNhanNgayQuyetDinhMienGiam { get; set; }

        /// <summary>
        /// TNCN amounts parse like the others, and an empty element here fails the whole NNT read.
        /// </summary>
        [XmlElement(ElementName = "TNCN_PHAI_NOP")]
        public double ThueThuNhapCaNhanPhaiNop { get; set; }

        [XmlElement(ElementName = "TNCN_MIEN_GIAM")]
        public double ThueThuNhapCaNhanMienGiam { get; set; }

        [XmlElement(ElementName = "TNCN_DA_NOP")]
        public double ThueThuNhapCaNhanDaNop { get; set; }

        [XmlElement(ElementName = "TNCN_CON_PNOP")]
        public double ThueThuNhapCaNhanConPhaiNop { get; set; }

        /// <summary>
        /// Raw DULIEU text for this group, not decoded.
        /// </summary>
        [XmlElement(ElementName = "TNCN_DULIEU")]
        public string ThueThuNhapCaNhanFileBase64 { get; set; }
        #endregion

        #region Tiền thuê mặt đất
        /// <summary>
        /// The fourth group uses the TMD prefix with the same ten fields.
        /// </summary>
        [XmlElement(ElementName = "TMD_SO_THONG_BAO")]
        public string TienThueMatDatSoThongBao { get; set; }

        [XmlElement(ElementName = "TMD_NGAY_THONG_BAO")]
        public string TienThueMatDatNgayThongBao { get; set; }

        [XmlElement(ElementName = "TMD_HAN_NOP")]
        public string TienThueMatDatHanNop { get; set; }

        [XmlElement(ElementName = "TMD_SO_QDMG")]
        public string TienThueMatDatSoQuyetDinhMienGiam { get; set; }

        [XmlElement(ElementName = "TMD_NGAY_QD")]
        public string TienThueMatDatNgayQuyetDinhMienGiam { get; set; }

        /// <summary>
        /// TMD amounts follow the same double parsing as the other groups.
        /// </summary>
        [XmlElement(ElementName = "TMD_PHAI_NOP")]
        public double TienThueMatDatPhaiNop { get; set; }

        [XmlElement(ElementName = "TMD_MIEN_GIAM")]
        public double TienThueMatDatMienGiam { get; set; }

        [XmlElement(ElementName = "TMD_DA_NOP")]
        public double TienThueMatDatDaNop { get; set; }

        [XmlElement(ElementName = "TMD_CON_PNOP")]
        public double TienThueMatDatConPhaiNop { get; set; }

        /// <summary>
        /// Raw TMD_DULIEU text, left undecoded.
        /// </summary>
        [XmlElement(ElementName = "TMD_DULIEU")]
        public string TienThueMatDatFileBase64 { get; set; }
        #endregion

        #region Tiền thuê mặt nước
        /// <summary>
        /// The fifth and last group uses the TMN prefix. Adding another group means repeating all
        /// ten fields with its own prefix, since nothing here builds element names from a prefix.
        /// </summary>
        [XmlElement(ElementName = "TMN_SO_THONG_BAO")]
        public string TienThueMatNuocSoThongBao { get; set; }

        [XmlElement(ElementName = "TMN_NGAY_THONG_BAO")]
        public string TienThueMatNuocNgayThongBao { get; set; }

        [XmlElement(ElementName = "TMN_HAN_NOP")]
        public string TienThueMatNuocHanNop { get; set; }

        [XmlElement(ElementName = "TMN_SO_QDMG")]
        public string TienThueMatNuocSoQuyetDinhMienGiam { get; set; }

        [XmlElement(ElementName = "TMN_NGAY_QD")]
        public string TienThueMatNuocNgayQuyetDinhMienGiam { get; set; }

        /// <summary>
        /// TMN amounts use the same double parsing, with 0 when absent.
        /// </summary>
        [XmlElement(ElementName = "TMN_PHAI_NOP")]
        public double TienThueMatNuocPhaiNop { get; set; }

        [XmlElement(ElementName = "TMN_MIEN_GIAM")]
        public double TienThueMatNuocMienGiam { get; set; }

        [XmlElement(ElementName = "TMN_DA_NOP")]
        public double TienThueMatNuocDaNop { get; set; }

        [XmlElement(ElementName = "TMN_CON_PNOP")]
        public double TienThueMatNuocConPhaiNop { get; set; }

        /// <summary>
        /// Raw TMN_DULIEU text, left undecoded like the other DULIEU fields.
        /// </summary>
        [XmlElement(ElementName = "TMN_DULIEU")]
        public string TienThueMatNuocFileBase64 { get; set; }
        #endregion
    }
}
