namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only member of the generated MD_EntityColumns: the field's type with its name, which
    /// the entity definition shows on the field's type button and sets from the data type dialog.
    /// </summary>
    public partial class MD_EntityColumns
    {
        private EntityDataType _entityDataType;

        public EntityDataType EntityDataType
        {
            get { return _entityDataType; }
            set
            {
                _entityDataType = value;
                RaisePropertyChanged("EntityDataType");
            }
        }
    }
}
