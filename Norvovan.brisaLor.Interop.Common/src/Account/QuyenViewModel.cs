/*
 * Describes one Quyen by code, name and description text.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel.Account
{
    public class QuyenViewModel
    {
        public string Ma { get; set; }
        public string Ten { get; set; }
        public string MoTa { get; set; }
    }
}
