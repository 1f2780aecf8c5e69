/*
 * Plain data record holding MID, WID, a date and a decimal amount, with no behaviour.
 */
using System;

namespace EVTARIA.BPMN.Business.Entity.SCM
{
    public class MaterialUpdateEntity
    {
        public int ID { get; set; }
        public int MID { get; set; }
        public int WID { get; set; }
        public DateTime BDate { get; set; }
        public decimal Amount { get; set; }
    }
}
