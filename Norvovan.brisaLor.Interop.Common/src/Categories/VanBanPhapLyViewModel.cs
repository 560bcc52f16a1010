/*
 * Holds the fields of one record, most of them nullable, and builds from them a read-only Title
 * string. Title picks a type label from LoaiVanBanPhapLy, then joins it with SoVanBan, the
 * effective date when one is set, and CoQuanPheDuyet.
 */
using System;

namespace Norvovan.brisaLor.Interop.Common.ViewModel.Categories
{
    public class VanBanPhapLyViewModel
    {
        public int? Id { get; set; }
        public long? MaThuaDat { get; set; }
        public byte? LoaiVanBanPhapLy { get; set; }
        public int? NganId { get; set; }
        public string SoVanBan { get; set; }
        public DateTime? NgayHieuLuc { get; set; }
        public string NoiDungTomTat { get; set; }
        public string CoQuanPheDuyet { get; set; }

        /// <summary>
        /// Tiêu đề hiển thị trong option Từ điển
        /// </summary>
        public string Title
        {
            get
            {

                string tieuDe = string.Empty;
                string typeTitle = "Văn bản";
                // With no LoaiVanBanPhapLy the generic label is kept; any value other than the two
                // enum members checked below falls to the last branch.
                if (LoaiVanBanPhapLy.HasValue)
                {
                    if (LoaiVanBanPhapLy.Value == (byte)LoaiVanBanPhapLyEnum.TN_TheoDoiTinhHinhTapCHDD_ChuyenVanPhong)
                    {
                        typeTitle = "Phiếu chuyển NVTC";
                    }
                    else if (LoaiVanBanPhapLy.Value == (byte)LoaiVanBanPhapLyEnum.TN_PhieuThuThapThongTin)
                    {
                        typeTitle = "Phiếu thu thập thông tin";
                    }
                    else
                    {
                        typeTitle = "Quyết định";
                    }

                }

                // The date uses the invariant culture, so it reads the same under any regional
                // setting. With no type, SoVanBan "12", 5 March 2020 and CoQuanPheDuyet "X", the
                // result is "Văn bản số 12 ngày 05/03/2020 của X"; a null SoVanBan or
                // CoQuanPheDuyet prints as empty text.
                if (NgayHieuLuc.HasValue)
                {
                    tieuDe = string.Format("{0} số {1} ngày {2} của {3}",
                        typeTitle,
                        SoVanBan,
                        NgayHieuLuc.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture),
                        CoQuanPheDuyet);
                }
                else
                {
                    tieuDe = string.Format("{0} số {1} của {2}",
                        typeTitle,
                        SoVanBan,
                        CoQuanPheDuyet);
                }

                return tieuDe;
            }
        }
    }
}
