/*
 * Defines error codes with value 4 skipped, so the numbering has a gap.
 */
namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    public enum ErrorCode_TruyVanNVTC_ResponseEnum
    {
        ThanhCong = 0,
        LoiChungThucNguoiDung = 1,
        LoiChungThucChuKyDienTu = 2,
        LoiDuLieu = 3,
        LoiHeThongKhac = 5,
    }
}
