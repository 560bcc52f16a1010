/*
 * Plain holder of two settable strings, UrlStorage and PathLocal; both start null.
 */
namespace Norvovan.brisaLor.SignThueXMLApp
{
    public class PathFile
    {
        public string UrlStorage { get; set; }
        public string PathLocal { get; set; }
    }
}
