using System.Collections.Generic;

namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    /// <summary>Outcome of checking one field; ViewModel carries the note shown with it.</summary>
    public class CheckValidFieldResultViewModel
    {
        public bool IsValid { get; set; }
        public string FieldName { get; set; }
        public string ViewModel { get; set; }
    }

    /// <summary>Outcome of checking a whole input, with the fields that failed.</summary>
    public class CheckValidFieldsResultViewModel
    {
        public bool IsValid { get; set; }
        public List<CheckValidFieldResultViewModel> InValidFields { get; set; }
    }
}
