namespace Norvovan.Framework.Utils
{
    /// <summary>
    /// Values start at 1, so zero is no member.
    /// </summary>
    public enum LISAlignType : uint // LIS alignment
    {
        LISLeft = 1, // Align left.
        LISRight = 2, // Align right.
        LISCenter = 3, // Align center.
        LISJustify = 4, // Justify.
    }
}
