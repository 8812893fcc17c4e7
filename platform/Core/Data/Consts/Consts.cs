namespace IS.GTNExpert.Core.Data.Consts
{
    /// <summary>The import templates (file names in the templates folder).</summary>
    public static class ReportTemplateConsts
    {
        public const string StealingTemplate = "StealingTemplate.xlsx";
        public const string StealingTemplateMSH = "StealingTemplateMSH.xlsx";
        public const string StealingSpecialDocumentTemplate = "StealingSpecialDocumentTemplate.xlsx";
        public const string StealingSpecialDocumentTemplateMSH = "StealingSpecialDocumentTemplateMSH.xlsx";
    }

    /// <summary>The Word print templates (file names in the templates folder).</summary>
    public static class PrintTypeConsts
    {
        public const string PrintDeprivationNotificationPerson = "DeprivationNotificationPerson.docx";
        public const string PrintDeprivationNotificationGibdd = "DeprivationNotificationGibdd.docx";
    }
}
