namespace Norvovan.brisaLor.Interop.Common.ViewModel.Log
{
    /// <summary>
    /// Hành động tác động vào database cần ghi log
    /// </summary>
    public enum DatabaseAction2LogEnum
    {
        /// <summary>
        /// Insert is 0, so a defaulted value logs as an insert.
        /// </summary>
        Insert = 0,
        Edit = 1,
        Delete = 2
    }
}
