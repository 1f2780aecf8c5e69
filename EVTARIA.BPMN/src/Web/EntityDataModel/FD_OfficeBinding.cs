using System.Collections.Generic;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only members of the generated FD_OfficeBinding: the fields of the bound entity, which
    /// the binding's rows choose from, and the entities to bind (FD_Forms.Entities).
    /// </summary>
    public partial class FD_OfficeBinding
    {
        private IEnumerable<MD_EntityColumns> _entityCols;

        public IEnumerable<MD_EntityColumns> EntityCols
        {
            get { return _entityCols; }
            set
            {
                _entityCols = value;
                RaisePropertyChanged("EntityCols");
            }
        }

        public IEnumerable<MD_Entity> Entities
        {
            get { return FD_Forms.Entities; }
        }
    }
}
