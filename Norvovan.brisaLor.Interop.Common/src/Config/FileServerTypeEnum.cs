namespace Norvovan.brisaLor.Interop.Common.ViewModel.Config
{
    /// <summary>
    /// Loại file server
    /// </summary>
    public enum FileServerTypeEnum
    {
        /// <summary>
        /// MinIO is 0, so an unset or defaulted value means MinIO.
        /// </summary>
        FTP = 1,
        MinIO = 0
    }
}
