/*
 * Groups string constants that are used as plain text values rather than as enum members. Each
 * constant's name carries a prefix, such as DCDM_, DCKK_ or DCBD_, before the part that is stored.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel.Log
{
    public class DatabaseObject2LogEnum
    {
        /// <summary>
        /// ==========Danh mục từ điển==========
        /// </summary>
        public const string DCDM_MucDichSDD = "MucDichSDD";
        public const string DCDM_NguonGocSDD = "NguonGocSDD";
        public const string DCDM_DoiTuongSDD = "DoiTuongSDD";
        public const string DCDM_LoaiBienDong = "LoaiBienDong";
        public const string DCDM_LoaiNha = "LoaiNha";
        public const string DCDM_LoaiTaiSan = "LoaiTaiSan";

        public const string DCKK_ChuSuDung = "ChuSuDung";
        public const string DCKK_ThuaDat = "ThuaDat";

        public const string DCKK_DangKyQSDD = "DangKyQSDD";
        /// <summary>
        /// Unlike the other constants, this value does not repeat the part of the name after the
        /// prefix.
        /// </summary>
        public const string DCKK_GCNQSDD = "CapGCN";

        /*==========Đăng ký biến động==========*/
        public const string DCBD_BienDong = "BienDong";
    }
}
