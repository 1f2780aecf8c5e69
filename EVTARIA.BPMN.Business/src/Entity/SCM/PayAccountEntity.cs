/*
 * Plain data record with an amount for a MID, an optional PayMode and a RefNo string.
 */
namespace EVTARIA.BPMN.Business.Entity.SCM
{
    public class PayAccountEntity
    {
        public int ID { get; set; }
        public int MID { get; set; }
        public decimal Amount { get; set; }
        public int? PayMode { get; set; }
        public string RefNo { get; set; }
    }
}
