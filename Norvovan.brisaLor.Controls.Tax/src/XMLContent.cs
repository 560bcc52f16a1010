/*
 * Maps a land-and-tax XML exchange format onto plain classes that
 * System.Xml.Serialization.XmlSerializer reads and writes. The attributes on each property fix the
 * element or attribute name, so C# names can change without changing the XML. TT_THUADAT is the
 * parcel record: it nests TT_DAT, TT_GHINO and a list of TT_CHITIET, and each TT_CHITIET nests
 * TT_LOAIDAT, TT_GIAODAT, TT_THUEDAT and repeated TT_VITRI. House, transfer, exemption and
 * obligation data have their own classes, and many coded values are small classes that pair a DM
 * attribute with the element's text. Nearly every value, including areas, amounts and dates, is
 * kept as a string, so nothing here parses or formats numbers.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{    
    /// <summary>
    /// XmlRoot names the element only when TT_DAT is the document root itself. When it is nested in
    /// TT_THUADAT, the XmlElement name on that property decides the tag, and the same holds for
    /// every XmlRoot in this file.
    /// </summary>
    [XmlRoot(ElementName = "TT_DAT")]
    public class TT_DAT
    {
        /// <summary>
        /// Written as an attribute of the TT_DAT element rather than as a child element. A null Id
        /// leaves the attribute out of the output.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }

        /// <summary>
        /// Số thửa đất
        /// </summary>
        [XmlElement(ElementName = "SO_THUADAT")]
        public string SO_THUADAT { get; set; }

        /// <summary>
        /// Số tờ bản đồ
        /// </summary>
        [XmlElement(ElementName = "SO_BANDO")]
        public string SO_BANDO { get; set; }

        /// <summary>
        /// Địa chỉ
        /// </summary>
        [XmlElement(ElementName = "DC_THUADAT")]
        public string DC_THUADAT { get; set; }

        /// <summary>
        /// Tỉnh thành
        /// </summary>
        [XmlElement(ElementName = "TINH_TP")]
        public TINH_TP TINH_TP { get; set; }

        /// <summary>
        /// Quận huyện
        /// </summary>
        [XmlElement(ElementName = "QUAN_HUYEN")]
        public QUAN_HUYEN QUAN_HUYEN { get; set; }

        /// <summary>
        /// Xã phường
        /// </summary>
        [XmlElement(ElementName = "XA_PHUONG")]
        public XA_PHUONG XA_PHUONG { get; set; }

        /// <summary>
        /// Đường khu vực
        /// </summary>
        [XmlElement(ElementName = "DUONG_KHUVUC")]
        public DUONG_KHUVUC DUONG_KHUVUC { get; set; }

        /// <summary>
        /// Đoạn đường khu vực
        /// </summary>
        [XmlElement(ElementName = "DDUONG_KHUVUC")]
        public DDUONG_KHUVUC DDUONG_KHUVUC { get; set; }

        /// <summary>
        /// Tên đoạn đường
        /// </summary>
        [XmlElement(ElementName = "TEN_DOAN_DUONG")]
        public string TEN_DOAN_DUONG { get; set; }

        /// <summary>
        /// Diện tích đất (chung cấp) (m²)
        /// </summary>
        [XmlElement(ElementName = "DT_DAT")]
        public string DT_DAT { get; set; }

        /// <summary>
        /// Tên đường khu vực
        /// </summary>
        [XmlElement(ElementName = "TEN_DUONG_KHUVUC")]
        public string TEN_DUONG_KHUVUC { get; set; }
    }

    /// <summary>
    /// All six values are strings. On reading, a missing element leaves its property null, and an
    /// empty element such as &lt;TSDD_NGAY/&gt; gives an empty string. On writing, a null property
    /// is left out rather than written as an empty element.
    /// </summary>
    [XmlRoot(ElementName = "TT_GHINO")]
    public class TT_GHINO
    {
        /// <summary>
        /// Two parallel groups, TSDD_ and LPTB_, each carry the same three values: DTICH, NGAY and
        /// NOIDUNG.
        /// </summary>
        [XmlElement(ElementName = "TSDD_DTICH")]
        public string TSDD_DTICH { get; set; }
        [XmlElement(ElementName = "TSDD_NGAY")]
        public string TSDD_NGAY { get; set; }
        [XmlElement(ElementName = "TSDD_NOIDUNG")]
        public string TSDD_NOIDUNG { get; set; }
        [XmlElement(ElementName = "LPTB_DTICH")]
        public string LPTB_DTICH { get; set; }
        [XmlElement(ElementName = "LPTB_NGAY")]
        public string LPTB_NGAY { get; set; }
        [XmlElement(ElementName = "LPTB_NOIDUNG")]
        public string LPTB_NOIDUNG { get; set; }
    }

    /// <summary>
    /// Serializes as &lt;LOAIDAT DM="DM_LoaiDat"&gt;text&lt;/LOAIDAT&gt;. The class fixes the
    /// attribute, and only the text comes from data.
    /// </summary>
    [XmlRoot(ElementName = "LOAIDAT")]
    public class LOAIDAT
    {
        /// <summary>
        /// The getter returns the same constant whatever was assigned or read, so every serialized
        /// LOAIDAT carries DM="DM_LoaiDat".
        /// </summary>
        [XmlAttribute(AttributeName = "DM")]
        public string DM
        {
            // XmlSerializer only handles public properties with both a getter and a setter, so
            // this empty setter is what keeps DM in the output. Because the setter does nothing,
            // any DM value that arrives in input XML or is assigned in code is discarded.
            set { }
            get { return "DM_LoaiDat"; }
        }

        /// <summary>
        /// XmlText makes this value the element's character content rather than a child element. It
        /// is read and written as-is.
        /// </summary>
        [XmlText]
        public string Text { get; set; }
    }

    /// <summary>
    /// Same fixed-attribute pattern as LOAIDAT, always writing DM="DM_MucDichSD". Both TT_LOAIDAT
    /// and TT_VITRI use this class, so a change here affects both.
    /// </summary>
    [XmlRoot(ElementName = "MDSD_HIENTAI")]
    public class MDSD_HIENTAI
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM
        {
            set { }
            get { return "DM_MucDichSD"; }
        }

        [XmlText]
        public string Text { get; set; }
    }

    /// <summary>
    /// Same fixed-attribute pattern: it always emits DM="DM_NguonGocDat" and drops any incoming DM.
    /// </summary>
    [XmlRoot(ElementName = "NGUONGOC_DAT")]
    public class NGUONGOC_DAT
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM
        {
            set { }
            get { return "DM_NguonGocDat"; }
        }
        [XmlText]
        public string Text { get; set; }
    }

    /// <summary>
    /// Same fixed-attribute pattern, always emitting DM="DM_HinhThucSDD".
    /// </summary>
    [XmlRoot(ElementName = "HINH_THUC_SDD")]
    public class HINH_THUC_SDD
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM
        {
            set { }
            get { return "DM_HinhThucSDD"; }
        }

        [XmlText]
        public string Text { get; set; }
    }
    /// <summary>
    /// Mixes child elements with free text. Besides the listed elements, TT_LOAIDAT carries text
    /// content that CDataThoiHanSuDungBangChu writes as a CDATA section.
    /// </summary>
    [XmlRoot(ElementName = "TT_LOAIDAT")]
    public class TT_LOAIDAT
    {
        [XmlElement(ElementName = "LOAIDAT")]
        public LOAIDAT LOAIDAT { get; set; }

        [XmlElement(ElementName = "MDSD_HIENTAI")]
        public MDSD_HIENTAI MDSD_HIENTAI { get; set; }

        [XmlElement(ElementName = "THOIDIEM_SDD")]
        public string THOIDIEM_SDD { get; set; }

        /// <summary>
        /// Thời hạn sử dụng đất bằng chữ
        /// </summary>
        [XmlIgnore]
        public string ThoiHanSuDungBangChu { get; set; }
        /// <summary>
        /// Serializer-facing wrapper around ThoiHanSuDungBangChu, which is XmlIgnore and so is only
        /// reached through here. Typing the XmlText member as XmlNode[] lets it emit a real CDATA
        /// section instead of escaped text, so characters such as &lt; or &amp; appear literally
        /// inside &lt;![CDATA[...]]&gt;.
        /// </summary>
        [XmlText]
        public XmlNode[] CDataThoiHanSuDungBangChu
        {
            get
            {
                // The throwaway XmlDocument only acts as a factory for the CDATA node, and a new
                // one is created each time the property is read.
                XmlDocument dummy = new XmlDocument();
                // Always returns a one-element array, which matches what the setter demands when
                // reading back. For example, the text "50 years" is written as <![CDATA[50
                // years]]>.
                return new XmlNode[] { dummy.CreateCDataSection(ThoiHanSuDungBangChu) };
            }
            set
            {
                // A null array clears the text instead of failing.
                if (value == null)
                {
                    ThoiHanSuDungBangChu = null;
                    return;
                }

                // Any count other than one, including zero, throws InvalidOperationException
                // naming the count. For example, an array of two nodes fails with "Invalid array
                // length 2", and the serializer reports this as an error in the XML document.
                if (value.Length != 1)
                {
                    throw new InvalidOperationException(String.Format("Invalid array length {0}", value.Length));
                }

                // The Value of a CDATA or text node is its content without the CDATA markers, so
                // reading back restores the original string.
                ThoiHanSuDungBangChu = value[0].Value;
            }
        }

        /// <summary>
        /// THOIHAN_SDD is a separate element from the CDATA text above, and this class does nothing
        /// to keep the two consistent.
        /// </summary>
        [XmlElement(ElementName = "THOIHAN_SDD")]
        public string THOIHAN_SDD { get; set; }

        [XmlElement(ElementName = "NGUONGOC_DAT")]
        public NGUONGOC_DAT NGUONGOC_DAT { get; set; }

        [XmlElement(ElementName = "HINH_THUC_SDD")]
        public HINH_THUC_SDD HINH_THUC_SDD { get; set; }

        /// <summary>
        /// Diện tích đất (m²)
        /// </summary>
        [XmlElement(ElementName = "DT_DAT")]
        public string DT_DAT { get; set; }

        /// <summary>
        /// Diện tích sở dụng chung (m²)
        /// </summary>
        [XmlElement(ElementName = "DTSD_CHUNG")]
        public string DTSD_CHUNG { get; set; }

        /// <summary>
        /// Diện tích sử dụng riêng (m²)
        /// </summary>
        [XmlElement(ElementName = "DTSD_RIENG")]
        public string DTSD_RIENG { get; set; }

        [XmlElement(ElementName = "DTSD_THM")]
        public string DTSD_THM { get; set; }

        [XmlElement(ElementName = "DTSD_NHM")]
        public string DTSD_NHM { get; set; }

        /// <summary>
        /// Tên mục đích sử dụng hiện tại
        /// </summary>
        [XmlElement(ElementName = "TEN_MDSD_HIENTAI")]
        public string TEN_MDSD_HIENTAI { get; set; }

        /// <summary>
        /// Tên nguồn gốc đất
        /// </summary>
        [XmlElement(ElementName = "TEN_NGUONGOC_DAT")]
        public string TEN_NGUONGOC_DAT { get; set; }

        /// <summary>
        /// Thông tin bổ sung nguồn gốc sử dụng đất
        /// </summary>
        [XmlElement(ElementName = "TT_BO_SUNG_NGUONGOC_DAT")]
        public string TT_BO_SUNG_NGUONGOC_DAT { get; set; }

        /// <summary>
        /// Thông tin bổ sung mục đích sử dụng đất
        /// </summary>
        [XmlElement(ElementName = "TT_BO_SUNG_MDSD_DAT")]
        public string TT_BO_SUNG_MDSD_DAT { get; set; }
    }

    /// <summary>
    /// Unlike LOAIDAT, this DM is an ordinary read-write property, so whatever value arrives is
    /// kept and written back unchanged. The other DM/Text classes from here down behave the same
    /// way.
    /// </summary>
    [XmlRoot(ElementName = "DOITUONGNOP_TSDD")]
    public class DOITUONGNOP_TSDD
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get; set; }

        [XmlText]
        public string Text { get; set; }
    }

    /// <summary>
    /// All values are strings, so amounts such as TIEN_BTGPMB keep whatever number formatting the
    /// sender used. Any arithmetic needs parsing outside these classes.
    /// </summary>
    [XmlRoot(ElementName = "TT_GIAODAT")]
    public class TT_GIAODAT
    {
        [XmlElement(ElementName = "DTD_PHAI_NOP")]
        public string DTD_PHAI_NOP { get; set; }

        [XmlElement(ElementName = "DTD_TRONG_HM")]
        public string DTD_TRONG_HM { get; set; }
        [XmlElement(ElementName = "DTD_NGOAI_HM")]
        public string DTD_NGOAI_HM { get; set; }
        [XmlElement(ElementName = "DTD_NGHIATRANG")]
        public string DTD_NGHIATRANG { get; set; }
        [XmlElement(ElementName = "DTD_KHAC")]
        public string DTD_KHAC { get; set; }
        [XmlElement(ElementName = "DT_KHONGNOP_TSDD")]
        public string DT_KHONGNOP_TSDD { get; set; }

        /// <summary>
        /// The only coded child in this block; its DM and Text round-trip unchanged.
        /// </summary>
        [XmlElement(ElementName = "DOITUONGNOP_TSDD")]
        public DOITUONGNOP_TSDD DOITUONGNOP_TSDD { get; set; }

        [XmlElement(ElementName = "TIEN_BTGPMB")]
        public string TIEN_BTGPMB { get; set; }

        [XmlElement(ElementName = "TTDAT_DA_NOP")]
        public string TTDAT_DA_NOP { get; set; }

        [XmlElement(ElementName = "GIA_AN_DINH")]
        public string GIA_AN_DINH { get; set; }
    }
    /// <summary>
    /// Same read-write DM and Text shape as DOITUONGNOP_TSDD. TT_THUEDAT holds one each of
    /// VITRI_MATNUOC, MUCDICH_SD and HINHTHUC_THUE.
    /// </summary>
    [XmlRoot(ElementName = "VITRI_MATNUOC")]
    public class VITRI_MATNUOC
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get; set; }
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "MUCDICH_SD")]
    public class MUCDICH_SD
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get; set; }
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "HINHTHUC_THUE")]
    public class HINHTHUC_THUE
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get; set; }

        [XmlText]
        public string Text { get; set; }
    }
    /// <summary>
    /// Dates such as NGAY_BDAU_THUE and periods such as THOIHAN_THUE are strings, so their source
    /// format passes through unchanged.
    /// </summary>
    [XmlRoot(ElementName = "TT_THUEDAT")]
    public class TT_THUEDAT
    {
        [XmlElement(ElementName = "DTD_PN_TTD")]
        public string DTD_PN_TTD { get; set; }

        [XmlElement(ElementName = "DTD_KPN_TTD")]
        public string DTD_KPN_TTD { get; set; }
        [XmlElement(ElementName = "DT_DAT")]
        public string DT_DAT { get; set; }
        [XmlElement(ElementName = "DT_MATNUOC")]
        public string DT_MATNUOC { get; set; }
        [XmlElement(ElementName = "DT_THUEDAT_XDCTN")]
        public string DT_THUEDAT_XDCTN { get; set; }
        [XmlElement(ElementName = "DT_MATNUOC_CD")]
        public string DT_MATNUOC_CD { get; set; }
        [XmlElement(ElementName = "DT_MATNUOC_KCD")]
        public string DT_MATNUOC_KCD { get; set; }
        [XmlElement(ElementName = "NGAY_BDAU_THUE")]
        public string NGAY_BDAU_THUE { get; set; }
        [XmlElement(ElementName = "THOIHAN_THUE")]
        public string THOIHAN_THUE { get; set; }
        [XmlElement(ElementName = "TDAT_TRA_MOT_LAN")]
        public string TDAT_TRA_MOT_LAN { get; set; }
        [XmlElement(ElementName = "TDAT_DUOC_TRU")]
        public string TDAT_DUOC_TRU { get; set; }
        [XmlElement(ElementName = "TDAT_BTGPMB")]
        public string TDAT_BTGPMB { get; set; }

        [XmlElement(ElementName = "VITRI_MATNUOC")]
        public VITRI_MATNUOC VITRI_MATNUOC { get; set; }

        [XmlElement(ElementName = "MUCDICH_SD")]
        public MUCDICH_SD MUCDICH_SD { get; set; }

        [XmlElement(ElementName = "HINHTHUC_THUE")]
        public HINHTHUC_THUE HINHTHUC_THUE { get; set; }
    }
    /// <summary>
    /// KHU_VUC, VITRI, MDSD_TCD and MA_VI_TRI_TRUOC share the same read-write shape, and TT_VITRI
    /// is what uses them.
    /// </summary>
    [XmlRoot(ElementName = "KHU_VUC")]
    public class KHU_VUC
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get; set; }

        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "VITRI")]
    public class VITRI
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get; set; }
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "MDSD_TCD")]
    public class MDSD_TCD
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get; set; }
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "MA_VI_TRI_TRUOC")]
    public class MA_VI_TRI_TRUOC
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get; set; }
        [XmlText]
        public string Text { get; set; }
    }
    /// <summary>
    /// One position entry. Because it reuses MDSD_HIENTAI, that element is always written with
    /// DM="DM_MucDichSD", while KHU_VUC, VITRI, MDSD_TCD and MA_VI_TRI_TRUOC keep whatever DM they
    /// were given.
    /// </summary>
    [XmlRoot(ElementName = "TT_VITRI")]
    public class TT_VITRI
    {
        [XmlElement(ElementName = "MDSD_HIENTAI")]
        public MDSD_HIENTAI MDSD_HIENTAI { get; set; }
        [XmlElement(ElementName = "KHU_VUC")]
        public KHU_VUC KHU_VUC { get; set; }
        [XmlElement(ElementName = "VITRI")]
        public VITRI VITRI { get; set; }
        [XmlElement(ElementName = "MDSD_TCD")]
        public MDSD_TCD MDSD_TCD { get; set; }
        [XmlElement(ElementName = "DT_DAT")]
        public string DT_DAT { get; set; }
        [XmlElement(ElementName = "DTICH_HT_LPTB")]
        public string DTICH_HT_LPTB { get; set; }
        [XmlElement(ElementName = "DTICH_HT_TNCN")]
        public string DTICH_HT_TNCN { get; set; }
        [XmlElement(ElementName = "DTICH_HT_TSDD")]
        public string DTICH_HT_TSDD { get; set; }
        [XmlElement(ElementName = "MA_VI_TRI_TRUOC")]
        public MA_VI_TRI_TRUOC MA_VI_TRI_TRUOC { get; set; }
        [XmlElement(ElementName = "DO_SAU")]
        public string DO_SAU { get; set; }
        [XmlElement(ElementName = "LOAI_HEM")]
        public string LOAI_HEM { get; set; }
        [XmlElement(ElementName = "TEN_KHU_VUC")]
        public string TEN_KHU_VUC { get; set; }
        [XmlElement(ElementName = "TEN_VITRI")]
        public string TEN_VITRI { get; set; }
        [XmlElement(ElementName = "TEN_DOAN_DUONG")]
        public string TEN_DOAN_DUONG { get; set; }
        [XmlElement(ElementName = "TEN_DUONG_KHUVUC")]
        public string TEN_DUONG_KHUVUC { get; set; }
        [XmlElement(ElementName = "TEN_MDSD_TCD")]
        public string TEN_MDSD_TCD { get; set; }
    }

    /// <summary>
    /// Groups the land-type, allocation, lease and position blocks of one detail entry. Each single
    /// block is null when its element is absent.
    /// </summary>
    [XmlRoot(ElementName = "TT_CHITIET")]
    public class TT_CHITIET
    {
        [XmlElement(ElementName = "TT_LOAIDAT")]
        public TT_LOAIDAT TT_LOAIDAT { get; set; }
        [XmlElement(ElementName = "TT_GIAODAT")]
        public TT_GIAODAT TT_GIAODAT { get; set; }
        [XmlElement(ElementName = "TT_THUEDAT")]
        public TT_THUEDAT TT_THUEDAT { get; set; }
        /// <summary>
        /// XmlElement on a List makes each TT_VITRI a direct child with no wrapper element. Three
        /// consecutive &lt;TT_VITRI&gt; elements become three list items in document order, and a
        /// null or empty list writes no TT_VITRI elements.
        /// </summary>
        [XmlElement(ElementName = "TT_VITRI")]
        public List<TT_VITRI> TT_VITRI { get; set; }
    }
    /// <summary>
    /// Top of the parcel tree: an Id attribute, one TT_DAT, one TT_GHINO and any number of
    /// TT_CHITIET blocks.
    /// </summary>
    [XmlRoot(ElementName = "TT_THUADAT")]
    public class TT_THUADAT
    {
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }
        [XmlElement(ElementName = "TT_DAT")]
        public TT_DAT TT_DAT { get; set; }
        [XmlElement(ElementName = "TT_GHINO")]
        public TT_GHINO TT_GHINO { get; set; }
        /// <summary>
        /// Same unwrapped-list rule as TT_CHITIET.TT_VITRI, so repeated TT_CHITIET elements sit
        /// directly under TT_THUADAT.
        /// </summary>
        [XmlElement(ElementName = "TT_CHITIET")]
        public List<TT_CHITIET> TT_CHITIET { get; set; }
    }

    /// <summary>
    /// The C# class name CapNha differs from the tag CAPNHA. The tag comes from the attributes,
    /// here and on TT_Nha.CapNha.
    /// </summary>
    [XmlRoot(ElementName = "CAPNHA")]
    public class CapNha
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get; set; }
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "LOAINHA")]
    public class LoaiNha
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get; set; }
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "NGUONGOC_NHA")]
    public class NguonGocNha
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get; set; }
        [XmlText]
        public string Text { get; set; }
    }

    /// <summary>
    /// House data. Property names such as CapNha and NguonGocNha differ from the element names
    /// CAPNHA and NGUONGOC_NHA, so the XmlElement names, not the property names, define the XML.
    /// </summary>
    [XmlRoot(ElementName = "TT_NHA")]
    public class TT_Nha
    {
        [XmlElement(ElementName = "CAPNHA")]
        public CapNha CapNha { get; set; }
        [XmlElement(ElementName = "LOAINHA")]
        public LoaiNha LoaiNha { get; set; }
        [XmlElement(ElementName = "DTXD")]
        public string DTXD { get; set; }
        [XmlElement(ElementName = "DTSXD")]
        public string DTSXD { get; set; }
        [XmlElement(ElementName = "DTSHC_CDT")]
        public string DTSHC_CDT { get; set; }
        [XmlElement(ElementName = "DTSHC_NSDD")]
        public string DTSHC_NSDD { get; set; }
        [XmlElement(ElementName = "DTSH_RIENG")]
        public string DTSH_RIENG { get; set; }
        [XmlElement(ElementName = "TYLE_CLCL")]
        public string TYLE_CLCL { get; set; }
        [XmlElement(ElementName = "NGUONGOC_NHA")]
        public NguonGocNha NguonGocNha { get; set; }
        [XmlElement(ElementName = "NAM_HOANCONG")]
        public string NAM_HOANCONG { get; set; }
        [XmlElement(ElementName = "CO_HSXN_NHADAT")]
        public string CO_HSXN_NHADAT { get; set; }
        [XmlElement(ElementName = "DT_PT_RIENG_LE")]
        public string DT_PT_RIENG_LE { get; set; }
        [XmlElement(ElementName = "DT_PT_KHONG_RIENG_LE")]
        public string DT_PT_KHONG_RIENG_LE { get; set; }
        [XmlElement(ElementName = "DTICH_HT_NVTC")]
        public string DTICH_HT_NVTC { get; set; }
        [XmlElement(ElementName = "TEN_CAPNHA")]
        public string TEN_CAPNHA { get; set; }
        [XmlElement(ElementName = "TEN_LOAINHA")]
        public string TEN_LOAINHA { get; set; }
        [XmlElement(ElementName = "KET_CAU")]
        public string KET_CAU { get; set; }
        [XmlElement(ElementName = "SO_TANG")]
        public string SO_TANG { get; set; }
        [XmlElement(ElementName = "SO_TANG_HAM")]
        public string SO_TANG_HAM { get; set; }
        [XmlElement(ElementName = "TEN_NGUONGOC_NHA")]
        public string TEN_NGUONGOC_NHA { get; set; }
        [XmlElement(ElementName = "TH_SOHUU_NHA")]
        public string TH_SOHUU_NHA { get; set; }
    }
    /// <summary>
    /// LOAI_CN and LOAI_BDS are read-write coded values used only by TT_CHUYENNHUONG here.
    /// </summary>
    [XmlRoot(ElementName = "LOAI_CN")]
    public class LOAI_CN
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get; set; }
        [XmlText]
        public string Text { get; set; }
    }
    [XmlRoot(ElementName = "LOAI_BDS")]
    public class LOAI_BDS
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get; set; }
        [XmlText]
        public string Text { get; set; }
    }
    /// <summary>
    /// Transfer record with its own Id attribute. Prices such as GIA_BANDAT_HD and dates such as
    /// NGAY_HOPDONG stay strings, so totals like TONGGIA_MUA_HD are not checked against their
    /// parts.
    /// </summary>
    [XmlRoot(ElementName = "TT_CHUYENNHUONG")]
    public class TT_CHUYENNHUONG
    {
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }
        [XmlElement(ElementName = "LOAI_CN")]
        public LOAI_CN LOAI_CN { get; set; }
        [XmlElement(ElementName = "LOAI_BDS")]
        public LOAI_BDS LOAI_BDS { get; set; }
        [XmlElement(ElementName = "TEN_CHUDUAN")]
        public string TEN_CHUDUAN { get; set; }
        [XmlElement(ElementName = "SO_HOPDONG")]
        public string SO_HOPDONG { get; set; }
        [XmlElement(ElementName = "NGAY_HOPDONG")]
        public string NGAY_HOPDONG { get; set; }
        [XmlElement(ElementName = "SO_HD_MUABAN")]
        public string SO_HD_MUABAN { get; set; }
        [XmlElement(ElementName = "NOILAP_HD_MUABAN")]
        public string NOILAP_HD_MUABAN { get; set; }
        [XmlElement(ElementName = "NGAY_HD_MUABAN")]
        public string NGAY_HD_MUABAN { get; set; }
        [XmlElement(ElementName = "CQ_CHUNGTHUC")]
        public string CQ_CHUNGTHUC { get; set; }
        [XmlElement(ElementName = "NGAY_CHUNGTHUC")]
        public string NGAY_CHUNGTHUC { get; set; }
        [XmlElement(ElementName = "GIA_BANDAT_HD")]
        public string GIA_BANDAT_HD { get; set; }
        [XmlElement(ElementName = "GIA_BANNHA_HD")]
        public string GIA_BANNHA_HD { get; set; }
        [XmlElement(ElementName = "TONGGIA_MUA_HD")]
        public string TONGGIA_MUA_HD { get; set; }
        [XmlElement(ElementName = "SCT_KHOANTRU")]
        public string SCT_KHOANTRU { get; set; }
        [XmlElement(ElementName = "GIATRI_DUOCTRU")]
        public string GIATRI_DUOCTRU { get; set; }
        [XmlElement(ElementName = "GIATRI_MUA")]
        public string GIATRI_MUA { get; set; }
        [XmlElement(ElementName = "TONGGIA_BAN_HD")]
        public string TONGGIA_BAN_HD { get; set; }
    }
    /// <summary>
    /// Read-write coded value nested in TT_MienGiam as DTMG_MA.
    /// </summary>
    [XmlRoot(ElementName = "DTMG_MA")]
    public class DTMG_Ma
    {
        [XmlAttribute(AttributeName = "DM")]
        public string DM { get; set; }
        [XmlText]
        public string Text { get; set; }
    }
    /// <summary>
    /// Property names such as NgayRa_QDMG differ in casing from NGAYRA_QDMG, and only the attribute
    /// names matter for the XML.
    /// </summary>
    [XmlRoot(ElementName = "TT_MIENGIAM")]
    public class TT_MienGiam
    {
        [XmlElement(ElementName = "DTMG")]
        public string DTMG { get; set; }
        [XmlElement(ElementName = "SO_QDMG")]
        public string SO_QDMG { get; set; }
        [XmlElement(ElementName = "NGAYRA_QDMG")]
        public string NgayRa_QDMG { get; set; }
        [XmlElement(ElementName = "CQCAP_QDMG")]
        public string CQCap_QDMG { get; set; }
        [XmlElement(ElementName = "DTMG_MA")]
        public DTMG_Ma DTMG_Ma { get; set; }
        [XmlElement(ElementName = "DTMG_TEN")]
        public string DTMG_Ten { get; set; }
        [XmlElement(ElementName = "DTMG_TY_LE")]
        public string DTMG_TyLe { get; set; }
        [XmlElement(ElementName = "DTMG_THOI_GIAN")]
        public string DTMG_ThoiGian { get; set; }
    }
    /// <summary>
    /// Four obligation values, each a plain string element.
    /// </summary>
    [XmlRoot(ElementName = "NVTC")]
    public class NVTC
    {
        [XmlElement(ElementName = "NV_LPTB")]
        public string NV_LPTB { get; set; }
        [XmlElement(ElementName = "NV_TSDD")]
        public string NV_TSDD { get; set; }
        [XmlElement(ElementName = "NV_TNCN")]
        public string NV_TNCN { get; set; }
        [XmlElement(ElementName = "NV_TIENTHUE")]
        public string NV_TienThue { get; set; }
    }

    /// <summary>
    /// Uses the same SECURITY root name as SecurityRequest, so the same tag can be read into either
    /// type depending on which type the serializer is built for. All its members come from
    /// SecurityRequestResponse.
    /// </summary>
    [XmlRoot(ElementName = "SECURITY")]
    public class SecurityResponse : SecurityRequestResponse
    {
    }

    /// <summary>
    /// Adds USERNAME and PASSWORD elements to the members inherited from SecurityRequestResponse.
    /// </summary>
    [XmlRoot(ElementName = "SECURITY")]
    public class SecurityRequest : SecurityRequestResponse
    {
        [XmlElement(ElementName = "USERNAME")]
        public string Username { get; set; }

        [XmlElement(ElementName = "PASSWORD")]
        public string Password { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor, and this is it, so it runs both
        /// for new requests and when a request is deserialized.
        /// </summary>
        public SecurityRequest()
        {
            // Starts every request with a non-null Signature, so callers can fill its members
            // without creating the object first.
            Signature = new SecuritySignatureRequestResponse();
        }
    }

}
