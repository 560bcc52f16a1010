/*
 * JSON request shape: a parameter string plus two service addresses.
 */
using Newtonsoft.Json;

namespace Norvovan.brisaLor.SignThueXMLApp
{
    public class MessageData
    {
        public string LstParam { get; set; }
        public string LpmUrl { get; set; }
        public string CadasUrl { get; set; }
    }
}
