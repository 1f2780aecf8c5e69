namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only member of the generated StatisticsEntity: the answer with its share, e.g.
    /// "是(25.00 %)", which QuestionnaireItemResult writes and its chart shows.
    /// </summary>
    public partial class StatisticsEntity
    {
        public string PName { get; set; }
    }
}
