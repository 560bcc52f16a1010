/*
 * Plain holder for two text values, TenLoaiNha and TenCapHangNha, with no logic.
 */
namespace Norvovan.brisaLor.SignThueXMLApp.Helpers
{
    public class GetLoaiNhaCapHangNhaFromMaLienThongThue
    {
        public string TenLoaiNha { get; set; }

        public string TenCapHangNha { get; set; }
    }
}
