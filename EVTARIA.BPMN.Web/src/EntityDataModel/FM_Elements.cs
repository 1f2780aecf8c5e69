/*
 * Represents one node of a flow diagram as an Entity Framework entity and moves a running flow
 * instance from node to node. Start creates an activity instance when CanStart allows it.
 * Integration-type nodes wait until the latest activity instance of every entering line's source
 * has finished. If the new instance is still Doing and NeedFinish agrees, Start calls Finish
 * straight away. Finish completes the activity instance and ends the whole flow instance on an End
 * node; otherwise StartNext follows the outgoing lines, tries conditional lines first and falls
 * back to the unconditional ones, and records each followed line as a line instance in the flow
 * instance's object context. The remaining members are generated scalar and navigation properties,
 * plus a metadata class that marks which related collections the domain service sends along with
 * an element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Server;
using System.Xml.Serialization;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Web.Enum;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_Elements")]
    [DataContractAttribute(IsReference=true)]        
    [MetadataTypeAttribute(typeof(FM_Elements.FM_ElementsMetadata))]
    public partial class FM_Elements : EntityObject
    {
        /// <summary>
        /// Cache filled on the first read of EnterLines and never cleared in this class, so lines
        /// added to the flow after that first read are not seen.
        /// </summary>
        private List<FM_Lines> _enterLines; //进入流

        /// <summary>
        /// Cache for OuterLines, filled on first read the same way as _enterLines and likewise
        /// never cleared here.
        /// </summary>
        private List<FM_Lines> _outerLines; //外出流

        #region 基元属性
        /// <summary>
        /// 获取进入流集合
        /// </summary>
        public List<FM_Lines> EnterLines {
            get {
                // Builds the list once, by scanning every line of the owning flow; FM_Flow must be
                // set, or reading FM_Flow.FM_Lines throws a NullReferenceException.
                if (_enterLines == null) {
                    _enterLines = new List<FM_Lines>();
                    foreach (var line in FM_Flow.FM_Lines) {
                        // FM_Elements1 is the target end of a line (StartNext starts
                        // line.FM_Elements1); the comparison is by object reference. Example: with
                        // lines A→C, B→C and C→D, EnterLines for C is [A→C, B→C].
                        if (line.FM_Elements1 == this)
                            _enterLines.Add(line);
                    }
                }
                return _enterLines;
            }
        }

        /// <summary>
        /// 获取外出流集合
        /// </summary>
        public List<FM_Lines> OuterLines {
            get {
                // Same lazy scan as EnterLines, but it keeps lines whose source end, FM_Elements,
                // is this element. In the A→C, B→C, C→D example, OuterLines for C is [C→D].
                if (_outerLines == null) {
                    _outerLines = new List<FM_Lines>();
                    foreach (var line in FM_Flow.FM_Lines) {
                        if (line.FM_Elements == this)
                            _outerLines.Add(line);
                    }
                }
                return _outerLines;
            }
        }
        #endregion

        /// <summary>
        /// 活动启动
        /// </summary>
        /// <param name="fi"></param>
        /// <param name="preElementID"></param>
        internal void Start(FM_FlowInstance fi, int preElementID)  {
            // 如果不符合进入流条件，则直接退出
            if (!CanStart(fi)) return;

            // 创建活动实例
            var ai = new FM_ActivityInstance {
                FM_Elements = this,
                BizID = GetBizID(fi),
                EntityID = FM_ActivityProperty.Count>0?
                    FM_ActivityProperty.First().FD_Forms.EntityID:fi.EntityID,
                FM_FlowInstance = fi,
                InstanceStatus =  InstanceStatus.Doing,
                UpdateTime = DateTime.Now,
                UpdateUserID = fi.CurrentUser,
            };

            // 活动启动
            ai.Start(fi, preElementID);

            //开始顺序活动的下一个活动
            if (ai.InstanceStatus == InstanceStatus.Doing && NeedFinish(fi))
                Finish(fi, ai, preElementID);
        }

        /// <summary>
        /// 获取或生成活动实例数据ID
        /// </summary>
        /// <param name="fi"></param>
        private int GetBizID(FM_FlowInstance fi) {
            // Called from Start to fill the new activity instance's BizID. It reuses the flow
            // instance's current business ID when the flow instance still has ID 0, when this
            // element has no activity property, or when the first property's form is the flow
            // instance's own form.
            if (fi.ID == 0||FM_ActivityProperty.Count==0|| fi.FormID == FM_ActivityProperty.First().FD_Forms.ID)
                return fi.CurBizID;
            else {
                // 取活动实例数据ID
                var entityID = FM_ActivityProperty.First().FD_Forms.EntityID;
                // Otherwise, looks up an existing activity instance of the same flow instance that
                // stores the same entity, so that elements bound to one entity share a business
                // record; ai.ID > 0 excludes instances whose key is still 0.
                var query = fi.ObjContext.FM_ActivityInstance.Where(ai => ai.FlowInstanceID==fi.ID&& ai.EntityID==entityID&&ai.ID>0);
                // Returns 0 when no matching activity instance exists, which means there is no
                // record to reuse.
                if (query.Count() > 0)
                    return query.First().BizID;
                else
                    return 0;
            }
        }

        /// <summary>
        /// 活动是否可以启动，只有集成活动需要判断
        /// </summary>
        /// <param name="fi">流程实例</param>
        private bool CanStart(FM_FlowInstance fi) {
            // Only Integration-type elements can be held back; every other type returns true at
            // once. With no entering lines, the counts are 0 == 0, so an Integration element
            // starts immediately.
            if (ElementType == (int)ActivityType.Integration) {
                int finishedEnterLineCount = 0;
                // Each entering line counts as satisfied when the most recent activity instance of
                // that line's source element is Finihed.
                foreach (var line in EnterLines) {
                    // Rebuilt for every line, so that each line judges only the newest instance of
                    // each element, independently of the other lines.
                    var uniqueAiList = new List<int>();
                    // Ordering newest first means an element whose latest instance is not finished
                    // does not count, even if an older instance finished. Example: source A
                    // finished at 10:00 and restarted at 10:05 (Doing); A is marked as seen at the
                    // 10:05 instance, so its line is not counted.
                    var sortedActInsList = fi.FM_ActivityInstance.OrderByDescending(ai => ai.UpdateTime);
                    foreach (var ai in sortedActInsList) 
                        if (!uniqueAiList.Contains(ai.FM_Elements.ID)) {
                            // Once an element is in uniqueAiList, its older instances are skipped,
                            // so only its latest instance is tested against the line.
                            uniqueAiList.Add(ai.FM_Elements.ID);
                            if (ai.InstanceStatus == InstanceStatus.Finihed && 
                                line.FM_Elements == ai.FM_Elements) {
                                finishedEnterLineCount++;
                                // Leaves only the inner loop; the outer loop moves on to the next
                                // entering line, so each line adds at most 1.
                                break; //匹配上了，就去下一根线
                            }
                        }
                }
                // Example: three entering lines where two sources have finished gives 2 != 3, so
                // the element does not start yet.
                bool canStart = finishedEnterLineCount == EnterLines.Count;
                // When the element is held, the flag on the flow instance records that it is
                // waiting here rather than ended; Start then returns without creating an activity
                // instance.
                if (!canStart) //说明还有集成活动限制着接下来节点启动，提示下GetFlow接口
                    fi.HasFollowingActivityStart = true;

                return canStart;
            } else 
                return true;
        }

        /// <summary>
        /// 判断是否需要指定下一个活动，顺序活动除外
        /// </summary>
        /// <param name="fi"></param>
        /// <returns></returns>
        private bool NeedFinish(FM_FlowInstance fi) {

            // Decides whether Start should finish the new activity instance at once and continue
            // the flow, based on the element's type. Values that match none of the branches below
            // return true.
            var ActType = (EVTARIA.BPMN.Define.Enum.ActivityType)this.ElementType;

            // 任务以“称转交办”方式启动的流程不需要启动下一个活动
            if (fi.ApproveOperation == ApproveOperation.YBGC && ActType == ActivityType.Normal)
                return false;

            // 如果是等待活动，则启动后根据表达式值结束活动
            if (ActType == ActivityType.Wait) {
                // Only the first wait property is used; a Wait element with none passes straight
                // through.
                var waitActivityProp = FM_WaitActivityProp.FirstOrDefault();
                if (waitActivityProp != null) {
                    // The condition and method name are evaluated against the flow instance
                    // through the static FM_Lines.EvaluateCondition.
                    var result = EntityDataModel.FM_Lines.EvaluateCondition(fi, waitActivityProp.Condition, waitActivityProp.MethodName);
                    if (!result) { //条件不满足，则不允许往下流转，流程停在当前等待节点
                        // Before returning false, the flow instance is put back to Start status
                        // and flagged, so the activity instance stays Doing until it is evaluated
                        // again.
                        fi.InstanceStatus = InstanceStatus.Start;
                        fi.HasFollowingActivityStart = true;
                    }
                    return result;
                } else
                    return true;
            }
            
            else if (ActType == ActivityType.Flow) {
                // First() throws InvalidOperationException if a Flow element has no activity
                // property. An EndMode of NonFinish returns true, so Start finishes the element at
                // once; any other mode returns false and leaves it Doing.
                if (FM_ActivityProperty.First().EndMode != BPMN.Define.Enum.ActivityEndMode.NonFinish)
                    return false;
                else
                    return true;
            }

            // 启动子流程后，根据子流程实例如何完结决定父流程是否往下流转
            else if (ActType == ActivityType.SubFlow) {
                var subFlowEndNow = SubFlowEndNow;
                bool needFinish=true;
                // SubFlowEndNow is nullable, and null != true holds, so only an explicit true lets
                // the parent finish now; null and false both keep the SubFlow element open.
                if (subFlowEndNow != true)
                    needFinish = false;

                return needFinish;
            } else
                return true;
        }

        /// <summary>
        /// 活动跳过
        /// </summary>
        /// <param name="fi"></param>
        /// <param name="ai"></param>
        /// <param name="preElementId">上一个活动标识</param>
        internal void Skip(FM_FlowInstance fi, FM_ActivityInstance ai,int? preElementId=null) {
            // 活动跳过
            ai.Skip();
            // 判断流程结束，并启动后续活动
            StartNext(fi, preElementId);
        }

        /// <summary>
        /// 活动完成
        /// </summary>
        /// <param name="fi"></param>
        /// <param name="ai"></param>
        /// <param name="preElementId">上一个活动标识</param>
        public void Finish(FM_FlowInstance fi, FM_ActivityInstance ai,int? preElementId = null) {
            // Everything after this depends on ai.Finish(fi) returning true; on false, no flow
            // completion and no next element happens.
            if (ai.Finish(fi)) {

                // Every other type goes to StartNext, which returns at once for elements without
                // outgoing lines.
                if (ElementType == (int)(ActivityType.End)) {
                    // When the End element finishes, it ends the whole flow instance; it has no
                    // outgoing lines to follow.
                    fi.Finish(); // 结束活动完成时，直接完成流程
                    return;
                } else {
                    // 判断流程结束，并启动后续活动
                    StartNext(fi, preElementId);
                }
            }
        }

        /// <summary>
        /// Queues a line-instance record that links the followed line to the flow instance.
        /// AddObject only adds the object to the context; it is written when the context is saved.
        /// </summary>
        private void SaveLineInstance(FM_FlowInstance fi, FM_Lines line) {
            FM_LineInstance lineInstance = new FM_LineInstance {
                LineID = line.ID,
                FM_FlowInstance = fi,
            };
            // The instance is added through the flow instance's ObjContext, so it is saved
            // together with the activity instances created in the same pass.
            fi.ObjContext.FM_LineInstance.AddObject(lineInstance);            
        }

        /// <summary>
        /// 判断流程结束
        /// 流程启动后续节点
        /// </summary>
        /// <param name="fi"></param>
        private void StartNext(FM_FlowInstance fi,int? preElementId=null)  {

            // 判断流程结束
            if (OuterLines.Count == 0) return;

            // 有条件的流直接启动后续活动
            bool foundValid = false;
            // Conditional lines are those with a non-blank Condition or MethodName. Every one that
            // matches is followed, so several branches can start in parallel.
            var promptList = OuterLines.Where(l => !string.IsNullOrWhiteSpace(l.Condition) || !string.IsNullOrWhiteSpace(l.MethodName));
            foreach (var line in promptList) {
                // Each conditional line is tested against the flow instance with IsMatchConditon.
                if (line.IsMatchConditon(fi)) {
                    // Passes the caller's preElementId when one is given, otherwise this element's
                    // ID. Start on the target can run its Finish and StartNext, so the whole
                    // downstream chain runs before this line's instance is added.
                    line.FM_Elements1.Start(fi, preElementId ?? line.FM_Elements.ID);
    
                    // 保存连线实例
                    SaveLineInstance(fi, line);
                    // A Flow-type target leaves the flow instance flagged as having a following
                    // activity.
                    if (line.FM_Elements1.ElementType == (int)ActivityType.Flow)
                        fi.HasFollowingActivityStart = true;

                    foundValid = true;
                }
            }

            // 无条件的流启动后续活动
            if (!foundValid) {
                // The unconditional lines act as a default branch: all of them are started, but
                // only when no conditional line matched. Example: one line with a condition that
                // evaluates false and one blank line means the blank line is taken; if the
                // condition were true, the blank line would be ignored.
                var unPromptList = OuterLines.Where(l => string.IsNullOrWhiteSpace(l.Condition) && string.IsNullOrWhiteSpace(l.MethodName));
                foreach (var line in unPromptList) {
                    // Unlike the conditional branch, this always passes the line's source ID and
                    // ignores preElementId. Example: Skip(fi, ai, 7) on element 5 starts
                    // conditional targets with 7 but unconditional targets with 5.
                    line.FM_Elements1.Start(fi, line.FM_Elements.ID);

                    // 保存连线实例
                    SaveLineInstance(fi, line);

                    //判断是不是需要有限呈现
                    if (line.FM_Elements1.ElementType == (int)ActivityType.Flow)
                        fi.HasFollowingActivityStart = true;
                }
            }
        }

        #region 工厂方法
        /// <summary>
        /// 创建一个新的FM_Elements对象，注意参数没有包括实体中
        /// 在创建对象后将要设置为不能为空的属性
        /// </summary>
        /// <param name="id">Id 初始值</param>
        /// <param name="flowID">FlowID 初始值</param>
        /// <param name="elementType">ElementType 初始值</param>
        /// <param name="left">基元左上角坐标初始值</param>
        /// <param name="top">基元左上角坐标初始值</param>
        /// <param name="width">基元宽度初始值</param>
        /// <param name="height">基元高度初始值</param>
        public static FM_Elements CreateFM_Elements(global::System.Int32 id, global::System.Int32 flowID, global::System.Int32 elementType, global::System.Decimal left, global::System.Decimal top, global::System.Decimal width, global::System.Decimal height) {
            // Sets only the non-nullable scalar values; each setter raises change notifications.
            // The new object is not attached to a context and has no FM_Flow, so reading
            // EnterLines or OuterLines on it throws until FM_Flow is assigned.
            FM_Elements fM_Elements = new FM_Elements();
            fM_Elements.ID = id;
            fM_Elements.FlowID = flowID;
            fM_Elements.ElementType = elementType;
            fM_Elements.Left = left;
            fM_Elements.Top = top;
            fM_Elements.Width = width;
            fM_Elements.Height = height;
            return fM_Elements;
        }
        #endregion

        #region 简单属性

        /// <summary>
        /// Entity key of the element. Its setter only acts when the value differs, whereas the
        /// other scalar setters raise change notifications even when the same value is assigned
        /// again.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID {
            get {
                return _ID;
            }
            set {
                if (_ID != value) {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    // SetValidValue applies Entity Framework's validation for a non-nullable value
                    // before storing it.
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        /// <summary>
        /// FlowID holds the stored key column; EnterLines and OuterLines reach the lines through
        /// the FM_Flow navigation, not through this value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FlowID {
            get {
                return _FlowID;
            }
            set {
                OnFlowIDChanging(value);
                ReportPropertyChanging("FlowID");
                _FlowID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FlowID");
                OnFlowIDChanged();
            }
        }
        private global::System.Int32 _FlowID;
        partial void OnFlowIDChanging(global::System.Int32 value);
        partial void OnFlowIDChanged();
    
        /// <summary>
        /// Stored as an int and compared against casts of ActivityType. A value that matches no
        /// type handled here starts at once (CanStart) and finishes at once (NeedFinish).
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ElementType {
            get {
                return _ElementType;
            }
            set {
                OnElementTypeChanging(value);
                ReportPropertyChanging("ElementType");
                _ElementType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ElementType");
                OnElementTypeChanged();
            }
        }
        private global::System.Int32 _ElementType;
        partial void OnElementTypeChanging(global::System.Int32 value);
        partial void OnElementTypeChanged();
    
        /// <summary>
        /// 基元左上角坐标
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal Left {
            // Left, Top, Width and Height are layout values for the diagram; the flow logic in
            // this class does not read them.
            get {
                return _Left;
            }
            set {
                OnLeftChanging(value);
                ReportPropertyChanging("Left");
                _Left = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Left");
                OnLeftChanged();
            }
        }
        private global::System.Decimal _Left;
        partial void OnLeftChanging(global::System.Decimal value);
        partial void OnLeftChanged();
    
        /// <summary>
        /// 基元左上角坐标
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal Top {
            get {
                return _Top;
            }
            set {
                OnTopChanging(value);
                ReportPropertyChanging("Top");
                _Top = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Top");
                OnTopChanged();
            }
        }
        private global::System.Decimal _Top;
        partial void OnTopChanging(global::System.Decimal value);
        partial void OnTopChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal Width {
            get {
                return _Width;
            }
            set {
                OnWidthChanging(value);
                ReportPropertyChanging("Width");
                _Width = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Width");
                OnWidthChanged();
            }
        }
        private global::System.Decimal _Width;
        partial void OnWidthChanging(global::System.Decimal value);
        partial void OnWidthChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal Height {
            get {
                return _Height;
            }
            set {
                OnHeightChanging(value);
                ReportPropertyChanging("Height");
                _Height = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Height");
                OnHeightChanged();
            }
        }
        private global::System.Decimal _Height;
        partial void OnHeightChanging(global::System.Decimal value);
        partial void OnHeightChanged();
    
        /// <summary>
        /// The second argument to SetValidValue marks Name as nullable, so null is accepted here,
        /// unlike the non-nullable scalars.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Name {
            get {
                return _Name;
            }
            set {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// Nullable reference to a sub-flow; the flow-running logic in this class does not read it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> SubFlowID {
            get {
                return _SubFlowID;
            }
            set {
                OnSubFlowIDChanging(value);
                ReportPropertyChanging("SubFlowID");
                _SubFlowID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SubFlowID");
                OnSubFlowIDChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _SubFlowID;
        partial void OnSubFlowIDChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnSubFlowIDChanged();
    
        /// <summary>
        /// Read by NeedFinish: only true lets the parent element finish as soon as it starts.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> SubFlowEndNow {
            get {
                return _SubFlowEndNow;
            }
            set {
                OnSubFlowEndNowChanging(value);
                ReportPropertyChanging("SubFlowEndNow");
                _SubFlowEndNow = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SubFlowEndNow");
                OnSubFlowEndNowChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _SubFlowEndNow;
        partial void OnSubFlowEndNowChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnSubFlowEndNowChanged();
        #endregion

    
        #region 导航属性
    
        /// <summary>
        /// Each navigation getter resolves the related collection through the RelationshipManager
        /// on every read. Each setter initializes the relationship only for a non-null value, so
        /// assigning null is silently ignored.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityFormContainerVisible_FM_Elements", "FM_ActivityFormContainerVisible")]
        public EntityCollection<FM_ActivityFormContainerVisible> FM_ActivityFormContainerVisible {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_ActivityFormContainerVisible>("EntityModel.FK_FM_ActivityFormContainerVisible_FM_Elements", "FM_ActivityFormContainerVisible");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_ActivityFormContainerVisible>("EntityModel.FK_FM_ActivityFormContainerVisible_FM_Elements", "FM_ActivityFormContainerVisible", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityFormControlEditable_FM_Elements", "FM_ActivityFormControlEditable")]
        public EntityCollection<FM_ActivityFormControlEditable> FM_ActivityFormControlEditable {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_ActivityFormControlEditable>("EntityModel.FK_FM_ActivityFormControlEditable_FM_Elements", "FM_ActivityFormControlEditable");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_ActivityFormControlEditable>("EntityModel.FK_FM_ActivityFormControlEditable_FM_Elements", "FM_ActivityFormControlEditable", value);
                }
            }
        }
    
        /// <summary>
        /// Activity instances created for this element; Start sets the link by assigning
        /// FM_Elements = this on each new instance.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityInstance_FM_Elements", "FM_ActivityInstance")]
        public EntityCollection<FM_ActivityInstance> FM_ActivityInstance {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_ActivityInstance>("EntityModel.FK_FM_ActivityInstance_FM_Elements", "FM_ActivityInstance");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_ActivityInstance>("EntityModel.FK_FM_ActivityInstance_FM_Elements", "FM_ActivityInstance", value);
                }
            }
        }
    
        /// <summary>
        /// Only the first entry is used in this class: its form supplies the entity and business ID
        /// in Start and GetBizID, and its EndMode is read for Flow elements.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityProperty_FM_Elements", "FM_ActivityProperty")]
        public EntityCollection<FM_ActivityProperty> FM_ActivityProperty {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_ActivityProperty>("EntityModel.FK_FM_ActivityProperty_FM_Elements", "FM_ActivityProperty");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_ActivityProperty>("EntityModel.FK_FM_ActivityProperty_FM_Elements", "FM_ActivityProperty", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_AdapterProp_FM_Elements", "FM_AdapterProp")]
        public EntityCollection<FM_AdapterProp> FM_AdapterProp
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_AdapterProp>("EntityModel.FK_FM_AdapterProp_FM_Elements", "FM_AdapterProp");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_AdapterProp>("EntityModel.FK_FM_AdapterProp_FM_Elements", "FM_AdapterProp", value);
                }
            }
        }
    
        /// <summary>
        /// The owning flow; EnterLines and OuterLines scan its FM_Lines collection.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Elements_FM_Flow", "FM_Flow")]
        public FM_Flow FM_Flow {
            get {
                // Value is null when the reference is neither loaded nor set, and then the line
                // caches cannot be built.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_Elements_FM_Flow", "FM_Flow").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_Elements_FM_Flow", "FM_Flow").Value = value;
            }
        }
        /// <summary>
        /// Gives access to the reference object itself, for example to load FM_Flow explicitly
        /// before using EnterLines or OuterLines.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<FM_Flow> FM_FlowReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_Elements_FM_Flow", "FM_Flow");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_Flow>("EntityModel.FK_FM_Elements_FM_Flow", "FM_Flow", value);
                }
            }
        }
    
        /// <summary>
        /// A second relationship to FM_Flow under its own foreign key; the runtime logic in this
        /// class does not read it.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Elements_FM_Flow1", "FM_Flow")]
        public FM_Flow FM_Flow1 {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_Elements_FM_Flow1", "FM_Flow").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_Elements_FM_Flow1", "FM_Flow").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<FM_Flow> FM_Flow1Reference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_Elements_FM_Flow1", "FM_Flow");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_Flow>("EntityModel.FK_FM_Elements_FM_Flow1", "FM_Flow", value);
                }
            }
        }
    
        /// <summary>
        /// FM_Lines and FM_Lines1 hold the lines related through the two line-to-element foreign
        /// keys; EnterLines and OuterLines do not use them and filter the flow's lines instead.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Lines_FM_Elements", "FM_Lines")]
        public EntityCollection<FM_Lines> FM_Lines {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_Lines>("EntityModel.FK_FM_Lines_FM_Elements", "FM_Lines");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_Lines>("EntityModel.FK_FM_Lines_FM_Elements", "FM_Lines", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Lines_FM_Elements1", "FM_Lines")]
        public EntityCollection<FM_Lines> FM_Lines1 {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_Lines>("EntityModel.FK_FM_Lines_FM_Elements1", "FM_Lines");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_Lines>("EntityModel.FK_FM_Lines_FM_Elements1", "FM_Lines", value);
                }
            }
        }
    
        /// <summary>
        /// Read by NeedFinish, which only uses the first entry for a Wait element.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_WaitActivityProp_FM_Elements", "FM_WaitActivityProp")]
        public EntityCollection<FM_WaitActivityProp> FM_WaitActivityProp {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_WaitActivityProp>("EntityModel.FK_FM_WaitActivityProp_FM_Elements", "FM_WaitActivityProp");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_WaitActivityProp>("EntityModel.FK_FM_WaitActivityProp_FM_Elements", "FM_WaitActivityProp", value);
                }
            }
        }
        #endregion

        /// <summary>
        /// Bound through MetadataTypeAttribute on the entity, this class only carries attributes;
        /// its property types mirror the entity's members.
        /// </summary>
        internal sealed class FM_ElementsMetadata
        {
            // Metadata classes are not meant to be instantiated.
            private FM_ElementsMetadata()
            {
            }
    
            public int ElementType { get; set; }
            public List<FM_Lines> EnterLines { get; set; }
            public int FlowID { get; set; }
    
            /// <summary>
            /// [Include] makes the domain service send this associated collection along with the
            /// element. Members without it, such as FM_ActivityInstance and the line collections,
            /// are not sent with the element.
            /// </summary>
            [Include]
            public EntityCollection<FM_ActivityFormContainerVisible> FM_ActivityFormContainerVisible { get; set; }
    
            [Include]
            public EntityCollection<FM_ActivityFormControlEditable> FM_ActivityFormControlEditable { get; set; }
    
            /// <summary>
            /// No [Include], so activity instances are not serialized together with the element.
            /// </summary>
            public EntityCollection<FM_ActivityInstance> FM_ActivityInstance { get; set; }
    
            [Include]
            public EntityCollection<FM_ActivityProperty> FM_ActivityProperty { get; set; }
    
            [Include]
            public EntityCollection<FM_WaitActivityProp> FM_WaitActivityProp { get; set; }
    
            [Include]
            public EntityCollection<FM_AdapterProp> FM_AdapterProp { get; set; }
    
            public FM_Flow FM_Flow { get; set; }
    
            public FM_Flow FM_Flow1 { get; set; }
    
            public EntityCollection<FM_Lines> FM_Lines { get; set; }
    
            public EntityCollection<FM_Lines> FM_Lines1 { get; set; }
    
            public decimal Height { get; set; }
    
            public int ID { get; set; }
    
            /// <summary>
            /// 基元左上角坐标
            /// </summary>
            public decimal Left { get; set; }
    
            public string Name { get; set; }
    
            /// <summary>
            /// EnterLines and OuterLines appear here only to match entity members by name; they
            /// carry no attributes.
            /// </summary>
            public List<FM_Lines> OuterLines { get; set; }
    
            public int? SubFlowID { get; set; }

            public bool? SubFlowEndNow { get; set; }
    
            /// <summary>
            /// 基元左上角坐标
            /// </summary>
            public decimal Top { get; set; }
    
            public decimal Width { get; set; }
        }
    }
}
