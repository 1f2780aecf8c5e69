/*
 * A day type is an ID with a localized name, taken from a fixed list that is built on first access
 * and shared by every caller.
 */
using System.Collections.Generic;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    public class DayType
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public override string ToString()
        {
            // Returns Name so that controls showing the object display its localized label.
            return this.Name;
        }

        static List<DayType> _dayTypes;
        public static List<DayType> DayTypes
        {
            get
            {
                // Built lazily on first access; the list order is 1, 3, 2, so it is not sorted by
                // ID.
                if (_dayTypes == null)
                    _dayTypes = new List<DayType>
                                    {
                                        new DayType { ID = 1, Name = MainResource.Sys_WorkTime_1 },
                                        new DayType { ID = 3, Name = MainResource.Sys_WorkTime_2 },
                                        new DayType { ID = 2, Name = MainResource.Sys_WorkTime_3 }
                                    };

                return _dayTypes;
            }
        }
    }
}
