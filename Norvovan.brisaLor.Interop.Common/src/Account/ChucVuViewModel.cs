/*
 * Carries three plain strings, Ma, Ten and MoTa, with no logic or defaults.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel.Account
{
    public class ChucVuViewModel
    {
        public string Ma { get; set; }
        public string Ten { get; set; }
        public string MoTa { get; set; }
    }
}
