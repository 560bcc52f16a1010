/*
 * Stores form layout and selection values. The constructor presets the theme name, two widths and
 * mcboTheoIndex 1, while every other member starts at its type default: 0, false or null.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel.IniForm
{
    public class LRCMainViewModel
    {
        public string Theme { get; set; }
        public int C1DockingTab2_Width { get; set; }
        public int DocDVHC_Width { get; set; }

        public int mcboTheoIndex { get; set; }
        public int mcboLoaiTimKiemIndex { get; set; }
        public bool mHienThiDayDuCayDVHC { get; set; }
        public bool mThoiGianBienDong { get; set; }

        public int mMaHuyen { get; set; }
        public int mMaXa { get; set; }
        public long mMaToBanDo { get; set; }
        public string txtSoKetQuaTraVe_Text { get; set; }

        public LRCMainViewModel()
        {
            Theme = "DevExpress Style";
            C1DockingTab2_Width = 240;
            DocDVHC_Width = 286;
            mcboTheoIndex = 1;
        }
    }
}
