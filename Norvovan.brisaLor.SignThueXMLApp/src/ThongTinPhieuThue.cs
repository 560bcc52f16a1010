/*
 * Groups three settable strings, htmlTemplate, xmlString and maTinh; none is validated, and each
 * starts null.
 */
using System;

namespace Norvovan.brisaLor.SignThueXMLApp

{
    public class ThongTinPhieuThue
    {
        public String htmlTemplate { get; set; }
        public String xmlString { get; set; }
        public String maTinh { get; set; }
    }
}
