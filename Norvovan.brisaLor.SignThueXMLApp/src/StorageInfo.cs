/*
 * Holds storage location settings and builds Endpoint by prefixing a scheme: https when
 * ConnectionType is exactly "2", and http for any other value, including null.
 */
namespace Norvovan.brisaLor.SignThueXMLApp
{
    public class StorageInfo
    {
        public string StorageResourceUrl { get; set; }

        public string BucketStorageResource { get; set; }

        public string ConnectionType { get; set; }

        public string Endpoint
        {
            get
            {
                try
                {
                    return ConnectionType == "2" ? "https://" + StorageResourceUrl : "http://" + StorageResourceUrl;
                }
                catch
                {
                    return StorageResourceUrl;
                }
            }
        }
    }
}
