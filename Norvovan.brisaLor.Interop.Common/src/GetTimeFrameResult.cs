/*
 * Holds a start date and an end date, either of which may be null.
 */
using System;

namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    public class GetTimeFrameResult
    {
        public DateTime? NgayBatDau { get; set; }
        public DateTime? NgayKetThuc { get; set; }
    }
}
