/*
 * Defines result codes 0 to 2 for NVTC status responses.
 */
namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    public enum MaKetQua_TruyVanNVTC_ResponseEnum
    {
        HoanThanh = 0,
        ChuaHoanThanhNVTC = 1,
        ChuaNhanDuocPhieuChuyen = 2,
    }
}
