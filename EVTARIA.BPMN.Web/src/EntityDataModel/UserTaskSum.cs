/*
 * Holds one row of a per-employee task summary for data-contract serialization, with stored totals
 * and ratios computed from them on read.
 */
using System.Runtime.Serialization;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    [DataContract]
    public class UserTaskSum
    {
        [DataMember]
        [Required(AllowEmptyStrings = false)]
        [Key]
        public int ID { get; set; }

        [Display(Description = "组织机构")]
        [DataMember]
        public string Org { get; set; }

        [Display(Description = "员工")]
        [DataMember]
        public string Employee { get; set; }

        [Display(Description = "职位")]
        [DataMember]
        public string PName { get; set; }

        [Display(Description = "总任务时限")]
        [DataMember]
        public decimal TotalTaskHour { get; set; }

        [Display(Description = "总实际耗时")]
        [DataMember]
        public decimal? TotalPassedHour { get; set; }

        /// <summary>
        /// Rate divides actual hours by allotted hours, e.g. 12 passed over 8 allotted gives 1.5;
        /// it is null when actual hours are missing or allotted hours are not positive.
        /// </summary>
        [Display(Description = "耗时占比")]
        [DataMember]
        public decimal? Rate
        {
            get
            {
                if(TotalPassedHour != null && TotalTaskHour > 0)
                    return TotalPassedHour.Value / TotalTaskHour;
                return null;
            }
        }

        [Display(Description = "总任务")]
        [DataMember]
        public int TotalTasks { get; set; }

        [Display(Description = "已完成")]
        [DataMember]
        public int TotalDealedTasks { get; set; }

        /// <summary>
        /// Derived as total minus done, e.g. 10 total and 7 done give 3.
        /// </summary>
        [Display(Description = "未完成")]
        [DataMember]
        public int TotalUndealedTasks
        {
            get
            {
                return TotalTasks - TotalDealedTasks;
            }
        }

        /// <summary>
        /// With no tasks the completion rate reports 1 instead of dividing by zero; otherwise e.g.
        /// 3 done of 4 gives 0.75.
        /// </summary>
        [Display(Description = "完成比率")]
        [DataMember]
        public decimal FinishRate
        {
            get
            {
                if (TotalTasks != 0)
                {
                    return (decimal)TotalDealedTasks / (decimal)TotalTasks;
                }
                return 1.00M;
            }
        }

        [Display(Description = "总超时数")]
        [DataMember]
        public int TotalExceeds { get; set; }

        /// <summary>
        /// With no tasks the exceed rate is 0; otherwise exceeds over total, e.g. 1 of 4 gives
        /// 0.25.
        /// </summary>
        [Display(Description = "超时比率")]
        [DataMember]
        public decimal ExceedRate
        {
            get
            {
                if (TotalTasks != 0)
                {
                    return (decimal)TotalExceeds / (decimal)TotalTasks;
                }
                return 0.00M;
            }
        }
    }
}
