/*
 * Holds the fields of a login request: a name, a password and a Remember flag.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel.Account
{
    public class LoginViewModel
    {
        public string Usename { get; set; }

        public string Password { get; set; }

        public bool Remember { get; set; }
    }
}
