using System.Collections.Generic;

namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    /// <summary>
    /// Outcome of an add, update or delete; ModelState maps each field name to its validation
    /// messages.
    /// </summary>
    public class UpdateDeleteResultViewModel
    {
        /// <summary>
        /// Trạng thái thêm, cập nhật, xóa data
        /// </summary>
        public bool Status { get; set; }
        /// <summary>
        /// Thông báo sau thêm, cập nhật, xóa data
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Trạng thái sau thêm, cập nhật, xóa data kiểu dictionary
        /// </summary>
        public Dictionary<string, List<string>> ModelState { get; set; }
    }
}
