/*
 * Holds only settable strings for date parts, place names and NguoiDangNhap fields, with no logic
 * linking them. Several names appear in more than one casing, such as TENTINH, TenTinh and
 * tenTinh. Each is a separate property, so setting one leaves the others null.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    public class ContextReportViewModel
    {
        public string NgayHienTai_Ngay_Thang_Nam { get; set; }
        public string NgayHienTai { get; set; }
        public string NgayHienTai_Ngay { get; set; }
        public string NgayHienTai_Thang { get; set; }
        public string NgayHienTai_Nam { get; set; }

        public string TENTINH { get; set; }
        public string TENTINH_TRIMSTART { get; set; }
        public string TENHUYEN { get; set; }
        public string TENHUYEN_TRIMSTART { get; set; }
        public string TENXA { get; set; }

        public string TenTinh { get; set; }
        public string tenTinh { get; set; }
        public string TenTinh_TrimStart { get; set; }
        public string tenHuyen { get; set; }
        public string TenHuyen { get; set; }
        public string TenHuyen_TrimStart { get; set; }
        public string TenXa { get; set; }
        public string NguoiDangNhap_TenDayDu { get; set; }
        public string NguoiDangNhap_TenDangNhap { get; set; }
    }
}
