namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    /// <summary>
    /// Outcome of a call to the tax authority as the services report it in ERROR_CODE; a reply
    /// that is no XML message is a business rejection.
    /// </summary>
    public enum ApiResultCodeEnum : byte
    {
        Success = 0,
        BusinessReject = 1,
    }
}
