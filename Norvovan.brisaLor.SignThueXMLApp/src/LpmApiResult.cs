namespace Norvovan.brisaLor.SignThueXMLApp
{
    /// <summary>
    /// Envelope of every LPM answer: Data holds the result when IsError is false.
    /// </summary>
    public class LpmApiResult<T>
    {
        public bool IsError { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
        public int Code { get; set; }
        public string Errors { get; set; }
    }
}
