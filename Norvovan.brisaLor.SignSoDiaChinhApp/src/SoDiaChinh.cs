namespace Norvovan.brisaLor.SignSoDiaChinhApp
{
    /// <summary>
    /// A cadastral book entry of one land-use owner; Idsodiachinh and Urlsodiachinhdientu are set
    /// once its signed PDF is recorded.
    /// </summary>
    public class SoDiaChinh
    {
        public string Idsodiachinh { get; set; }
        public string Idchusdthuadat { get; set; }
        public string Iddvhc { get; set; }
        public string Soto { get; set; }
        public string Sothututhua { get; set; }
        public string Tenchu { get; set; }
        public string Diachichu { get; set; }
        public string Urlsodiachinhdientu { get; set; }
    }

    /// <summary>
    /// The access token as the report export expects it.
    /// </summary>
    public class AuthenSotorage
    {
        public string access_token { get; set; }
    }

    /// <summary>
    /// Envelope of a file-service answer: Data holds the result when Status is true.
    /// </summary>
    public class DataOuputObject<T>
    {
        public bool Status { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
    }

    public class DataFileOutputObject
    {
        public string StoredRelativePath { get; set; }
        public string FileName { get; set; }
    }
}
