/*
 * Plain data record tying a BillID to content text, an integer CType and optional Rate, Balance
 * and Amount values.
 */
namespace EVTARIA.BPMN.Business.Entity.SCM
{
    public class PayBillEntity
    {
        public int ID { get; set; }
        public int BillID { get; set; }
        public string Content { get; set; }
        public decimal? Rate { get; set; }
        public decimal? Balance { get; set; }
        public decimal? Amount { get; set; }
        public int CType { get; set; }

    }
}
