using System.Collections.Generic;

namespace Norvovan.brisaLor.Controls.Tax.ViewModel
{
    /// <summary>
    /// What PrepareBeforeKyPhieuChuyen writes into a slip before it is signed.
    /// </summary>
    public class DataAppendBeforeSignViewModel
    {
        public int MsgType { get; set; }
        public string SeqId { get; set; }
        /// <summary>Share-file paths, appended to HSPL_VEDAT after the share-file base URL.</summary>
        public List<string> LinkShareFiles { get; set; }
    }
}
