/*
 * Maps the automatic-numbering settings row, with prefix, current counter, suffix, change rule and
 * digit length, for Entity Framework's ObjectContext API. Seven mapped columns sit in private
 * fields whose property setters notify the change tracker. EntityName and RealNo are plain
 * unmapped properties for callers to fill. A nested buddy class attached through MetadataType
 * supplies the validation rules: a required counter and length, a single-digit length, and
 * 50-character limits on prefix and suffix.
 */
namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;
    using System.Data.Objects;
    using EVTARIA.BPMN.Web.AppGlobalResources;
    
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="EntityModel", Name="Sys_AutoNo")]
    [MetadataType(typeof(Sys_AutoNoMetadata))]
    public class Sys_AutoNo : EntityObject
    {
        #region 成员

        private int _ID;
        private int _EntityID;
        private string _Prefix;
        private int _CurrentNo;
        private string _Surfix;
        private int _ChangeRule;
        private int _NoLength;

        /// <summary>
        /// Neither of these two properties has EdmScalarProperty, so neither is stored. EntityName
        /// travels in DataContract serialization, while RealNo has no DataMember and is left out of
        /// it.
        /// </summary>
        [DataMember]
        public string EntityName { get; set; }

        public int RealNo { get; set; }

        /// <summary>
        /// Formats EntityID into a Chinese description string; no other field appears in it.
        /// </summary>
        public override string ToString()
        {
            return string.Format("实体ID为{0}的自动编号", EntityID);
        }

        #endregion

        #region 工厂方法
        /// <summary>
        /// 创建新的 Sys_AutoNo 对象
        /// </summary>
        /// <param name="id">ID初始值</param>
        /// <param name="entityID">EntityID初始值</param>
        /// <param name="currentNo">CurrentNo初始值</param>
        /// <param name="changeRule">ChangeRule初始值</param>
        /// <param name="noLength">NoLength初始值</param>
        public static Sys_AutoNo CreateSys_AutoNo(int id, int entityID, int currentNo, int changeRule, int noLength)
        {
            // Takes only the non-nullable columns, so Prefix and Surfix remain null.
            return new Sys_AutoNo {ID = id, EntityID = entityID, CurrentNo = currentNo, ChangeRule = changeRule, NoLength = noLength};
        }
        #endregion
        #region 简单属性
        
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Only a differing key is reported to the change tracker, while the other setters
                // report every assignment.
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int EntityID
        {
            get
            {
                return _EntityID;
            }
            set
            {
                ReportPropertyChanging("EntityID");
                _EntityID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EntityID");
            }
        }
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string Prefix
        {
            get
            {
                return _Prefix;
            }
            set
            {
                ReportPropertyChanging("Prefix");
                // Passing true tells SetValidValue that null is allowed, which matches
                // IsNullable=true; the int setters need no such flag.
                _Prefix = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prefix");
            }
        }
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int CurrentNo
        {
            get
            {
                return _CurrentNo;
            }
            set
            {
                ReportPropertyChanging("CurrentNo");
                _CurrentNo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CurrentNo");
            }
        }
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string Surfix
        {
            get
            {
                return _Surfix;
            }
            set
            {
                ReportPropertyChanging("Surfix");
                _Surfix = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Surfix");
            }
        }
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int ChangeRule
        {
            get
            {
                return _ChangeRule;
            }
            set
            {
                ReportPropertyChanging("ChangeRule");
                _ChangeRule = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ChangeRule");
            }
        }
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int NoLength
        {
            get
            {
                return _NoLength;
            }
            set
            {
                ReportPropertyChanging("NoLength");
                _NoLength = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NoLength");
            }
        }

        #endregion
        /// <summary>
        /// Buddy class matched to the entity by property name. DataAnnotations validation applies
        /// its attributes to the entity's values, and the private constructor keeps it from being
        /// instantiated.
        /// </summary>
        internal sealed class Sys_AutoNoMetadata
        {
            private Sys_AutoNoMetadata()
            {
            }

            public int ChangeRule { get; set; }

            [Required]
            public int CurrentNo { get; set; }

            public int EntityID { get; set; }

            public int ID { get; set; }

            /// <summary>
            /// RegularExpressionAttribute tests the value's string form and requires the whole
            /// string to match, so only 1 through 9 pass. For example, 5 passes, while 0 and 10
            /// both fail.
            /// </summary>
            [Required]
            [RegularExpression("[1-9]")]
            public int NoLength { get; set; }

            /// <summary>
            /// StringLength(50) rejects a prefix longer than 50 characters, and null still passes,
            /// which fits the nullable column.
            /// </summary>
            [StringLength(50)]
            public string Prefix { get; set; }

            [StringLength(50)]
            public string Surfix { get; set; }
        }
    }
}
