namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    /// <summary>
    /// Mã lỗi truyền:<br/>
    /// - 0: Thành công<br/>
    /// - 1: Lỗi chứng thực người dùng: Mã người dùng/Mật khẩu không đúng.<br/>
    /// - 2: Lỗi chứng thực chữ ký điện tử: Chữ ký điện tử không hợp lệ.<br/>
    /// - 3: Lỗi Dữ liệu: Không đạt tuân thủ quy tắc kiểm tra dữ liệu tại Chi cục Thuế.<br/>
    /// - 5: Lỗi hệ thống khác do Chi cục Thuế.
    /// </summary>
    public enum ErrorCode_TruyVanThongBaoThue_ResponseEnum
    {
        /// <summary>
        /// Code 4 is not defined for tax notice queries; values run 0 to 3, then 5.
        /// </summary>
        ThanhCong = 0,
        LoiChungThucNguoiDung = 1,
        LoiChungThucChuKyDienTu = 2,
        LoiDuLieu = 3,
        LoiHeThongKhac = 5,
    }
}
