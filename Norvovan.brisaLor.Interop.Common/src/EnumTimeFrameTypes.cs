namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    /// <summary>
    /// Tens digit groups the span (1 day, 2 week, 3 month, 4 year); units digit is 1 for the
    /// current span, 2 for the previous one, e.g. LastMonth = 32. All is 0, the default.
    /// </summary>
    public enum EnumTimeFrameTypes
    {
        /// <summary>
        /// Tất cả dữ liệu
        /// </summary>
        All = 0,
        /// <summary>
        /// Hôm nay
        /// </summary>
        Today = 11,
        /// <summary>
        /// Hôm qua
        /// </summary>
        Yesterday = 12,
        /// <summary>
        /// Tuần này
        /// </summary>
        ThisWeek = 21,
        /// <summary>
        /// Tuần trước
        /// </summary>
        LastWeek = 22,
        /// <summary>
        /// Tháng này
        /// </summary>
        ThisMonth = 31,
        /// <summary>
        /// Tháng trước
        /// </summary>
        LastMonth = 32,
        /// <summary>
        /// Năm nay
        /// </summary>
        ThisYear = 41,
        /// <summary>
        /// Năm trước
        /// </summary>
        LastYear = 42
    }
}
