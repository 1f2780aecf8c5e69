using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only members of the generated AssistantDataEntity: the entries of the parent assistant
    /// data that AssistantData's form offers as an entry's parent (its parent box lists Parents).
    /// </summary>
    public partial class AssistantDataEntity
    {
        private static readonly ObservableCollection<AssistantDataEntity> _parents = new ObservableCollection<AssistantDataEntity>();

        public static ObservableCollection<AssistantDataEntity> Parents
        {
            get { return _parents; }
        }

        /// <summary>The parent assistant data whose entries Parents holds.</summary>
        public static int ParentsEntityID { get; private set; }

        public static void UpdateParent(int parentEntityId, IEnumerable<AssistantDataEntity> entries)
        {
            ParentsEntityID = parentEntityId;
            _parents.Clear();
            foreach (var entry in entries) _parents.Add(entry);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
