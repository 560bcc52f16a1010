/*
 * Holds a start date and an end date; unlike GetTimeFrameResult, neither can be null.
 */
using System;

namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    public class TimeFrameViewModel
    {
        public DateTime NgayBatDau { get; set; }
        public DateTime NgayKetThuc { get; set; }
    }
}
