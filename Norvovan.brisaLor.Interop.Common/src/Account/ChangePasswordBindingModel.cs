/*
 * Holds an old password, a new password and its confirmation as plain strings, with no checks of
 * their own.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel.Account
{
    public class ChangePasswordBindingModel
    {
        public string OldPassword { get; set; }

        public string NewPassword { get; set; }

        public string ConfirmPassword { get; set; }
    }
}
