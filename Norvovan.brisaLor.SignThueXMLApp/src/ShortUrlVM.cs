/*
 * Request and response shapes for a URL-shortening call: the command sends a Url plus optional
 * settings, and the view model returns the Key and ShortUrl.
 */
using System;

namespace Norvovan.brisaLor.SignThueXMLApp
{
    public class ShortUrlVM
    {
        public string Key { get; set; }
        public string ShortUrl { get; set; }
        public DateTime? Expires { get; set; }

    }

    public class CreateShortUrlCommand
    {
        public string Url { get; set; }
        public DateTime? Expires { get; set; }
        public string Metadata { get; set; }
        public int? LengthKey { get; set; }
    }
}
