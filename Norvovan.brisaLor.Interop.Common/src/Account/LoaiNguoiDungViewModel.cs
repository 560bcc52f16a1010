/*
 * Carries an integer LoaiNguoiDungId with MaLoaiNguoiDung, TenLoaiNguoiDung and MoTa strings, all
 * plain settable properties.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel.Account
{
    public class LoaiNguoiDungViewModel
    {
        public int LoaiNguoiDungId { get; set; }
        public string MaLoaiNguoiDung { get; set; }
        public string TenLoaiNguoiDung { get; set; }
        public string MoTa { get; set; }
    }
}
