/*
 * Holds machine and product details as plain strings: machine name, IPv4 address, product key,
 * product name, two versions and a hardware ID.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    public class UserAgentViewModel
    {
        public string MachineName { get; set; }
        public string Ipv4Address { get; set; }
        public string ProductKey { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
        public string ProductBuildVersion { get; set; }
        public string HardwareID { get; set; }
    }
}
