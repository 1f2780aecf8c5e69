namespace EVTARIA.BPMN.Resource
{
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    public partial class MainResource {
        
        /// <summary>
        ///   查找类似 日期 的本地化字符串。
        /// </summary>
        public static string NewDBDlg_xaml_10 {
            get {
                return ResourceManager.GetString("NewDBDlg_xaml_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 时间 的本地化字符串。
        /// </summary>
        public static string NewDBDlg_xaml_11 {
            get {
                return ResourceManager.GetString("NewDBDlg_xaml_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 可用日期 的本地化字符串。
        /// </summary>
        public static string NewDBDlg_xaml_12 {
            get {
                return ResourceManager.GetString("NewDBDlg_xaml_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 在全部及已读中查找 的本地化字符串。
        /// </summary>
        public static string NoticeList_2 {
            get {
                return ResourceManager.GetString("NoticeList_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 在全部及未读中查找 的本地化字符串。
        /// </summary>
        public static string NoticeList_3 {
            get {
                return ResourceManager.GetString("NoticeList_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 在已读消息中查找 的本地化字符串。
        /// </summary>
        public static string NoticeList_4 {
            get {
                return ResourceManager.GetString("NoticeList_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 在未读消息中查找 的本地化字符串。
        /// </summary>
        public static string NoticeList_5 {
            get {
                return ResourceManager.GetString("NoticeList_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 选择消息： 的本地化字符串。
        /// </summary>
        public static string NoticeList_6 {
            get {
                return ResourceManager.GetString("NoticeList_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 全部标记为已读 的本地化字符串。
        /// </summary>
        public static string NoticeList_7 {
            get {
                return ResourceManager.GetString("NoticeList_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 在全部中查找 的本地化字符串。
        /// </summary>
        public static string NoticeList_xaml_1 {
            get {
                return ResourceManager.GetString("NoticeList_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 确定 的本地化字符串。
        /// </summary>
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 部门真的不存在吗？ 的本地化字符串。
        /// </summary>
        public static string Organization_1 {
            get {
                return ResourceManager.GetString("Organization_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请填写部门名称： 的本地化字符串。
        /// </summary>
        public static string Organization_10 {
            get {
                return ResourceManager.GetString("Organization_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 序号 的本地化字符串。
        /// </summary>
        public static string Organization_11 {
            get {
                return ResourceManager.GetString("Organization_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 编号 的本地化字符串。
        /// </summary>
        public static string Organization_12 {
            get {
                return ResourceManager.GetString("Organization_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 部门名称 的本地化字符串。
        /// </summary>
        public static string Organization_13 {
            get {
                return ResourceManager.GetString("Organization_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 上级部门 的本地化字符串。
        /// </summary>
        public static string Organization_14 {
            get {
                return ResourceManager.GetString("Organization_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 状态 的本地化字符串。
        /// </summary>
        public static string Organization_15 {
            get {
                return ResourceManager.GetString("Organization_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 生效的 的本地化字符串。
        /// </summary>
        public static string Organization_16 {
            get {
                return ResourceManager.GetString("Organization_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 作废的 的本地化字符串。
        /// </summary>
        public static string Organization_17 {
            get {
                return ResourceManager.GetString("Organization_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 无效状态 的本地化字符串。
        /// </summary>
        public static string Organization_18 {
            get {
                return ResourceManager.GetString("Organization_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 删除部门 的本地化字符串。
        /// </summary>
        public static string Organization_2 {
            get {
                return ResourceManager.GetString("Organization_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 /成品厂/制一车间 的本地化字符串。
        /// </summary>
        public static string Organization_20 {
            get {
                return ResourceManager.GetString("Organization_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 作废 的本地化字符串。
        /// </summary>
        public static string Organization_22 {
            get {
                return ResourceManager.GetString("Organization_22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 确定删除此部门吗？ 的本地化字符串。
        /// </summary>
        public static string Organization_3 {
            get {
                return ResourceManager.GetString("Organization_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 无名 的本地化字符串。
        /// </summary>
        public static string Organization_4 {
            get {
                return ResourceManager.GetString("Organization_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0}，此名称已经使用过，请重新输入： 的本地化字符串。
        /// </summary>
        public static string Organization_5 {
            get {
                return ResourceManager.GetString("Organization_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 /{0} 的本地化字符串。
        /// </summary>
        public static string Organization_6 {
            get {
                return ResourceManager.GetString("Organization_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 检测到此类型不在列表内（可能已被作废），\r\n请向管理员汇报。 的本地化字符串。
        /// </summary>
        public static string Organization_7 {
            get {
                return ResourceManager.GetString("Organization_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 提交成功。 的本地化字符串。
        /// </summary>
        public static string Organization_8 {
            get {
                return ResourceManager.GetString("Organization_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请填写部门名称： 的本地化字符串。
        /// </summary>
        public static string Organization_9 {
            get {
                return ResourceManager.GetString("Organization_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 部门管理 的本地化字符串。
        /// </summary>
        public static string Organization_xaml_1 {
            get {
                return ResourceManager.GetString("Organization_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 部门信息 的本地化字符串。
        /// </summary>
        public static string Organization_xaml_2 {
            get {
                return ResourceManager.GetString("Organization_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 保存 的本地化字符串。
        /// </summary>
        public static string Organization_xaml_3 {
            get {
                return ResourceManager.GetString("Organization_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 添加部门 的本地化字符串。
        /// </summary>
        public static string OrganizationAdd_1 {
            get {
                return ResourceManager.GetString("OrganizationAdd_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 单位（不作为文件夹使用，不允许中文输入，只能英文或数字替代） 的本地化字符串。
        /// </summary>
        public static string OrganizationAdd_10 {
            get {
                return ResourceManager.GetString("OrganizationAdd_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 查看所有部门名称 的本地化字符串。
        /// </summary>
        public static string OrganizationAdd_2 {
            get {
                return ResourceManager.GetString("OrganizationAdd_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 编号 的本地化字符串。
        /// </summary>
        public static string OrganizationAdd_3 {
            get {
                return ResourceManager.GetString("OrganizationAdd_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 部门名称 的本地化字符串。
        /// </summary>
        public static string OrganizationAdd_4 {
            get {
                return ResourceManager.GetString("OrganizationAdd_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 上级部门 的本地化字符串。
        /// </summary>
        public static string OrganizationAdd_5 {
            get {
                return ResourceManager.GetString("OrganizationAdd_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 状态 的本地化字符串。
        /// </summary>
        public static string OrganizationAdd_6 {
            get {
                return ResourceManager.GetString("OrganizationAdd_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 生效的 的本地化字符串。
        /// </summary>
        public static string OrganizationAdd_7 {
            get {
                return ResourceManager.GetString("OrganizationAdd_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 作废的 的本地化字符串。
        /// </summary>
        public static string OrganizationAdd_8 {
            get {
                return ResourceManager.GetString("OrganizationAdd_8", resourceCulture);
            }
        }
        
        public static string OrganizationAdd_9 {
            get {
                return ResourceManager.GetString("OrganizationAdd_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 组织架构 的本地化字符串。
        /// </summary>
        public static string OrgChart_1 {
            get {
                return ResourceManager.GetString("OrgChart_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 信息 的本地化字符串。
        /// </summary>
        public static string OrgChart_2 {
            get {
                return ResourceManager.GetString("OrgChart_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 部门 的本地化字符串。
        /// </summary>
        public static string OrgChart_3 {
            get {
                return ResourceManager.GetString("OrgChart_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 职位 的本地化字符串。
        /// </summary>
        public static string OrgChart_4 {
            get {
                return ResourceManager.GetString("OrgChart_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 人员 的本地化字符串。
        /// </summary>
        public static string OrgChart_5 {
            get {
                return ResourceManager.GetString("OrgChart_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 最新数据 的本地化字符串。
        /// </summary>
        public static string OrgChart_7 {
            get {
                return ResourceManager.GetString("OrgChart_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 统计 的本地化字符串。
        /// </summary>
        public static string OrgChart_8 {
            get {
                return ResourceManager.GetString("OrgChart_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 组织架构图 的本地化字符串。
        /// </summary>
        public static string OrgChart_xaml_1 {
            get {
                return ResourceManager.GetString("OrgChart_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  人 的本地化字符串。
        /// </summary>
        public static string OrgStatisticsDlg_10 {
            get {
                return ResourceManager.GetString("OrgStatisticsDlg_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 部门 的本地化字符串。
        /// </summary>
        public static string OrgStatisticsDlg_6 {
            get {
                return ResourceManager.GetString("OrgStatisticsDlg_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 职位 的本地化字符串。
        /// </summary>
        public static string OrgStatisticsDlg_7 {
            get {
                return ResourceManager.GetString("OrgStatisticsDlg_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 部门 的本地化字符串。
        /// </summary>
        public static string OrgStatisticsDlg_8 {
            get {
                return ResourceManager.GetString("OrgStatisticsDlg_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 人员 的本地化字符串。
        /// </summary>
        public static string OrgStatisticsDlg_9 {
            get {
                return ResourceManager.GetString("OrgStatisticsDlg_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 统计 的本地化字符串。
        /// </summary>
        public static string OrgStatisticsDlg_xaml_1 {
            get {
                return ResourceManager.GetString("OrgStatisticsDlg_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 统计对象 的本地化字符串。
        /// </summary>
        public static string OrgStatisticsDlg_xaml_2 {
            get {
                return ResourceManager.GetString("OrgStatisticsDlg_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 统计条件 的本地化字符串。
        /// </summary>
        public static string OrgStatisticsDlg_xaml_3 {
            get {
                return ResourceManager.GetString("OrgStatisticsDlg_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 统计结果 的本地化字符串。
        /// </summary>
        public static string OrgStatisticsDlg_xaml_4 {
            get {
                return ResourceManager.GetString("OrgStatisticsDlg_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 确定 的本地化字符串。
        /// </summary>
        public static string OrgStatisticsDlg_xaml_5 {
            get {
                return ResourceManager.GetString("OrgStatisticsDlg_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 问卷调查 的本地化字符串。
        /// </summary>
        public static string OT_Questionnaire_1 {
            get {
                return ResourceManager.GetString("OT_Questionnaire_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请填写工作汇报，不允许空白。 的本地化字符串。
        /// </summary>
        public static string OT_Questionnaire_2 {
            get {
                return ResourceManager.GetString("OT_Questionnaire_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 问卷调查 的本地化字符串。
        /// </summary>
        public static string OT_QuestionnaireItem_1 {
            get {
                return ResourceManager.GetString("OT_QuestionnaireItem_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 统计结果 的本地化字符串。
        /// </summary>
        public static string OT_QuestionnaireItem_2 {
            get {
                return ResourceManager.GetString("OT_QuestionnaireItem_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 每次继续添加多条，代号，条件，每行一个： 的本地化字符串。
        /// </summary>
        public static string OT_QuestionnaireItem_3 {
            get {
                return ResourceManager.GetString("OT_QuestionnaireItem_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 运算符： 的本地化字符串。
        /// </summary>
        public static string OT_QuestionnaireItem_4 {
            get {
                return ResourceManager.GetString("OT_QuestionnaireItem_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 条件值： 的本地化字符串。
        /// </summary>
        public static string OT_QuestionnaireItem_5 {
            get {
                return ResourceManager.GetString("OT_QuestionnaireItem_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 查询 的本地化字符串。
        /// </summary>
        public static string OT_QuestionnaireItem_6 {
            get {
                return ResourceManager.GetString("OT_QuestionnaireItem_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 已作废 的本地化字符串。
        /// </summary>
        public static string OT_QuestionnaireResult_1 {
            get {
                return ResourceManager.GetString("OT_QuestionnaireResult_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 工作汇报 的本地化字符串。
        /// </summary>
        public static string OT_WorkReport_1 {
            get {
                return ResourceManager.GetString("OT_WorkReport_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请填写工作汇报，不允许空白。 的本地化字符串。
        /// </summary>
        public static string OT_WorkReport_2 {
            get {
                return ResourceManager.GetString("OT_WorkReport_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 真的删除此工作汇报吗？ 的本地化字符串。
        /// </summary>
        public static string OT_WorkReport_3 {
            get {
                return ResourceManager.GetString("OT_WorkReport_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Password: 的本地化字符串。
        /// </summary>
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 职位管理 的本地化字符串。
        /// </summary>
        public static string Position_1 {
            get {
                return ResourceManager.GetString("Position_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请填写职位名称： 的本地化字符串。
        /// </summary>
        public static string Position_10 {
            get {
                return ResourceManager.GetString("Position_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 职位类别 的本地化字符串。
        /// </summary>
        public static string Position_11 {
            get {
                return ResourceManager.GetString("Position_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 序号 的本地化字符串。
        /// </summary>
        public static string Position_12 {
            get {
                return ResourceManager.GetString("Position_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 编号 的本地化字符串。
        /// </summary>
        public static string Position_13 {
            get {
                return ResourceManager.GetString("Position_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 职位名称 的本地化字符串。
        /// </summary>
        public static string Position_14 {
            get {
                return ResourceManager.GetString("Position_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 上级职位 的本地化字符串。
        /// </summary>
        public static string Position_15 {
            get {
                return ResourceManager.GetString("Position_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 分类 的本地化字符串。
        /// </summary>
        public static string Position_16 {
            get {
                return ResourceManager.GetString("Position_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 状态 的本地化字符串。
        /// </summary>
        public static string Position_17 {
            get {
                return ResourceManager.GetString("Position_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 生效的 的本地化字符串。
        /// </summary>
        public static string Position_18 {
            get {
                return ResourceManager.GetString("Position_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 作废的 的本地化字符串。
        /// </summary>
        public static string Position_19 {
            get {
                return ResourceManager.GetString("Position_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 删除职位 的本地化字符串。
        /// </summary>
        public static string Position_2 {
            get {
                return ResourceManager.GetString("Position_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 无效状态 的本地化字符串。
        /// </summary>
        public static string Position_23 {
            get {
                return ResourceManager.GetString("Position_23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 确定删除此职位吗？ 的本地化字符串。
        /// </summary>
        public static string Position_3 {
            get {
                return ResourceManager.GetString("Position_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 无名 的本地化字符串。
        /// </summary>
        public static string Position_4 {
            get {
                return ResourceManager.GetString("Position_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0}，此名称已经使用过，请重新输入： 的本地化字符串。
        /// </summary>
        public static string Position_5 {
            get {
                return ResourceManager.GetString("Position_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 /{0} 的本地化字符串。
        /// </summary>
        public static string Position_6 {
            get {
                return ResourceManager.GetString("Position_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 检测到此类型不在列表内（可能已被作废），\r\n请向管理员汇报。 的本地化字符串。
        /// </summary>
        public static string Position_7 {
            get {
                return ResourceManager.GetString("Position_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 提交成功。 的本地化字符串。
        /// </summary>
        public static string Position_8 {
            get {
                return ResourceManager.GetString("Position_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请填写职位名称： 的本地化字符串。
        /// </summary>
        public static string Position_9 {
            get {
                return ResourceManager.GetString("Position_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 职位管理 的本地化字符串。
        /// </summary>
        public static string Position_xaml_1 {
            get {
                return ResourceManager.GetString("Position_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 职位信息 的本地化字符串。
        /// </summary>
        public static string Position_xaml_2 {
            get {
                return ResourceManager.GetString("Position_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 保存 的本地化字符串。
        /// </summary>
        public static string Position_xaml_3 {
            get {
                return ResourceManager.GetString("Position_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 添加职位 的本地化字符串。
        /// </summary>
        public static string PositionAdd_1 {
            get {
                return ResourceManager.GetString("PositionAdd_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 单位（不作为文件夹使用，不允许中文输入，只能英文或数字替代） 的本地化字符串。
        /// </summary>
        public static string PositionAdd_10 {
            get {
                return ResourceManager.GetString("PositionAdd_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 查看所有职位名称 的本地化字符串。
        /// </summary>
        public static string PositionAdd_2 {
            get {
                return ResourceManager.GetString("PositionAdd_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 编号 的本地化字符串。
        /// </summary>
        public static string PositionAdd_3 {
            get {
                return ResourceManager.GetString("PositionAdd_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 职位名称 的本地化字符串。
        /// </summary>
        public static string PositionAdd_4 {
            get {
                return ResourceManager.GetString("PositionAdd_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 状态 的本地化字符串。
        /// </summary>
        public static string PositionAdd_5 {
            get {
                return ResourceManager.GetString("PositionAdd_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 生效的 的本地化字符串。
        /// </summary>
        public static string PositionAdd_6 {
            get {
                return ResourceManager.GetString("PositionAdd_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 作废的 的本地化字符串。
        /// </summary>
        public static string PositionAdd_7 {
            get {
                return ResourceManager.GetString("PositionAdd_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 上级职位 的本地化字符串。
        /// </summary>
        public static string PositionAdd_8 {
            get {
                return ResourceManager.GetString("PositionAdd_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 分类 的本地化字符串。
        /// </summary>
        public static string PositionAdd_9 {
            get {
                return ResourceManager.GetString("PositionAdd_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 未选择 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_1 {
            get {
                return ResourceManager.GetString("ProcessProperty_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 异步状态 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_10 {
            get {
                return ResourceManager.GetString("ProcessProperty_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 不占用 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_11 {
            get {
                return ResourceManager.GetString("ProcessProperty_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 来自 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_12 {
            get {
                return ResourceManager.GetString("ProcessProperty_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 去往 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_13 {
            get {
                return ResourceManager.GetString("ProcessProperty_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 选择 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_14 {
            get {
                return ResourceManager.GetString("ProcessProperty_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 转发 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_15 {
            get {
                return ResourceManager.GetString("ProcessProperty_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 新的启动 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_16 {
            get {
                return ResourceManager.GetString("ProcessProperty_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 流转 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_17 {
            get {
                return ResourceManager.GetString("ProcessProperty_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 归档 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_18 {
            get {
                return ResourceManager.GetString("ProcessProperty_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 此节点不必执行，由编辑执行时选择 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_19 {
            get {
                return ResourceManager.GetString("ProcessProperty_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 节点类型 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_2 {
            get {
                return ResourceManager.GetString("ProcessProperty_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 下一个执行路径 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_20 {
            get {
                return ResourceManager.GetString("ProcessProperty_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 独特节点 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_21 {
            get {
                return ResourceManager.GetString("ProcessProperty_21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 是 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_22 {
            get {
                return ResourceManager.GetString("ProcessProperty_22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 否 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_23 {
            get {
                return ResourceManager.GetString("ProcessProperty_23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 使用条件 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_24 {
            get {
                return ResourceManager.GetString("ProcessProperty_24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 分阶段执行（子流程具有独立的执行路线） 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_25 {
            get {
                return ResourceManager.GetString("ProcessProperty_25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 分组节点 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_26 {
            get {
                return ResourceManager.GetString("ProcessProperty_26", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 后续执行节点 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_27 {
            get {
                return ResourceManager.GetString("ProcessProperty_27", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 审批通过时 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_28 {
            get {
                return ResourceManager.GetString("ProcessProperty_28", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 名称 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_3 {
            get {
                return ResourceManager.GetString("ProcessProperty_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 执行信息 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_4 {
            get {
                return ResourceManager.GetString("ProcessProperty_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 用户组操作 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_5 {
            get {
                return ResourceManager.GetString("ProcessProperty_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 执行多人节点 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_6 {
            get {
                return ResourceManager.GetString("ProcessProperty_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 执行外部过程 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_7 {
            get {
                return ResourceManager.GetString("ProcessProperty_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 执行起始节点 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_8 {
            get {
                return ResourceManager.GetString("ProcessProperty_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 执行终止节点 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_9 {
            get {
                return ResourceManager.GetString("ProcessProperty_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 流程信息 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_xaml_1 {
            get {
                return ResourceManager.GetString("ProcessProperty_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 流转信息 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_xaml_2 {
            get {
                return ResourceManager.GetString("ProcessProperty_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 操作权限管理 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_xaml_3 {
            get {
                return ResourceManager.GetString("ProcessProperty_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 形状属性 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_xaml_4 {
            get {
                return ResourceManager.GetString("ProcessProperty_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 保存 的本地化字符串。
        /// </summary>
        public static string ProcessProperty_xaml_5 {
            get {
                return ResourceManager.GetString("ProcessProperty_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 删除 的本地化字符串。
        /// </summary>
        public static string QuestionnaireDigitalOptions_1 {
            get {
                return ResourceManager.GetString("QuestionnaireDigitalOptions_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 不符合，测评分 的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemControl_10 {
            get {
                return ResourceManager.GetString("QuestionnaireItemControl_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 测评失败，不得分 的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemControl_11 {
            get {
                return ResourceManager.GetString("QuestionnaireItemControl_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 不符合，测评分 的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemControl_12 {
            get {
                return ResourceManager.GetString("QuestionnaireItemControl_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 可请选  的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemControl_13 {
            get {
                return ResourceManager.GetString("QuestionnaireItemControl_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 不符合，得  的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemControl_8 {
            get {
                return ResourceManager.GetString("QuestionnaireItemControl_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 不符合，得  的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemControl_9 {
            get {
                return ResourceManager.GetString("QuestionnaireItemControl_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0} （测评成绩：{1} 非测评成绩：{2} 得分：{3}） 的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemControl_xaml_1 {
            get {
                return ResourceManager.GetString("QuestionnaireItemControl_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0} （测评成绩：{1} 非测评成绩：{2} 得分：{3}） 的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemControl_xaml_2 {
            get {
                return ResourceManager.GetString("QuestionnaireItemControl_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0} （测评成绩：{1} 非测评成绩：{2} 得分：{3}） 的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemControl_xaml_3 {
            get {
                return ResourceManager.GetString("QuestionnaireItemControl_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0} （测评成绩：{1} 非测评成绩：{2} 得分：{3}） 的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemControl_xaml_4 {
            get {
                return ResourceManager.GetString("QuestionnaireItemControl_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0}：{1} （{2} | {3}） 的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemControl_xaml_5 {
            get {
                return ResourceManager.GetString("QuestionnaireItemControl_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0}|{1} 的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemControl_xaml_6 {
            get {
                return ResourceManager.GetString("QuestionnaireItemControl_xaml_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0}：{1} （{2} | {3}） 的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemControl_xaml_7 {
            get {
                return ResourceManager.GetString("QuestionnaireItemControl_xaml_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 已删除 的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemResult_3 {
            get {
                return ResourceManager.GetString("QuestionnaireItemResult_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 已作废 的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemResult_4 {
            get {
                return ResourceManager.GetString("QuestionnaireItemResult_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0}，{2} [/{1}]： 的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemResult_xaml_1 {
            get {
                return ResourceManager.GetString("QuestionnaireItemResult_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0}，{2} [/{1}]： 的本地化字符串。
        /// </summary>
        public static string QuestionnaireItemResult_xaml_2 {
            get {
                return ResourceManager.GetString("QuestionnaireItemResult_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 调查问卷题库 的本地化字符串。
        /// </summary>
        public static string QuestionnaireList_10 {
            get {
                return ResourceManager.GetString("QuestionnaireList_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 添加题目 的本地化字符串。
        /// </summary>
        public static string QuestionnaireList_11 {
            get {
                return ResourceManager.GetString("QuestionnaireList_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 删除题目 的本地化字符串。
        /// </summary>
        public static string QuestionnaireList_12 {
            get {
                return ResourceManager.GetString("QuestionnaireList_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 列表 的本地化字符串。
        /// </summary>
        public static string QuestionnaireList_13 {
            get {
                return ResourceManager.GetString("QuestionnaireList_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 统计 的本地化字符串。
        /// </summary>
        public static string QuestionnaireList_14 {
            get {
                return ResourceManager.GetString("QuestionnaireList_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 题库分类 的本地化字符串。
        /// </summary>
        public static string QuestionnaireList_15 {
            get {
                return ResourceManager.GetString("QuestionnaireList_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 新增问卷调查网页。 的本地化字符串。
        /// </summary>
        public static string QuestionnaireList_xaml_1 {
            get {
                return ResourceManager.GetString("QuestionnaireList_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改问卷调查网页。 的本地化字符串。
        /// </summary>
        public static string QuestionnaireList_xaml_2 {
            get {
                return ResourceManager.GetString("QuestionnaireList_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 增加分类 的本地化字符串。
        /// </summary>
        public static string QuestionnaireList_xaml_3 {
            get {
                return ResourceManager.GetString("QuestionnaireList_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改分类 的本地化字符串。
        /// </summary>
        public static string QuestionnaireList_xaml_4 {
            get {
                return ResourceManager.GetString("QuestionnaireList_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 删除分类 的本地化字符串。
        /// </summary>
        public static string QuestionnaireList_xaml_5 {
            get {
                return ResourceManager.GetString("QuestionnaireList_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 增加问题 的本地化字符串。
        /// </summary>
        public static string QuestionnaireList_xaml_6 {
            get {
                return ResourceManager.GetString("QuestionnaireList_xaml_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改分类 的本地化字符串。
        /// </summary>
        public static string QuestionnaireList_xaml_7 {
            get {
                return ResourceManager.GetString("QuestionnaireList_xaml_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 删除问题 的本地化字符串。
        /// </summary>
        public static string QuestionnaireList_xaml_8 {
            get {
                return ResourceManager.GetString("QuestionnaireList_xaml_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 统计 的本地化字符串。
        /// </summary>
        public static string QuestionnaireList_xaml_9 {
            get {
                return ResourceManager.GetString("QuestionnaireList_xaml_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 此项为测评得分： 的本地化字符串。
        /// </summary>
        public static string QuestionnaireOptionControl_2 {
            get {
                return ResourceManager.GetString("QuestionnaireOptionControl_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 替换选项 的本地化字符串。
        /// </summary>
        public static string QuestionnaireOptionControl_xaml_1 {
            get {
                return ResourceManager.GetString("QuestionnaireOptionControl_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 已删除 的本地化字符串。
        /// </summary>
        public static string QuestionnaireResult_3 {
            get {
                return ResourceManager.GetString("QuestionnaireResult_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 已作废 的本地化字符串。
        /// </summary>
        public static string QuestionnaireResult_4 {
            get {
                return ResourceManager.GetString("QuestionnaireResult_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0}： 的本地化字符串。
        /// </summary>
        public static string QuestionnaireResult_xaml_1 {
            get {
                return ResourceManager.GetString("QuestionnaireResult_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0}： 的本地化字符串。
        /// </summary>
        public static string QuestionnaireResult_xaml_2 {
            get {
                return ResourceManager.GetString("QuestionnaireResult_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 此分类不存在，请告知管理员。 的本地化字符串。
        /// </summary>
        public static string QuestionnaireView_7 {
            get {
                return ResourceManager.GetString("QuestionnaireView_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 新建 的本地化字符串。
        /// </summary>
        public static string QuestionnaireView_xaml_1 {
            get {
                return ResourceManager.GetString("QuestionnaireView_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 编辑 的本地化字符串。
        /// </summary>
        public static string QuestionnaireView_xaml_2 {
            get {
                return ResourceManager.GetString("QuestionnaireView_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 增加题目 的本地化字符串。
        /// </summary>
        public static string QuestionnaireView_xaml_3 {
            get {
                return ResourceManager.GetString("QuestionnaireView_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改题目 的本地化字符串。
        /// </summary>
        public static string QuestionnaireView_xaml_4 {
            get {
                return ResourceManager.GetString("QuestionnaireView_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 删除题目 的本地化字符串。
        /// </summary>
        public static string QuestionnaireView_xaml_5 {
            get {
                return ResourceManager.GetString("QuestionnaireView_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改外链 的本地化字符串。
        /// </summary>
        public static string QuestionnaireView_xaml_6 {
            get {
                return ResourceManager.GetString("QuestionnaireView_xaml_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 新增报表。 的本地化字符串。
        /// </summary>
        public static string ReportGroup_1 {
            get {
                return ResourceManager.GetString("ReportGroup_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改报表，在网页上显示或在右击时显示。 的本地化字符串。
        /// </summary>
        public static string ReportGroup_2 {
            get {
                return ResourceManager.GetString("ReportGroup_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 报表处理 的本地化字符串。
        /// </summary>
        public static string ReportList_1 {
            get {
                return ResourceManager.GetString("ReportList_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 报表列表 的本地化字符串。
        /// </summary>
        public static string ReportList_2 {
            get {
                return ResourceManager.GetString("ReportList_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 报表分类 的本地化字符串。
        /// </summary>
        public static string ReportList_3 {
            get {
                return ResourceManager.GetString("ReportList_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 新增报表 的本地化字符串。
        /// </summary>
        public static string ReportList_4 {
            get {
                return ResourceManager.GetString("ReportList_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改报表 的本地化字符串。
        /// </summary>
        public static string ReportList_5 {
            get {
                return ResourceManager.GetString("ReportList_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 删除报表 的本地化字符串。
        /// </summary>
        public static string ReportList_6 {
            get {
                return ResourceManager.GetString("ReportList_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 增加分类 的本地化字符串。
        /// </summary>
        public static string ReportList_7 {
            get {
                return ResourceManager.GetString("ReportList_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改分类 的本地化字符串。
        /// </summary>
        public static string ReportList_8 {
            get {
                return ResourceManager.GetString("ReportList_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 新增 的本地化字符串。
        /// </summary>
        public static string ReportList_xaml_1 {
            get {
                return ResourceManager.GetString("ReportList_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改 的本地化字符串。
        /// </summary>
        public static string ReportList_xaml_2 {
            get {
                return ResourceManager.GetString("ReportList_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 删除 的本地化字符串。
        /// </summary>
        public static string ReportList_xaml_3 {
            get {
                return ResourceManager.GetString("ReportList_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 新增 的本地化字符串。
        /// </summary>
        public static string ReportList_xaml_4 {
            get {
                return ResourceManager.GetString("ReportList_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改 的本地化字符串。
        /// </summary>
        public static string ReportList_xaml_5 {
            get {
                return ResourceManager.GetString("ReportList_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 删除 的本地化字符串。
        /// </summary>
        public static string ReportList_xaml_6 {
            get {
                return ResourceManager.GetString("ReportList_xaml_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 本分类无法找到，请告知管理员。 的本地化字符串。
        /// </summary>
        public static string ReportParameter_1 {
            get {
                return ResourceManager.GetString("ReportParameter_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 增加报表 的本地化字符串。
        /// </summary>
        public static string ReportParameter_xaml_1 {
            get {
                return ResourceManager.GetString("ReportParameter_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改报表 的本地化字符串。
        /// </summary>
        public static string ReportParameter_xaml_2 {
            get {
                return ResourceManager.GetString("ReportParameter_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 删除报表 的本地化字符串。
        /// </summary>
        public static string ReportParameter_xaml_3 {
            get {
                return ResourceManager.GetString("ReportParameter_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改报表 的本地化字符串。
        /// </summary>
        public static string ReportProperty_1 {
            get {
                return ResourceManager.GetString("ReportProperty_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 报表属性 的本地化字符串。
        /// </summary>
        public static string ReportProperty_xaml_1 {
            get {
                return ResourceManager.GetString("ReportProperty_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 增加报表字段。 的本地化字符串。
        /// </summary>
        public static string RM_Columns_1 {
            get {
                return ResourceManager.GetString("RM_Columns_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改报表字段。 的本地化字符串。
        /// </summary>
        public static string RM_Columns_2 {
            get {
                return ResourceManager.GetString("RM_Columns_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 删除报表字段。 的本地化字符串。
        /// </summary>
        public static string RM_Columns_3 {
            get {
                return ResourceManager.GetString("RM_Columns_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 报表字段 的本地化字符串。
        /// </summary>
        public static string RM_Columns_4 {
            get {
                return ResourceManager.GetString("RM_Columns_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 报表字段 的本地化字符串。
        /// </summary>
        public static string RM_Columns_5 {
            get {
                return ResourceManager.GetString("RM_Columns_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 分类 的本地化字符串。
        /// </summary>
        public static string RM_Columns_6 {
            get {
                return ResourceManager.GetString("RM_Columns_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 未知类型。 的本地化字符串。
        /// </summary>
        public static string RM_FilterItem_1 {
            get {
                return ResourceManager.GetString("RM_FilterItem_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 在用户组中 的本地化字符串。
        /// </summary>
        public static string RM_FilterItem_10 {
            get {
                return ResourceManager.GetString("RM_FilterItem_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 未知条件。 的本地化字符串。
        /// </summary>
        public static string RM_FilterItem_11 {
            get {
                return ResourceManager.GetString("RM_FilterItem_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 等于 的本地化字符串。
        /// </summary>
        public static string RM_FilterItem_2 {
            get {
                return ResourceManager.GetString("RM_FilterItem_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 不等于 的本地化字符串。
        /// </summary>
        public static string RM_FilterItem_3 {
            get {
                return ResourceManager.GetString("RM_FilterItem_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 大于 的本地化字符串。
        /// </summary>
        public static string RM_FilterItem_4 {
            get {
                return ResourceManager.GetString("RM_FilterItem_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 大于等于 的本地化字符串。
        /// </summary>
        public static string RM_FilterItem_5 {
            get {
                return ResourceManager.GetString("RM_FilterItem_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 小于 的本地化字符串。
        /// </summary>
        public static string RM_FilterItem_6 {
            get {
                return ResourceManager.GetString("RM_FilterItem_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 小于等于 的本地化字符串。
        /// </summary>
        public static string RM_FilterItem_7 {
            get {
                return ResourceManager.GetString("RM_FilterItem_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 包含 的本地化字符串。
        /// </summary>
        public static string RM_FilterItem_8 {
            get {
                return ResourceManager.GetString("RM_FilterItem_8", resourceCulture);
            }
        }
    }
}
