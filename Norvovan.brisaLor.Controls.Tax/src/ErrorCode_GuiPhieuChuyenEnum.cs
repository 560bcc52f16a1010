/*
 * Defines error codes 0 through 5 with no gaps, while the other two error enums skip 4.
 */
namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    public enum ErrorCode_GuiPhieuChuyenEnum
    {
        ThanhCong = 0,
        LoiChungThucNguoiDung = 1,
        LoiChungThucChuKyDienTu = 2,
        LoiDuLieu = 3,
        LoiMapDanhMuc = 4,
        LoiHeThongKhac = 5,
    }
}
