/*
 * Carries Ma, Ten, a KhoaCha string and an integer Level; nothing here checks that KhoaCha and
 * Level agree.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel.Account
{
    public class DanhSachPhongViewModel
    {
        public string Ma { get; set; }
        public string Ten { get; set; }
        public string KhoaCha { get; set; }
        public int Level { get; set; }
    }
}
