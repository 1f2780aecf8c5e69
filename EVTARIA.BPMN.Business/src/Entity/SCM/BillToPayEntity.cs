/*
 * Holds one row of a bill-to-pay list. Setting ID to 0 gives it a temporary negative ID taken from
 * a counter shared by every instance of the class.
 */
using System;

namespace EVTARIA.BPMN.Business.Entity.SCM
{
    public class BillToPayEntity
    {
        private int isid;
        public int ID
        {
            // Reads 0 until a value is assigned, because the placeholder is only drawn inside the
            // setter.
            get
            {
                return isid;
            }
            set
            {
                if (value == 0)
                {
                    // Takes the counter's current value, then decrements it. Successive zeros give
                    // -1, -2, and so on.
                    isid = _sid--;
                    // After -1000000 is handed out, the counter restarts at -1, so placeholder IDs
                    // can repeat.
                    if (_sid < -1000000)
                    {
                        _sid = -1;
                    }
                }
                else
                {
                    isid = value;
                }
            }
        }
        public int BillID { get; set; }
        public int Type { get; set; }
        public DateTime? PDate { get; set; }
        public string AutoNum { get; set; }
        public string BziType { get; set; }
        public string Currency { get; set; }
        public decimal? NeedPay { get; set; }
        public decimal? Balance { get; set; }
        public decimal? Amount { get; set; }
        public string Note { get; set; }
        static int _sid = -1;
    }
}
