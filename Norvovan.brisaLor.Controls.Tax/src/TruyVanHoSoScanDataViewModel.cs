/*
 * Maps a query request and its reply to XML for XmlSerializer. Both use a DATA root with HEADER,
 * BODY and SECURITY, and BODY holds one ROW. The request ROW carries only THAMSO, the query
 * parameters; the reply ROW repeats THAMSO and adds a KETQUA result block.
 */
using System;
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "THAMSO")]
    public class ThamSoTruyVan
    {
        /// <summary>
        /// Because MsgType is an int, MSG_TYPE is always written, as 0 when unset, and an empty or
        /// non-numeric element makes deserialization fail.
        /// </summary>
        [XmlElement(ElementName = "MSG_TYPE")]
        public int MsgType { get; set; }
        [XmlElement(ElementName = "MA_HS")]
        public string MaHS { get; set; }
        [XmlElement(ElementName = "MA_GCN")]
        public string MaGCN { get; set; }
        [XmlElement(ElementName = "SO_PHIEU")]
        public string SoPhieu { get; set; }
    }

    [XmlRoot(ElementName = "BODY")]
    public class TruyVanHoSoScanBodyRequest
    {
        [XmlElement(ElementName = "ROW")]
        public TruyVanHoSoScanRowRequest Row { get; set; }
    }

    [XmlRoot(ElementName = "BODY")]
    public class TruyVanHoSoScanBodyResponse
    {
        [XmlElement(ElementName = "ROW")]
        public TruyVanHoSoScanRowResponse Row { get; set; }
    }

    [XmlRoot(ElementName = "DATA")]
    public class TruyVanHoSoScanDataRequest
    {
        [XmlElement(ElementName = "HEADER")]
        public HeaderRequestResponse_TruyVan Header { get; set; }
        [XmlElement(ElementName = "BODY")]
        public TruyVanHoSoScanBodyRequest Body { get; set; }
        [XmlElement(ElementName = "SECURITY")]
        public SecurityRequest Security { get; set; }

        /// <summary>
        /// Creating Security here makes XmlSerializer write a SECURITY element, since a null
        /// property would be left out.
        /// </summary>
        public TruyVanHoSoScanDataRequest()
        {
            this.Security = new SecurityRequest();
        }
    }

    [XmlRoot(ElementName = "DATA")]
    public class TruyVanHoSoScanDataResponse
    {
        [XmlElement(ElementName = "HEADER")]
        public HeaderRequestResponse_TruyVan Header { get; set; }
        [XmlElement(ElementName = "BODY")]
        public TruyVanHoSoScanBodyResponse Body { get; set; }
        [XmlElement(ElementName = "SECURITY")]
        public SecurityRequest Security { get; set; }
    }

    [XmlRoot(ElementName = "KETQUA")]
    public class TruyVanHoSoScanKetQua
    {
        [XmlElement(ElementName = "MA_KETQUA")]
        public int MaKetQua { get; set; }
        [XmlElement(ElementName = "DIEN_GIAI")]
        public string DienGiai { get; set; }
        [XmlElement(ElementName = "NOIDUNG_LOI")]
        public string NoiDungLoi { get; set; }
        /// <summary>
        /// XmlSerializer reads and writes this DateTime in xs:dateTime form, so a reply that uses
        /// another date format fails deserialization.
        /// </summary>
        [XmlElement(ElementName = "TG_GUI")]
        public DateTime TG_Gui { get; set; }
    }

    [XmlRoot(ElementName = "ROW")]
    public class TruyVanHoSoScanRowRequest
    {
        [XmlElement(ElementName = "THAMSO")]
        public ThamSoTruyVan ThamSo { get; set; }
    }

    [XmlRoot(ElementName = "ROW")]
    public class TruyVanHoSoScanRowResponse
    {
        [XmlElement(ElementName = "THAMSO")]
        public ThamSoTruyVan ThamSo { get; set; }
        [XmlElement(ElementName = "KETQUA")]
        public TruyVanHoSoScanKetQua KetQua { get; set; }
    }
}
