/*
 * Bundles one NguoiDung profile for display: identity and contact fields, the PhongBan object
 * beside a ready-made text label, and collections of Quyen codes and DonViHanhChinh entries.
 */
using System;
using System.Collections.Generic;
using Norvovan.brisaLor.Interop.Common.ViewModel.Categories;

namespace Norvovan.brisaLor.Interop.Common.ViewModel.Account
{
    public class ProfileNguoiDungViewModel
    {
        public Guid NguoiDungId { get; set; }
        public string TenDangNhap { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        /// <summary>
        /// Nullable, so it has three states: true, false or not set.
        /// </summary>
        public bool? GioiTinh { get; set; }
        public string HoTenNguoiDung { get; set; }
        public string DiaChi { get; set; }
        public string ChucVu { get; set; }
        public string AnhBieuTuong { get; set; }
        public string MaQuanLyVanBan { get; set; }
        public List<string> ThongTinLoaiNguoiDungs { get; set; }
        public PhongBanViewModel PhongBan { get; set; }
        /// <summary>
        /// A separate string filled by whoever builds this object; nothing here keeps it in step
        /// with PhongBan.
        /// </summary>
        public string ThongTinPhongBanDonVi { get; set; }
        public IEnumerable<string> Quyens { get; set; }
        public IEnumerable<DonViHanhChinhViewModel> QuyenDuLieus { get; set; }
    }
}
