/*
 * Entity Framework entity object for one Sys_UserLogState row: an ID key, an integer State, the
 * owning UserID, optional Motion and Token, and an ActiveTime. Each scalar setter wraps the
 * assignment in ReportPropertyChanging and ReportPropertyChanged so the ObjectContext change
 * tracker sees the edit. StructuralObject.SetValidValue enforces each column's nullability. The
 * Sys_User navigation property and Sys_UserReference share one relationship,
 * FK_Sys_UserLogState_Sys_User, through the RelationshipManager. The nested metadata class is
 * named by MetadataType so that annotations can be attached to these properties.
 */
namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "EntityModel", Name = "Sys_UserLogState")]
    [MetadataType(typeof(Sys_UserLogState.Sys_UserLogStateMetadata))]
    public partial class Sys_UserLogState : EntityObject
    {
        /// <summary>
        /// The factory fills only the non-nullable columns; Motion, Token and the Sys_User link are
        /// left unset.
        /// </summary>
        public static Sys_UserLogState CreateSys_UserLogState(int id, int state, int userID, DateTime activeTime)
        {
            return new Sys_UserLogState
            {
                ID = id,
                State = state,
                UserID = userID,
                ActiveTime = activeTime
            };
        }

        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public int ID
        {
            get { return _ID; }
            set
            {
                // Because of this equality check, assigning the same key again raises no change
                // notifications. The other setters have no such check and report a change on every
                // assignment.
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int State
        {
            get { return _State; }
            set
            {
                // Reports a change on every assignment, whether or not the value differs.
                ReportPropertyChanging("State");
                _State = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("State");
            }
        }
        private int _State;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int UserID
        {
            get { return _UserID; }
            set
            {
                ReportPropertyChanging("UserID");
                _UserID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserID");
            }
        }
        private int _UserID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Motion
        {
            get { return _Motion; }
            set
            {
                ReportPropertyChanging("Motion");
                // Passing true lets Motion be null; the non-nullable string form would reject
                // null.
                _Motion = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Motion");
            }
        }
        private string _Motion;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public DateTime ActiveTime
        {
            get { return _ActiveTime; }
            set
            {
                ReportPropertyChanging("ActiveTime");
                _ActiveTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ActiveTime");
            }
        }
        private DateTime _ActiveTime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Token
        {
            get { return _Token; }
            set
            {
                ReportPropertyChanging("Token");
                // As with Motion, true lets Token be null, matching IsNullable = true.
                _Token = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Token");
            }
        }
        private string _Token;

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_Sys_UserLogState_Sys_User", "Sys_User")]
        public Sys_User Sys_User
        {
            get
            {
                // Reads the related Sys_User through the named relationship; the value is null
                // while the reference is neither loaded nor set.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_UserLogState_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_UserLogState_Sys_User", "Sys_User").Value = value;
            }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<Sys_User> Sys_UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_UserLogState_Sys_User", "Sys_User");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place;
                // otherwise the given reference is wired into this entity's RelationshipManager.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_Sys_UserLogState_Sys_User", "Sys_User", value);
                }
            }
        }

        /// <summary>
        /// Its properties mirror the entity's scalar properties by name so that attributes placed
        /// on them apply to the entity through MetadataType. The private constructor prevents
        /// instances from being created.
        /// </summary>
        internal sealed class Sys_UserLogStateMetadata
        {
            private Sys_UserLogStateMetadata()
            {
            }

            public DateTime ActiveTime { get; set; }

            public int ID { get; set; }

            public int State { get; set; }

            public int UserID { get; set; }

            public string Motion { get; set; }

            public string Token { get; set; }
        }
    }
}
