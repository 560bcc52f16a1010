/*
 * Numbers the LoaiVanBanPhapLy kinds with explicit values from 1 to 24 with no gaps, so the
 * default value 0 matches no member.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel.Categories
{
    public enum LoaiVanBanPhapLyEnum
    {
        /// <summary>
        /// Explicit values keep each member's number stable even if members are reordered or new
        /// ones are inserted.
        /// </summary>
        BangGiaDat = 1,
        GiaDatCuThe = 2,
        GiaThuaDatTrungDG = 3,
        GiaDatThiTruong = 4,
        GiaThuaDatCoPCNVTC = 5,
        QuyHoachCapTinh = 6,
        CongTrinhCapTinh = 7,
        QuyHoachCapHuyen = 8,
        CongTrinhCapHuyen = 9,
        HienTrangCapTinh = 10,
        HienTrangCapHuyen = 11,
        HienTrangCapXa = 12,
        KetQuaDieuTraKiemKe = 13,
        FileMXDGCN = 14,
        FileMXDTL = 15,
        FileDGNTL = 16,
        FileMXDTD = 17,
        FileDGNTD = 18,
        FileMXDSoDoGCN = 19,
        FileMXDSoDoTL = 20,
        FileMXDSoDoTD = 21,
        FileSoDiaChinhDienTu = 22,
        /// <summary>
        /// Slips the office receives: NVTC transfer slip and information-gathering slip.
        /// </summary>
        TN_TheoDoiTinhHinhTapCHDD_ChuyenVanPhong = 23,
        /// <summary>
        /// Highest defined value; casting an int above 24 to this enum still succeeds but yields a
        /// value that names no member.
        /// </summary>
        TN_PhieuThuThapThongTin = 24
    }
}
