namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    /// <summary>
    /// Outcome of an add, with the key of the new row.
    /// </summary>
    public class AddResultViewModel
    {
        /// <summary>
        /// Trạng thái thêm data
        /// </summary>
        public bool Status { get; set; }
        /// <summary>
        /// Thông báo sau thêm data
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Khóa của bản ghi mới
        /// </summary>
        public string NewId { get; set; }
    }
}
