/*
 * Declares DevExpress editor subclasses for the forms. Only AutoCompleteEdit adds a member, a code
 * naming its kind of suggestions; the other classes add nothing.
 */
using DevExpress.XtraEditors;

namespace IS.GTNExpert.UI.Common.WinControls
{
    /// <summary>A combo box whose suggestions are of a kind (AutoCompleteTypeCode).</summary>
    public class AutoCompleteEdit : ComboBoxEdit
    {
        public string AutoCompleteTypeCode { get; set; }
    }

    public class CurrentDateEdit : DateEdit
    {
    }

    public class DataTextEdit : TextEdit
    {
    }

    public class DataLookUpEdit : LookUpEdit
    {
    }

    public class SpecialDocumentSerieEdit : TextEdit
    {
    }

    public class SpecialDocumentNumberEdit : TextEdit
    {
    }
}
