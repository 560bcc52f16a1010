namespace Norvovan.Framework.Utils
{
    /// <summary>
    /// File checks that the Utils classes and their callers use as File.*.
    /// </summary>
    public class File
    {
        public static bool Exists(string FileName)
        {
            return System.IO.File.Exists(FileName);
        }

        public static bool FileExists(string FileName)
        {
            return System.IO.File.Exists(FileName);
        }

        public static void Delete(string FileName)
        {
            System.IO.File.Delete(FileName);
        }
    }
}
