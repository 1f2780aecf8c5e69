namespace EVTARIA.BPMN.Web.EntityDataModel
{
    #region 实体类型

    /// <summary>
    /// 系统用户
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_User")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(Sys_User.Sys_UserMetadata))]
    public class Sys_User : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 Sys_User 对象。
        /// </summary>
        /// <param name="id">ID 属性的初始值。</param>
        /// <param name="number">Number 属性的初始值。</param>
        /// <param name="name">Name 属性的初始值。</param>
        /// <param name="password">Password 属性的初始值。</param>
        /// <param name="pwdExpireDays">PwdExpireDays 属性的初始值。</param>
        /// <param name="forbidden">Forbidden 属性的初始值。</param>
        /// <param name="groupID">GroupID 属性的初始值。</param>
        public static Sys_User CreateSys_User(int id, string number, string name, global::System.Byte[] password, int pwdExpireDays, bool forbidden, int groupID)
        {
            Sys_User sys_User = new Sys_User();
            sys_User.ID = id;
            sys_User.Number = number;
            sys_User.Name = name;
            sys_User.Password = password;
            sys_User.PwdExpireDays = pwdExpireDays;
            sys_User.Forbidden = forbidden;
            sys_User.GroupID = groupID;
            return sys_User;
        }

        #endregion

        #region 基元属性

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Number
        {
            get
            {
                return _Number;
            }
            set
            {
                ReportPropertyChanging("Number");
                _Number = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Number");
            }
        }
        private string _Number;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private string _Name;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Byte[] Password
        {
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_Password);
            }
            set
            {
                ReportPropertyChanging("Password");
                _Password = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Password");
            }
        }
        private global::System.Byte[] _Password;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> PwdChangeDate
        {
            get
            {
                return _PwdChangeDate;
            }
            set
            {
                ReportPropertyChanging("PwdChangeDate");
                _PwdChangeDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PwdChangeDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _PwdChangeDate;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PwdExpireDays
        {
            get
            {
                return _PwdExpireDays;
            }
            set
            {
                ReportPropertyChanging("PwdExpireDays");
                _PwdExpireDays = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PwdExpireDays");
            }
        }
        private int _PwdExpireDays;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Forbidden
        {
            get
            {
                return _Forbidden;
            }
            set
            {
                ReportPropertyChanging("Forbidden");
                _Forbidden = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Forbidden");
            }
        }
        private bool _Forbidden;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private string _Description;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int GroupID
        {
            get
            {
                return _GroupID;
            }
            set
            {
                ReportPropertyChanging("GroupID");
                _GroupID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GroupID");
            }
        }
        private int _GroupID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DomainUser
        {
            get
            {
                return _DomainUser;
            }
            set
            {
                ReportPropertyChanging("DomainUser");
                _DomainUser = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DomainUser");
            }
        }
        private string _DomainUser;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> EmpID
        {
            get
            {
                return _EmpID;
            }
            set
            {
                ReportPropertyChanging("EmpID");
                _EmpID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EmpID");
            }
        }
        private global::System.Nullable<int> _EmpID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Byte[] SignPic
        {
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_SignPic);
            }
            set
            {
                ReportPropertyChanging("SignPic");
                _SignPic = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SignPic");
            }
        }
        private global::System.Byte[] _SignPic;
        #endregion

        #region 导航属性

        /// <summary>
        /// 附件
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_AM_Attachment_Sys_User1", "AM_Attachment")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.AM_Attachment> AM_Attachment
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.AM_Attachment>("EntityModel.FK_AM_Attachment_Sys_User1", "AM_Attachment");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.AM_Attachment>("EntityModel.FK_AM_Attachment_Sys_User1", "AM_Attachment", value);
                }
            }
        }

        /// <summary>
        /// 附件仓库
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_AM_AttachmentContent_Sys_User", "AM_AttachmentContent")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.AM_AttachmentContent> AM_AttachmentContent
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.AM_AttachmentContent>("EntityModel.FK_AM_AttachmentContent_Sys_User", "AM_AttachmentContent");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.AM_AttachmentContent>("EntityModel.FK_AM_AttachmentContent_Sys_User", "AM_AttachmentContent", value);
                }
            }
        }

        /// <summary>
        /// 公共文件夹
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_DM_Folder_Sys_User", "DM_Folder")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.DM_Folder> DM_Folder
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.DM_Folder>("EntityModel.FK_DM_Folder_Sys_User", "DM_Folder");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.DM_Folder>("EntityModel.FK_DM_Folder_Sys_User", "DM_Folder", value);
                }
            }
        }

        /// <summary>
        /// 新闻公告
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_DM_Notice_Sys_User", "DM_Notice")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.DM_Notice> DM_Notice
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.DM_Notice>("EntityModel.FK_DM_Notice_Sys_User", "DM_Notice");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.DM_Notice>("EntityModel.FK_DM_Notice_Sys_User", "DM_Notice", value);
                }
            }
        }

        /// <summary>
        /// 表单
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FD_Forms_Sys_User", "FD_Forms")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms> FD_Forms
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms>("EntityModel.FK_FD_Forms_Sys_User", "FD_Forms");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms>("EntityModel.FK_FD_Forms_Sys_User", "FD_Forms", value);
                }
            }
        }

        /// <summary>
        /// 活动实例记录
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityInstance_Sys_User", "FM_ActivityInstance")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityInstance> FM_ActivityInstance
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityInstance>("EntityModel.FK_FM_ActivityInstance_Sys_User", "FM_ActivityInstance");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityInstance>("EntityModel.FK_FM_ActivityInstance_Sys_User", "FM_ActivityInstance", value);
                }
            }
        }

        /// <summary>
        /// 活动办理详细，部分信息可能在其他表中重复记录
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityPeopleDetail_Sys_User", "FM_ActivityPeopleDetail")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityPeopleDetail> FM_ActivityPeopleDetail
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityPeopleDetail>("EntityModel.FK_FM_ActivityPeopleDetail_Sys_User", "FM_ActivityPeopleDetail");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityPeopleDetail>("EntityModel.FK_FM_ActivityPeopleDetail_Sys_User", "FM_ActivityPeopleDetail", value);
                }
            }
        }

        /// <summary>
        /// 委托授权
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Delegate_Sys_User", "FM_Delegate")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Delegate> FM_Delegate
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Delegate>("EntityModel.FK_FM_Delegate_Sys_User", "FM_Delegate");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Delegate>("EntityModel.FK_FM_Delegate_Sys_User", "FM_Delegate", value);
                }
            }
        }

        /// <summary>
        /// 流程定义
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Flow_Sys_User", "FM_Flow")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Flow> FM_Flow
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Flow>("EntityModel.FK_FM_Flow_Sys_User", "FM_Flow");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Flow>("EntityModel.FK_FM_Flow_Sys_User", "FM_Flow", value);
                }
            }
        }

        /// <summary>
        /// 流程参与者定义，在创建流程实例时创建该表记录的副本
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_FlowPeople_Sys_User", "FM_FlowPeople")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_FlowPeople> FM_FlowPeople
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_FlowPeople>("EntityModel.FK_FM_FlowPeople_Sys_User", "FM_FlowPeople");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_FlowPeople>("EntityModel.FK_FM_FlowPeople_Sys_User", "FM_FlowPeople", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_TimeoutHandler_Sys_User", "FM_TimeoutHandler")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_TimeoutHandler> FM_TimeoutHandler
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_TimeoutHandler>("EntityModel.FK_FM_TimeoutHandler_Sys_User", "FM_TimeoutHandler");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_TimeoutHandler>("EntityModel.FK_FM_TimeoutHandler_Sys_User", "FM_TimeoutHandler", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Employee_Sys_User", "HR_Employee")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee> HR_Employee
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_Employee_Sys_User", "HR_Employee");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_Employee_Sys_User", "HR_Employee", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_User_HR_Employee", "HR_Employee")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee HR_Employee1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_Sys_User_HR_Employee", "HR_Employee").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_Sys_User_HR_Employee", "HR_Employee").Value = value;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee> HR_Employee1Reference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_Sys_User_HR_Employee", "HR_Employee");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_Sys_User_HR_Employee", "HR_Employee", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_OT_Questionnaire_Sys_User", "OT_Questionnaire")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.OT_Questionnaire> OT_Questionnaire
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.OT_Questionnaire>("EntityModel.FK_OT_Questionnaire_Sys_User", "OT_Questionnaire");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.OT_Questionnaire>("EntityModel.FK_OT_Questionnaire_Sys_User", "OT_Questionnaire", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_OT_QuestionnairePeoples_Sys_User", "OT_QuestionnairePeoples")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.OT_QuestionnairePeoples> OT_QuestionnairePeoples
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.OT_QuestionnairePeoples>("EntityModel.FK_OT_QuestionnairePeoples_Sys_User", "OT_QuestionnairePeoples");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.OT_QuestionnairePeoples>("EntityModel.FK_OT_QuestionnairePeoples_Sys_User", "OT_QuestionnairePeoples", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_OT_QuestionnaireResult_Sys_User", "OT_QuestionnaireResult")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.OT_QuestionnaireResult> OT_QuestionnaireResult
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.OT_QuestionnaireResult>("EntityModel.FK_OT_QuestionnaireResult_Sys_User", "OT_QuestionnaireResult");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.OT_QuestionnaireResult>("EntityModel.FK_OT_QuestionnaireResult_Sys_User", "OT_QuestionnaireResult", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_OT_WorkReport_Sys_User", "OT_WorkReport")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.OT_WorkReport> OT_WorkReport
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.OT_WorkReport>("EntityModel.FK_OT_WorkReport_Sys_User", "OT_WorkReport");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.OT_WorkReport>("EntityModel.FK_OT_WorkReport_Sys_User", "OT_WorkReport", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_Report_Sys_User", "RM_Report")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.RM_Report> RM_Report
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.RM_Report>("EntityModel.FK_RM_Report_Sys_User", "RM_Report");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.RM_Report>("EntityModel.FK_RM_Report_Sys_User", "RM_Report", value);
                }
            }
        }

        /// <summary>
        /// 聊天记录
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ChatRecord_Sys_User", "Sys_ChatRecord")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_ChatRecord> Sys_ChatRecord
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_ChatRecord>("EntityModel.FK_Sys_ChatRecord_Sys_User", "Sys_ChatRecord");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_ChatRecord>("EntityModel.FK_Sys_ChatRecord_Sys_User", "Sys_ChatRecord", value);
                }
            }
        }

        /// <summary>
        /// 聊天记录
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ChatRecord_Sys_User1", "Sys_ChatRecord")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_ChatRecord> Sys_ChatRecord1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_ChatRecord>("EntityModel.FK_Sys_ChatRecord_Sys_User1", "Sys_ChatRecord");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_ChatRecord>("EntityModel.FK_Sys_ChatRecord_Sys_User1", "Sys_ChatRecord", value);
                }
            }
        }

        /// <summary>
        /// 消息记录
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Message_Sys_User", "Sys_Message")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Message> Sys_Message
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Message>("EntityModel.FK_Sys_Message_Sys_User", "Sys_Message");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Message>("EntityModel.FK_Sys_Message_Sys_User", "Sys_Message", value);
                }
            }
        }

        /// <summary>
        /// 消息记录
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Message_Sys_User1", "Sys_Message")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Message> Sys_Message1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Message>("EntityModel.FK_Sys_Message_Sys_User1", "Sys_Message");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Message>("EntityModel.FK_Sys_Message_Sys_User1", "Sys_Message", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ScheduleTaskOwner_Sys_User", "Sys_ScheduleTaskOwner")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_ScheduleTaskOwner> Sys_ScheduleTaskOwner
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_ScheduleTaskOwner>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_User", "Sys_ScheduleTaskOwner");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_ScheduleTaskOwner>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_User", "Sys_ScheduleTaskOwner", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_User_Sys_UserGroup", "Sys_UserGroup")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.Sys_UserGroup Sys_UserGroup
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_UserGroup>("EntityModel.FK_Sys_User_Sys_UserGroup", "Sys_UserGroup").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_UserGroup>("EntityModel.FK_Sys_User_Sys_UserGroup", "Sys_UserGroup").Value = value;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_UserGroup> Sys_UserGroupReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_UserGroup>("EntityModel.FK_Sys_User_Sys_UserGroup", "Sys_UserGroup");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_UserGroup>("EntityModel.FK_Sys_User_Sys_UserGroup", "Sys_UserGroup", value);
                }
            }
        }

        /// <summary>
        /// 用户登录记录
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_UserLogState_Sys_User", "Sys_UserLogState")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_UserLogState> Sys_UserLogState
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_UserLogState>("EntityModel.FK_Sys_UserLogState_Sys_User", "Sys_UserLogState");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_UserLogState>("EntityModel.FK_Sys_UserLogState_Sys_User", "Sys_UserLogState", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_UserRole_Sys_User", "Sys_UserRole")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_UserRole> Sys_UserRole
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_UserRole>("EntityModel.FK_Sys_UserRole_Sys_User", "Sys_UserRole");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_UserRole>("EntityModel.FK_Sys_UserRole_Sys_User", "Sys_UserRole", value);
                }
            }
        }

        /// <summary>
        /// 列表
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_List_Sys_User", "RM_List")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.RM_List> RM_List
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.RM_List>("EntityModel.FK_RM_List_Sys_User", "RM_List");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.RM_List>("EntityModel.FK_RM_List_Sys_User", "RM_List", value);
                }
            }
        }

        /// <summary>
        /// 流程实例
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_FlowInstance_Sys_User", "FM_FlowInstance")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_FlowInstance> FM_FlowInstance
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_FlowInstance>("EntityModel.FK_FM_FlowInstance_Sys_User", "FM_FlowInstance");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_FlowInstance>("EntityModel.FK_FM_FlowInstance_Sys_User", "FM_FlowInstance", value);
                }
            }
        }

        #endregion

        #region 附加属性

        /// <summary>
        /// 该属性定义每个人员可以登录的次数
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()]
        public int LicenseAmount { get; set; }

        public override string ToString()
        {
            return this.Name;
        }
        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class Sys_UserMetadata
        {
            private Sys_UserMetadata()
            {
            }

            public int ID { get; set; }
            public int LicenseAmount { get; set; }
            public string Name { get; set; }
            public string Number { get; set; }
            public string Description { get; set; }
            public string DomainUser { get; set; }
            public bool Forbidden { get; set; }
            public int GroupID{ get; set; }
            public int? EmpID { get; set; }
            public System.Data.Objects.DataClasses.EntityCollection<AM_Attachment> AM_Attachment { get; set; }
            public System.Data.Objects.DataClasses.EntityCollection<AM_AttachmentContent> AM_AttachmentContent { get; set; }
            public System.Data.Objects.DataClasses.EntityCollection<HR_Employee> HR_Employee { get; set; }

            [global::System.ServiceModel.DomainServices.Server.Include]
            public HR_Employee HR_Employee1 { get; set; }

            public Sys_UserGroup Sys_UserGroup { get; set; }

            [global::System.ServiceModel.DomainServices.Server.Include]
            public System.Data.Objects.DataClasses.EntityCollection<Sys_UserLogState> Sys_UserLogState { get; set; }

            [global::System.ServiceModel.DomainServices.Server.Include]
            public System.Data.Objects.DataClasses.EntityCollection<Sys_UserRole> Sys_UserRole { get; set; }
            public System.Data.Objects.DataClasses.EntityCollection<FM_FlowInstance> FM_FlowInstance { get; set; }
            public System.Data.Objects.DataClasses.EntityCollection<FM_ActivityPeopleDetail> FM_ActivityPeopleDetail { get; set; }
            public System.Data.Objects.DataClasses.EntityCollection<FM_Flow> FM_Flow { get; set; }
            public System.Data.Objects.DataClasses.EntityCollection<FM_FlowPeople> FM_FlowPeople { get; set; }
            public System.Data.Objects.DataClasses.EntityCollection<FM_TimeoutHandler> FM_TimeoutHandler { get; set; }
            public System.Data.Objects.DataClasses.EntityCollection<FD_Forms> FD_Forms { get; set; }
            public System.Data.Objects.DataClasses.EntityCollection<FM_ActivityInstance> FM_ActivityInstance { get; set; }
            public System.Data.Objects.DataClasses.EntityCollection<FM_Delegate> FM_Delegate { get; set; }
            public byte[] Password { get; set; }
            public byte[] SignPic { get; set; }
            public System.Data.Objects.DataClasses.EntityCollection<Sys_Message> Sys_Message { get; set; }
            public System.Data.Objects.DataClasses.EntityCollection<Sys_Message> Sys_Message1 { get; set; }
            public System.Data.Objects.DataClasses.EntityCollection<RM_Report> RM_Report { get; set; }
            public System.Data.Objects.DataClasses.EntityCollection<Sys_ScheduleTaskOwner> Sys_ScheduleTaskOwner { get; set; }
            public System.Nullable<System.DateTime> PwdChangeDate { get; set; }
            public int PwdExpireDays { get; set; }
        }
    }

    #endregion

}
