/*
 * Wraps a PhongBanViewModel and builds a display label from its name and its DonVi.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel.Account
{
    public class PhongBanDonViViewModel
    {
        public int PhongBanId { get; set; }
        public string TenPhongBan { get; set; }
        public DonViViewModel DonVi { get; set; }
        public string PhongBanDonVi
        {
            get
            {
                // Computed on each read, not stored: TenPhongBan "A" with TenDonVi "B" gives "A -
                // B", and a null DonVi gives just "A".
                return DonVi != null ? TenPhongBan + " - " + DonVi.TenDonVi : TenPhongBan;
            }
        }
        public PhongBanDonViViewModel(PhongBanViewModel input)
        {
            this.PhongBanId = input.PhongBanId;
            this.TenPhongBan = input.TenPhongBan;
            this.DonVi = input.DonVi;
        }
    }
}
