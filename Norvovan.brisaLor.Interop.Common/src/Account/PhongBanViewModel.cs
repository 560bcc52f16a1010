/*
 * Carries one PhongBan record: an optional parent reference (nullable PhongChaId plus MaPhongCha),
 * its DonVi as both an id and a nested object, and sort, level and status fields.
 */
using System;

namespace Norvovan.brisaLor.Interop.Common.ViewModel.Account
{
    public class PhongBanViewModel
    {
        public int? PhongChaId { get; set; }
        public string MaPhongCha { get; set; }
        public int PhongBanId { get; set; }
        public string MaPhong { get; set; }
        public string TenPhongBan { get; set; }
        public int DonViId { get; set; }
        /// <summary>
        /// May be null; PhongBanDonViViewModel copies this reference and then falls back to the
        /// bare name for its label.
        /// </summary>
        public DonViViewModel DonVi { get; set; }
        public int ThuTuSapXep { get; set; }
        public DateTime NgayCapNhat { get; set; }
        public string MaQuanLyVanBan { get; set; }
        public string MoTa { get; set; }
        public int Level { get; set; }
        public bool TrangThai { get; set; }
        public string NguoiChinhSua { get; set; }
    }
}
