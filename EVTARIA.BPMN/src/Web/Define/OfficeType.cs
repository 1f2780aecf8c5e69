namespace EVTARIA.BPMN.Web.Define
{
    /// <summary>
    /// What an office binding of a form fills (FD_OfficeBinding.Type): a Word document or an
    /// Excel sheet.
    /// </summary>
    public enum OfficeType
    {
        Word,
        Excel
    }
}
