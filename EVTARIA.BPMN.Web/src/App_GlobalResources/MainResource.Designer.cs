namespace EVTARIA.BPMN.Web.AppGlobalResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class MainResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal MainResource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EVTARIA.BPMN.Web.AppGlobalResources.MainResource", typeof(MainResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 未设置附件的存储目录。.
        /// </summary>
        public static string AttachmentMan_1 {
            get {
                return ResourceManager.GetString("AttachmentMan_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 附件存储目录.
        /// </summary>
        public static string AttachmentMan_2 {
            get {
                return ResourceManager.GetString("AttachmentMan_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 不存在或没有写入权限。.
        /// </summary>
        public static string AttachmentMan_3 {
            get {
                return ResourceManager.GetString("AttachmentMan_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 导入完成：成功{0}条，失败{1}条。.
        /// </summary>
        public static string BaseDataMan_1 {
            get {
                return ResourceManager.GetString("BaseDataMan_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 选择员工.
        /// </summary>
        public static string BaseDataSelector_aspx_1 {
            get {
                return ResourceManager.GetString("BaseDataSelector_aspx_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 选择职位.
        /// </summary>
        public static string BaseDataSelector_aspx_2 {
            get {
                return ResourceManager.GetString("BaseDataSelector_aspx_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 选择部门.
        /// </summary>
        public static string BaseDataSelector_aspx_3 {
            get {
                return ResourceManager.GetString("BaseDataSelector_aspx_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 提交.
        /// </summary>
        public static string BillForm_1 {
            get {
                return ResourceManager.GetString("BillForm_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 保存并新建.
        /// </summary>
        public static string BillForm_17 {
            get {
                return ResourceManager.GetString("BillForm_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 保存.
        /// </summary>
        public static string BillForm_2 {
            get {
                return ResourceManager.GetString("BillForm_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 查看流程.
        /// </summary>
        public static string BillForm_6 {
            get {
                return ResourceManager.GetString("BillForm_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 打印.
        /// </summary>
        public static string BillForm_8 {
            get {
                return ResourceManager.GetString("BillForm_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 收回.
        /// </summary>
        public static string BillForm_aspx_1 {
            get {
                return ResourceManager.GetString("BillForm_aspx_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 恢复.
        /// </summary>
        public static string BillForm_aspx_2 {
            get {
                return ResourceManager.GetString("BillForm_aspx_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 任务数据不完整，无法打开表单。.
        /// </summary>
        public static string BillForm_aspx_3 {
            get {
                return ResourceManager.GetString("BillForm_aspx_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 沟通记录.
        /// </summary>
        public static string BillForm_aspx_4 {
            get {
                return ResourceManager.GetString("BillForm_aspx_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 保存.
        /// </summary>
        public static string bill_9 {
            get {
                return ResourceManager.GetString("bill_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 无附件.
        /// </summary>
        public static string CommonHelper_1 {
            get {
                return ResourceManager.GetString("CommonHelper_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 所有人.
        /// </summary>
        public static string DM_FolderPermission_1 {
            get {
                return ResourceManager.GetString("DM_FolderPermission_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}&lt;br/&gt;&lt;br/&gt;详情请登录&lt;a href=".
        /// </summary>
        public static string EmailUtil_1 {
            get {
                return ResourceManager.GetString("EmailUtil_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 流程状态.
        /// </summary>
        public static string ExportToExcel_ashx_1 {
            get {
                return ResourceManager.GetString("ExportToExcel_ashx_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 会签：{1}（{0}发起）.
        /// </summary>
        public static string FM_ActivityInstance_1 {
            get {
                return ResourceManager.GetString("FM_ActivityInstance_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 结束.
        /// </summary>
        public static string FM_ActivityInstance_10 {
            get {
                return ResourceManager.GetString("FM_ActivityInstance_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;br/&gt;（会签：{0}）.
        /// </summary>
        public static string FM_ActivityInstance_2 {
            get {
                return ResourceManager.GetString("FM_ActivityInstance_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to （代{0}处理）.
        /// </summary>
        public static string FM_ActivityInstance_3 {
            get {
                return ResourceManager.GetString("FM_ActivityInstance_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}：跳转到"{1}".
        /// </summary>
        public static string FM_ActivityInstance_4 {
            get {
                return ResourceManager.GetString("FM_ActivityInstance_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 流程已结束、被驳回或被退回，不能收回。.
        /// </summary>
        public static string FM_ActivityInstance_6 {
            get {
                return ResourceManager.GetString("FM_ActivityInstance_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 后续任务已经处理，不能收回。.
        /// </summary>
        public static string FM_ActivityInstance_7 {
            get {
                return ResourceManager.GetString("FM_ActivityInstance_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}：退回到.
        /// </summary>
        public static string FM_ActivityInstance_8 {
            get {
                return ResourceManager.GetString("FM_ActivityInstance_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 发起人.
        /// </summary>
        public static string FM_ActivityInstance_9 {
            get {
                return ResourceManager.GetString("FM_ActivityInstance_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 流程没有开始节点，不能启动。.
        /// </summary>
        public static string FM_Flow_1 {
            get {
                return ResourceManager.GetString("FM_Flow_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 实体.
        /// </summary>
        public static string FormDesigner_15 {
            get {
                return ResourceManager.GetString("FormDesigner_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &gt;选项{1}&lt;/label&gt;&lt;/td&gt;.
        /// </summary>
        public static string FormUtil_1 {
            get {
                return ResourceManager.GetString("FormUtil_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ,case flow.State when 0 then N'未启动' when 1 then N'进行中' when 3 then N'已终止' when 4 then N'已完成' when 5 then N'已暂停' when 6 then N'已驳回' when 7 then N'等待中' when 8 then N'已退回' else N'未提交' end as WFStatus.
        /// </summary>
        public static string ListMan_1 {
            get {
                return ResourceManager.GetString("ListMan_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 是.
        /// </summary>
        public static string ListMan_2 {
            get {
                return ResourceManager.GetString("ListMan_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 否.
        /// </summary>
        public static string ListMan_3 {
            get {
                return ResourceManager.GetString("ListMan_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (二进制数据).
        /// </summary>
        public static string ListMan_4 {
            get {
                return ResourceManager.GetString("ListMan_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 发布.
        /// </summary>
        public static string NoticeEdit_13 {
            get {
                return ResourceManager.GetString("NoticeEdit_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 普通.
        /// </summary>
        public static string NoticeEdit_aspx_1 {
            get {
                return ResourceManager.GetString("NoticeEdit_aspx_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 重要.
        /// </summary>
        public static string NoticeEdit_aspx_2 {
            get {
                return ResourceManager.GetString("NoticeEdit_aspx_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 紧急.
        /// </summary>
        public static string NoticeEdit_aspx_3 {
            get {
                return ResourceManager.GetString("NoticeEdit_aspx_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 18岁以下.
        /// </summary>
        public static string OrgStatictisMan_1 {
            get {
                return ResourceManager.GetString("OrgStatictisMan_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 18-28岁.
        /// </summary>
        public static string OrgStatictisMan_2 {
            get {
                return ResourceManager.GetString("OrgStatictisMan_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 29-38岁.
        /// </summary>
        public static string OrgStatictisMan_3 {
            get {
                return ResourceManager.GetString("OrgStatictisMan_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 39-48岁.
        /// </summary>
        public static string OrgStatictisMan_4 {
            get {
                return ResourceManager.GetString("OrgStatictisMan_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 49-60岁.
        /// </summary>
        public static string OrgStatictisMan_5 {
            get {
                return ResourceManager.GetString("OrgStatictisMan_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 61岁以上.
        /// </summary>
        public static string OrgStatictisMan_6 {
            get {
                return ResourceManager.GetString("OrgStatictisMan_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 未知.
        /// </summary>
        public static string OrgStatictisMan_7 {
            get {
                return ResourceManager.GetString("OrgStatictisMan_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}邀请您参加问卷调查：{1}.
        /// </summary>
        public static string QuestionnaireMan_1 {
            get {
                return ResourceManager.GetString("QuestionnaireMan_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 请登录系统填写问卷。.
        /// </summary>
        public static string QuestionnaireMan_2 {
            get {
                return ResourceManager.GetString("QuestionnaireMan_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 查看报表.
        /// </summary>
        public static string ReportDesigner_aspx_1 {
            get {
                return ResourceManager.GetString("ReportDesigner_aspx_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 查看.
        /// </summary>
        public static string ReportDesigner_aspx_2 {
            get {
                return ResourceManager.GetString("ReportDesigner_aspx_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 实体分组.
        /// </summary>
        public static string UserLogMan_1 {
            get {
                return ResourceManager.GetString("UserLogMan_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 新增.
        /// </summary>
        public static string UserLogMan_2 {
            get {
                return ResourceManager.GetString("UserLogMan_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 修改.
        /// </summary>
        public static string UserLogMan_3 {
            get {
                return ResourceManager.GetString("UserLogMan_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 删除.
        /// </summary>
        public static string UserLogMan_4 {
            get {
                return ResourceManager.GetString("UserLogMan_4", resourceCulture);
            }
        }
    }
}
