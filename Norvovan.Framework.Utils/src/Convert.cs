namespace Norvovan.Framework.Utils
{
    /// <summary>
    /// Conversions that the Utils classes call as Convert.*; text that is no number gives 0.
    /// </summary>
    public class Convert
    {
        public static int ToInt(string Source)
        {
            int result;
            return int.TryParse(Source, out result) ? result : 0;
        }

        public static char ToChar(string Source)
        {
            return System.Convert.ToChar(Source);
        }

        public static short ToInt16(byte Source)
        {
            return System.Convert.ToInt16(Source);
        }

        public static decimal ToDecimal(double Source)
        {
            return System.Convert.ToDecimal(Source);
        }

        public static string ToString(decimal Source)
        {
            return System.Convert.ToString(Source);
        }
    }
}
