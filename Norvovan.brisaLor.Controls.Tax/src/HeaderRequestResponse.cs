using System;
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    /// <summary>
    /// Common header fields for every message; all are strings, so lengths and formats such as the
    /// 36-character request identifiers are not checked here.
    /// </summary>
    public class HeaderRequestResponse
    {
        /// <summary>
        /// (Phiên bản của gói tin) "3.0.0"
        /// </summary>
        [XmlElement(ElementName = "VERSION")]
        public string Version { get; set; }
        /// <summary>
        /// Mã NNT
        /// </summary>
        [XmlElement(ElementName = "SENDER_CODE")]
        public string SenderCode { get; set; }
        /// <summary>
        /// Tên Đơn vị gửi
        /// </summary>
        [XmlElement(ElementName = "SENDER_NAME")]
        public string SenderName { get; set; }
        /// <summary>
        /// Mã Chi cục Thuế
        /// </summary>
        [XmlElement(ElementName = "RECEIVER_CODE")]
        public string ReceiverCode { get; set; }
        /// <summary>
        /// Tên Chi cục Thuế
        /// </summary>
        [XmlElement(ElementName = "RECEIVER_NAME")]
        public string ReceiverName { get; set; }
        /// <summary>
        /// Mã giao dịch
        /// </summary>
        [XmlElement(ElementName = "TRAN_CODE")]
        public string TranCode { get; set; }
        /// <summary>
        /// Mã gói tin hiện tại. (Độ dài 36 ký tự)
        /// </summary>
        [XmlElement(ElementName = "REQUEST_ID")]
        public string RequestId { get; set; }
        /// <summary>
        /// Ngày khởi tạo gói tin hiện tại
        /// </summary>
        [XmlElement(ElementName = "REQUEST_DATE")]
        public string RequestDate { get; set; }
        /// <summary>
        /// Mã gói tin gốc. (Độ dài 36 ký tự)
        /// </summary>
        [XmlElement(ElementName = "ORIGINAL_CODE")]
        public string OriginalCode { get; set; }
        /// <summary>
        /// Tên gói tin gốc
        /// </summary>
        [XmlElement(ElementName = "ORIGINAL_NAME")]
        public string OriginalName { get; set; }
        /// <summary>
        /// Ngày khởi tạo gói tin gốc
        /// </summary>
        [XmlElement(ElementName = "ORIGINAL_DATE")]
        public string OriginalDate { get; set; }
        /// <summary>
        /// Mã lỗi truyền
        /// 0: Thành công<br />
        /// 1: Đã có lỗi nhưng chưa được phân tích<br />
        /// 2: Lỗi đăng ký sử dụng của Doanh nghiệp/Đơn vị phụ thuộc<br />
        /// 3: Lỗi thông tin xác thực không chính xác<br />
        /// 4: Lỗi thông tin gói tin đầu vào<br />
        /// 5: Lỗi TCT/CTT/VAN<br />
        /// 15: Lỗi đã từng ghi nhận thông tin vào cơ sở dữ liệu<br />
        /// 16: Lỗi chưa ghi nhận thông tin vào cơ sở dữ liệu<br />
        /// 17: Lỗi sau khi ghi nhận thông tin vào cơ sở dữ liệu
        /// </summary>
        [XmlElement(ElementName = "ERROR_CODE")]
        public string ErrorCode { get; set; }
        /// <summary>
        /// Text that accompanies ERROR_CODE; ERROR_CODE is a string, so callers must parse it
        /// before comparing with the error code enums.
        /// </summary>
        [XmlElement(ElementName = "ERROR_DESC")]
        public string ErrorDesc { get; set; }
    }

    /// <summary>
    /// Header for send messages, adding TRAN_TYPE; query messages derive from
    /// HeaderRequestResponse_TruyVan instead.
    /// </summary>
    public class HeaderRequestResponse_Gui : HeaderRequestResponse
    {
        [XmlElement(ElementName = "TRAN_TYPE")]
        public string TranType { get; set; }
    }
}
