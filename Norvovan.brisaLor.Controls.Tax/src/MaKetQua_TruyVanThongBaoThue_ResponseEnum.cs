namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    /// <summary>
    /// - 0: Chứng từ đã chuyển sang KT thuế (Lấy kết quả: Lấy dữ liệu đã được cơ quan thuế xử lý)<br />
    /// - 1: Hồ sơ chưa được nhận tin(Lấy kết quả: Yêu cầu truyền lại gói tin)<br />
    /// - 2: Chứng từ chưa có kết quả xử lý(Lấy kết quả: Yêu cầu truyền lại sau 30 phút)<br />
    /// - 3: Không tính thuế - thiếu thông tin bắt buộc(Lấy kết quả: Bổ sung thông tin và truyền lại gói tin)<br />
    /// - 4: Không tính thuế - sai thông tin bắt buộc(Lấy kết quả: Bổ sung thông tin và truyền lại gói tin)<br />
    /// - 5: Chưa đủ 6 tháng chuyển ghi nợ và thu ngân sách nhà nước (NVTC chưa hoàn thành thu thuế)<br />
    /// - 6: Đã đủ 6 tháng chuyển ghi nợ và thu ngân sách nhà nước (NVTC chưa hoàn thành lập thông tin thu nộp 5k)<br />
    /// - 7: Cơ quan thuế không tiếp nhận hồ sơ do "Trong một lần lập, chứng từ chuyển thu nộp, cơ quan tài chính thu của 5.000 đối tượng nộp thì mã đăng ký thuế/mã định danh cơ quan tài chính thu phải có cùng địa chỉ cơ quan thuế" (Lấy kết quả: Kiểm tra cơ quan tài chinh thụ hưởng và nộp lại)<br />
    /// - 8: Hồ sơ đã được trả kết quả thông báo thuế, thông tin thông báo thuế đã được cung cấp, yêu cầu truy vấn lại thông báo thuế đã nhận. (Lấy kết quả: Chờ tiếp nhận bổ sung hồ sơ mới, theo dõi kết quả. Còn nếu có nhu cầu kiểm tra kết quả xử lý: Bổ sung thông tin và truyền lại gói tin)
    /// </summary>
    public enum MaKetQua_TruyVanThongBaoThue_ResponseEnum
    {
        /// <summary>
        /// Result codes tell the caller what to do next: 1 means resend the message, 2 means ask
        /// again after 30 minutes, and 3 or 4 mean add or correct information and resend.
        /// </summary>
        ThanhCong = 0,
        ChuaNhanDuocPhieuChuyen = 1,
        ChuaCoKetQua = 2,
        ChuaTinhThue_ThieuThongTin = 3,
        ChuaTinhThue_SaiThongTin = 4,
        GhiNoNVTC = 5,
        LapThongTin = 6, 
        KhongTiepNhanHoSo = 7,
        DaTraThongBaoThue_YeuCauTruyVanLai = 8,
        /// <summary>
        /// Value 9 has no entry in the code list above.
        /// </summary>
        DaBoSungThongTin = 9,
    }
}
