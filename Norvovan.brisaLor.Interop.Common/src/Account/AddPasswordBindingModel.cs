/*
 * Holds a user id string with a new password and its confirmation, as plain settable strings with
 * no checks of their own.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel.Account
{
    public class AddPasswordBindingModel
    {
        public string NguoiDungId { get; set; }

        public string NewPassword { get; set; }

        public string ConfirmPassword { get; set; }
    }
}
