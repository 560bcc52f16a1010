/*
 * Builds the XML sent for a transfer slip. A DATA root holds HEADER, BODY and SECURITY, and BODY
 * carries an id attribute, a CDATA text value and one ROW with the general, user, parcel, house,
 * transfer, exemption and NVTC sections. These classes only give XmlSerializer the shape and
 * element names; the only logic is the CDATA wrapper and the fixed DM attributes. Buyers, sellers
 * and representatives share the Nguoi base, so each gets the same person elements. Coded values
 * such as province or document type are small classes that pair their text with a constant DM
 * attribute naming their code list.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "DATA")]
    public class GuiPhieuChuyenDataViewModel
    {
        [XmlElement(ElementName = "HEADER")]
        public GuiPhieuChuyenHeaderViewModel Header { get; set; }

        [XmlElement(ElementName = "BODY")]
        public GuiPhieuChuyenBodyViewModel Body { get; set; }

        [XmlElement(ElementName = "SECURITY")]
        public SecurityRequest Security { get; set; }

        /// <summary>
        /// Security is created up front so callers can fill its fields without a null check. Header
        /// and Body stay null until set, and XmlSerializer writes no element for a null member.
        /// </summary>
        public GuiPhieuChuyenDataViewModel()
        {
            Security = new SecurityRequest();
        }
    }

    [XmlRoot(ElementName = "BODY")]
    public class GuiPhieuChuyenBodyViewModel
    {
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// This is excluded from serialization. It is the plain value behind the CDATA property
        /// below, which is what the serializer actually reads and writes.
        /// </summary>
        [XmlIgnore]
        public string PhieuChuyenThueDienTuId { get; set; }

        /// <summary>
        /// Maps BODY's text content to a CDATA section so the id is written unescaped; an id of 123
        /// appears as &lt;![CDATA[123]]&gt; inside BODY.
        /// </summary>
        [XmlText]
        public XmlNode[] CDataPhieuChuyenThueDienTuId
        {
            get
            {
                // A fresh XmlDocument is made on each get only to act as the node factory. The
                // CDATA node is never attached to it.
                var doc = new XmlDocument();
                return new XmlNode[] { doc.CreateCDataSection(PhieuChuyenThueDienTuId) };
            }
            set
            {
                if (value == null)
                {
                    PhieuChuyenThueDienTuId = null;
                    return;
                }

                // Reading back expects exactly one text node. An empty array, or text split into
                // several nodes, throws rather than picking one.
                if (value.Length != 1)
                {
                    throw new System.InvalidOperationException($"Invalid array length {value.Length}");
                }

                // For a CDATA or text node, Value is its raw content, so the stored id carries no
                // CDATA markers.
                PhieuChuyenThueDienTuId = value[0].Value;
            }
        }

        /// <summary>
        /// There is a single ROW per BODY; a null Row leaves BODY with only its id and text.
        /// </summary>
        [XmlElement(ElementName = "ROW")]
        public GuiPhieuChuyenRowViewModel Row { get; set; }
    }

    [XmlRoot(ElementName = "ROW")]
    public class GuiPhieuChuyenRowViewModel
    {
        [XmlElement(ElementName = "SYSTEM_INFO")]
        public SystemInfoViewModel SystemInfo { get; set; }

        [XmlElement(ElementName = "TT_CHUNG")]
        public GuiPhieuChuyenTTChung TT_CHUNG { get; set; }

        [XmlElement(ElementName = "TT_NSD")]
        public TT_NSD TT_NSD { get; set; }

        /// <summary>
        /// With XmlElement on a list, each item becomes its own TT_THUADAT element directly under
        /// ROW, with no wrapping element. Two parcels give two sibling TT_THUADAT elements, and a
        /// null list writes none. TT_NHA and TT_MIENGIAM below follow the same rule.
        /// </summary>
        [XmlElement(ElementName = "TT_THUADAT")]
        public List<TT_THUADAT> TT_THUADAT { get; set; }

        [XmlElement(ElementName = "TT_NHA")]
        public List<TT_Nha> TT_NHA { get; set; }

        [XmlElement(ElementName = "TT_CHUYENNHUONG")]
        public TT_CHUYENNHUONG TT_CHUYENNHUONG { get; set; }

        [XmlElement(ElementName = "TT_MIENGIAM")]
        public List<TT_MienGiam> TT_MIENGIAM { get; set; }

        [XmlElement(ElementName = "NVTC")]
        public NVTC NVTC { get; set; }
    }

    [XmlRoot(ElementName = "DOITUONG")]
    public class DoiTuong
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get { return "DM_LoaiDoiTuong"; } set { } }

        /// <summary>
        /// Holds the code itself as element text, giving &lt;DOITUONG
        /// DM="DM_LoaiDoiTuong"&gt;X&lt;/DOITUONG&gt; for a Text of X.
        /// </summary>
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "LOAI_GIAYTO")]
    public class LoaiGiayTo
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get { return "DM_LoaiGiayTo"; } set { } }

        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "NSD_TINH")]
    public class NSDTinh
    {
        /// <summary>
        /// Follows the same fixed-attribute pattern as DoiTuong. NSD_TINH and TINH_TP both name the
        /// DM_Tinh list, and the district and ward classes pair up the same way further down.
        /// </summary>
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get { return "DM_Tinh"; } set { } }

        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "NSD_HUYEN")]
    public class NSDHuyen
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get { return "DM_Huyen"; } set { } }

        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "NSD_XA")]
    public class NSDXa
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get { return "DM_XaPhuong"; } set { } }

        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "MA_MG")]
    public class MA_MG
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get { return "DM_DTMG"; } set { } }

        [XmlText]
        public string Text { get; set; }
    }

    /// <summary>
    /// Adds buyer and seller fields to the shared person fields. TY_LE_SH has no attribute, so its
    /// element name is the property name itself.
    /// </summary>
    public class NguoiSD : Nguoi
    {
        public string TY_LE_SH { get; set; }

        /// <summary>
        /// MA_MG carries the exemption code with its DM_DTMG list attribute, while TEN_MG sits
        /// beside it as plain text.
        /// </summary>
        [XmlElement(ElementName = "MA_MG")]
        public MA_MG MA_MG { get; set; }

        [XmlElement(ElementName = "TEN_MG")]
        public string TEN_MG { get; set; }
    }

    /// <summary>
    /// Holds the person fields shared by buyers, sellers and representatives. The XmlRoot on each
    /// coded-value type is ignored when that type appears as a member here; the member's XmlElement
    /// name is what gets written.
    /// </summary>
    public class Nguoi
    {
        [XmlElement(ElementName = "DOITUONG")]
        public DoiTuong DoiTuong { get; set; }

        [XmlElement(ElementName = "HOTEN")]
        public string HoTen { get; set; }

        [XmlElement(ElementName = "LOAI_GIAYTO")]
        public LoaiGiayTo LoaiGiayTo { get; set; }

        [XmlElement(ElementName = "SO_GIAYTO")]
        public string SoGiayTo { get; set; }

        /// <summary>
        /// The issue date is kept as a string, so no date format is checked or converted during
        /// serialization.
        /// </summary>
        [XmlElement(ElementName = "NGAYCAP")]
        public string NgayCap { get; set; }

        [XmlElement(ElementName = "NOICAP")]
        public string NoiCap { get; set; }

        [XmlElement(ElementName = "NSD_TINH")]
        public NSDTinh NSDTinh { get; set; }

        [XmlElement(ElementName = "NSD_HUYEN")]
        public NSDHuyen NSDHuyen { get; set; }

        [XmlElement(ElementName = "NSD_XA")]
        public NSDXa NSDXa { get; set; }

        [XmlElement(ElementName = "DIACHI")]
        public string Diachi { get; set; }

        [XmlElement(ElementName = "MST")]
        public string MST { get; set; }

        [XmlElement(ElementName = "DIENTHOAI")]
        public string DienThoai { get; set; }

        [XmlElement(ElementName = "EMAIL")]
        public string Email { get; set; }

        [XmlElement(ElementName = "FAX")]
        public string Fax { get; set; }

        /// <summary>
        /// Written as an attribute named Id. Because it is a long, it is always emitted, as 0 when
        /// never set.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public long Id { get; set; }
    }

    [XmlRoot(ElementName = "TT_NSD")]
    public class TT_NSD
    {
        /// <summary>
        /// Buyers and sellers are NguoiSD lists, so they carry the ownership-share and exemption
        /// fields; representatives below use the plain Nguoi without them. Each list item becomes
        /// its own sibling element.
        /// </summary>
        [XmlElement(ElementName = "NGUOI_MUA")]
        public List<NguoiSD> NguoiMua { get; set; }

        [XmlElement(ElementName = "NGUOI_BAN")]
        public List<NguoiSD> NguoiBan { get; set; }

        [XmlElement(ElementName = "NGUOI_DAIDIEN")]
        public List<Nguoi> NguoiDaiDien { get; set; }
    }

    [XmlRoot(ElementName = "TINH_TP")]
    public class TINH_TP
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get { return "DM_Tinh"; } set { } }

        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "QUAN_HUYEN")]
    public class QUAN_HUYEN
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get { return "DM_Huyen"; } set { } }

        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "XA_PHUONG")]
    public class XA_PHUONG
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get { return "DM_XaPhuong"; } set { } }

        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "DUONG_KHUVUC")]
    public class DUONG_KHUVUC
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get { return "DM_Duong"; } set { } }

        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "DDUONG_KHUVUC")]
    public class DDUONG_KHUVUC
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get { return "DM_DoanDuongKV"; } set { } }

        [XmlText]
        public string Text { get; set; }
    }
}
