namespace Norvovan.Framework.Utils
{
    /// <summary>
    /// Values start at 1, so zero is no member.
    /// </summary>
    public enum LISDateType : uint // LIS string date format
    {
        LISDateDMY = 1,
        LISDateYMD = 2,
        LISLongDateDMY = 3,
    }
}
