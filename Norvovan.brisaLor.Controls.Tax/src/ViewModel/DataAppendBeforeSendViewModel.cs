using System;

namespace Norvovan.brisaLor.Controls.Tax.ViewModel
{
    /// <summary>
    /// What the PrepareBefore* calls write into a request's HEADER and THAMSO before it is sent.
    /// </summary>
    public class DataAppendBeforeSendViewModel
    {
        public Guid RequestId { get; set; }
        public DateTime RequestDate { get; set; }
        public DateTime OriginalDate { get; set; }
        public string TenNguoiChuyen { get; set; }
        public int MsgType { get; set; }
    }
}
