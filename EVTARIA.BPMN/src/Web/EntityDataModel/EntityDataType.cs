using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// The type of an entity's field (MD_EntityColumns.DataType) with its name: a built-in type
    /// (0 to 9, named as the data type dialog lists them) or another entity the field refers to
    /// (its ID and name).
    /// </summary>
    public class EntityDataType
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The name of a built-in type; empty for any other value.
        /// </summary>
        public static string GetName(int dataType)
        {
            if (dataType < 0 || dataType > 9) return string.Empty;
            return MainResource.ResourceManager.GetString("DataTypeDlg_xaml_" + (dataType * 2 + 1));
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
