namespace IS.GTNExpert.Platform.BLL.Param
{
    /// <summary>Parameters of a validation (the edit form's validation takes none of its own).</summary>
    public class BaseParamValidate
    {
    }

    /// <summary>The result of a validation: IsValidate false refuses the record; a Message with IsValidate true is a warning.</summary>
    public class ValidateResult
    {
        public ValidateResult(bool isValidate, string message)
        {
            IsValidate = isValidate;
            Message = message;
        }

        public bool IsValidate { get; private set; }
        public string Message { get; private set; }
    }
}
