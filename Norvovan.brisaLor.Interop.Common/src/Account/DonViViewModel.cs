/*
 * Plain data holder for one DonVi; PhongBanViewModel nests it, and PhongBanDonViViewModel reads
 * its TenDonVi for a label.
 */
using System;

namespace Norvovan.brisaLor.Interop.Common.ViewModel.Account
{
    public class DonViViewModel
    {
        public int DonViId { get; set; }
        public string TenDonVi { get; set; }
        public int ThuTuSapXep { get; set; }
        public DateTime NgayCapNhat { get; set; }
        public string MaQuanLyVanBan { get; set; }
    }
}
