/*
 * Carries one NguoiDung together with several LoaiNguoiDung: the first class identifies them by
 * Guid and int ids, the V2 class by strings.
 */
using System;

namespace Norvovan.brisaLor.Interop.Common.ViewModel.Account
{
    public class AddNguoiDung2LoaiNguoiDungsViewModel
    {
        public Guid NguoiDungId { get; set; }
        public int[] LoaiNguoiDungIds { get; set; }
    }
    public class AddNguoiDung2LoaiNguoiDungsV2ViewModel
    {
        public string TenDangNhap { get; set; }
        public string[] MaLoaiNguoiDungs { get; set; }
    }
}
