/*
 * Carries one user task's details as a data contract: the organisation, employee and position, the
 * subject, the received and handled times, and the allowed and elapsed hours, keyed by ID. Rate is
 * computed on each read from the two hour values and has no stored backing field.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    [DataContract()]
    public class UserTaskDetail
    {
        [Key]
        [DataMember()]
        [Required]
        public int ID { get; set; }

        [DataMember()]
        [Display(Description = "组织机构")]
        public string Org { get; set; }

        [DataMember()]
        [Display(Description = "员工")]
        public string Employee { get; set; }

        [DataMember()]
        [Display(Description = "职位")]
        public string PName { get; set; }

        [DataMember()]
        [Display(Description = "任务主题")]
        public string Subject { get; set; }

        [DataMember()]
        [Display(Description = "收到时间")]
        public DateTime SendTime { get; set; }

        [DataMember()]
        [Display(Description = "处理时间")]
        public DateTime? DealedTime { get; set; }

        [DataMember()]
        [Display(Description = "任务时限")]
        public decimal TaskHour { get; set; }

        [DataMember()]
        [Display(Description = "实际耗时")]
        public decimal? PassedHour { get; set; }

        [DataMember()]
        [Display(Description = "占比")]
        public decimal? Rate
        {
            get
            {
                // Rate is null when no elapsed time is recorded or the limit is zero or negative,
                // which also avoids dividing by zero; otherwise it is PassedHour divided by
                // TaskHour, so 6 hours used against an 8-hour limit gives 0.75.
                if (PassedHour == null || TaskHour <= 0)
                {
                    return null;
                }
                else
                {
                    return PassedHour.Value / TaskHour;
                }
            }
        }
    }
}
