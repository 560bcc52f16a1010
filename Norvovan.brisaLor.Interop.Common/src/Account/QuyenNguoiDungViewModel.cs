/*
 * Pairs one TenDangNhap with one MaQuyen code.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel.Account
{
    public class QuyenNguoiDungViewModel
    {
        public string TenDangNhap { get; set; }
        public string MaQuyen { get; set; }
    }
}
