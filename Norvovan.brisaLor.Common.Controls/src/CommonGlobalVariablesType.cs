using Norvovan.brisaLor.Interop.Common.ViewModel;
using Norvovan.brisaLor.Interop.Common.ViewModel.Account;

namespace Norvovan.brisaLor.Common.Controls
{
    /// <summary>
    /// The process-wide state CommonMain keeps: folders, the admin connection, the signed-in user
    /// and the administrative unit being worked on.
    /// </summary>
    public class CommonGlobalVariablesType
    {
        public RecentFolderViewModel RecentFolder { get; set; }
        public SqlConnectionViewModel AdminConn { get; set; }
        public ProfileNguoiDungViewModel CurrentUser { get; set; }
        public DonViHanhChinhViewModel CurrentAdministrative { get; set; }
    }
}
