namespace Norvovan.brisaLor.Interop.Common.ViewModel.Config
{
    /// <summary>
    /// Kiểu kết nối đến bản đồ
    /// </summary>
    public enum MapConnectionTypeEnum
    {
        /// <summary>
        /// PGB is 0, so an unset or defaulted value means PGB.
        /// </summary>
        SDE = 1,
        PGB = 0
    }
}
