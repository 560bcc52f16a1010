/*
 * Holds a decimal symbol, the number of digits after the decimal point as a byte, and a date
 * separator.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    public class RegionalFormatDataViewModel
    {
        public char DecimalSymbol { get; set; }
        public byte NumberOfDigitAfterDecimal { get; set; }
        public char DateSeparator { get; set; }
    }
}
