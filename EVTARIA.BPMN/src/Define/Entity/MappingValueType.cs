/*
 * Supplies a fixed list of five ID and name pairs whose names come from the localized resource
 * class. The property builds a new list on each read, so the names follow the current resource
 * culture and callers never share a list. Lookup by ID uses the ID as an index into that list.
 */
using System.Collections.Generic;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Define.Entities
{
    public class MappingValueType
    {
        public int ID { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return this.Name;
        }

        public static MappingValueType GetMappingValueTypeByID(int id)
        {
            // Only ids 0 to 4 work; any other id throws ArgumentOutOfRangeException.
            return MappingValueTypes[id];
        }

        public static List<MappingValueType> MappingValueTypes
        {
            get
            {
                return new List<MappingValueType>() { 
                    new MappingValueType(){ID = 0, Name = MainResource.MappingValueType_1},
                    new MappingValueType(){ID = 1, Name = MainResource.MappingValueType_2},
                    new MappingValueType(){ID = 2, Name = MainResource.MappingValueType_3},
                    new MappingValueType(){ID = 3, Name = MainResource.MappingValueType_4},
                    new MappingValueType(){ID = 4, Name = MainResource.MappingValueType_5}
                };
            }
        }
    }
}
