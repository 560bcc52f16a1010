namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    /// <summary>
    /// Outcome of a file upload, with the stored FTP path, size in bytes, name and MIME type.
    /// </summary>
    public class UpLoadFileResultViewModel
    {
        /// <summary>
        /// Trạng thái upload file
        /// </summary>
        public bool Status { get; set; }
        /// <summary>
        /// Thông báo sau khi upload file
        /// </summary>
        public string Message { get; set; }
        public string DuongDanFTP { get; set; }
        public long SizeFile { get; set; }
        public string FileName { get; set; }
        public string MineType { get; set; }
    }
}
