/*
 * Describes one key by its name, whether it is required, a data type string, a PasswordChar and a
 * description.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    public class KeyConfigViewModel
    {
        public string KeyName { get; set; }
        public bool IsRequired { get; set; }
        public string DataType { get; set; }
        public char PasswordChar { get; set; }
        public string Description { get; set; }
    }

}
