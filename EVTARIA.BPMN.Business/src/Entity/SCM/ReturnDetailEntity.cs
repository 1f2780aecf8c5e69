/*
 * Holds a product line with a warehouse, amount, price, and optional discount and tax rate.
 * Assigning 0 to ID gives a temporary negative ID instead.
 */
namespace EVTARIA.BPMN.Business.Entity.SCM
{
    public class ReturnDetailEntity
    {
        private int isid;
        public int ID
        {
            get
            {
                return isid;
            }
            set
            {
                // Zero yields -1, -2 and so on down to -1000000, then restarts at -1. Other
                // nonzero values, negatives included, are stored as given.
                if (value == 0)
                {
                    isid = _sid--;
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


        public int ProductID { get; set; }
        public int WarehouseID { get; set; }
        public decimal Amount { get; set; }
        public decimal Price { get; set; }
        public decimal? Discount { get; set; }
        public decimal? TaxRate { get; set; }
        /// <summary>
        /// The counter is static, so all instances share it, separately from the counter in
        /// BillToPayEntity.
        /// </summary>
        static int _sid = -1;
    }
}
