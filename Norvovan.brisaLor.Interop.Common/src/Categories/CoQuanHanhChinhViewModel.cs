/*
 * Carries an optional integer Id, which stays null until set, with three strings and an integer
 * MaTinh that cannot be null.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel.Categories
{
    public class CoQuanHanhChinhViewModel
    {
        public int? Id { get; set; }
        public string MaLoaiCoQuan { get; set; }
        public string TenLoaiCoQuan { get; set; }
        public string TenCoQuan { get; set; }
        public int MaTinh { get; set; }
    }
}
