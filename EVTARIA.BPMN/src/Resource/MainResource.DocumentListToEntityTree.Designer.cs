namespace EVTARIA.BPMN.Resource {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    public partial class MainResource {
        
        /// <summary>
        ///   查找 请输入标题： 的本地化字符串。
        /// </summary>
        public static string DocumentList_13 {
            get {
                return ResourceManager.GetString("DocumentList_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 文档类别 的本地化字符串。
        /// </summary>
        public static string DocumentList_2 {
            get {
                return ResourceManager.GetString("DocumentList_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 类型 的本地化字符串。
        /// </summary>
        public static string DocumentList_3 {
            get {
                return ResourceManager.GetString("DocumentList_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 标题 的本地化字符串。
        /// </summary>
        public static string DocumentList_4 {
            get {
                return ResourceManager.GetString("DocumentList_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 优先级 的本地化字符串。
        /// </summary>
        public static string DocumentList_5 {
            get {
                return ResourceManager.GetString("DocumentList_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 创建时间 的本地化字符串。
        /// </summary>
        public static string DocumentList_6 {
            get {
                return ResourceManager.GetString("DocumentList_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 创建人 的本地化字符串。
        /// </summary>
        public static string DocumentList_7 {
            get {
                return ResourceManager.GetString("DocumentList_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 文档列表 的本地化字符串。
        /// </summary>
        public static string DocumentList_8 {
            get {
                return ResourceManager.GetString("DocumentList_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在加载文档，请稍候... 的本地化字符串。
        /// </summary>
        public static string DocumentList_9 {
            get {
                return ResourceManager.GetString("DocumentList_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 全部 类似的本地化字符串。
        /// </summary>
        public static string DocumentList_xaml_1 {
            get {
                return ResourceManager.GetString("DocumentList_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 文档 类似的本地化字符串。
        /// </summary>
        public static string DocumentList_xaml_2 {
            get {
                return ResourceManager.GetString("DocumentList_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 表单 类似的本地化字符串。
        /// </summary>
        public static string DocumentList_xaml_3 {
            get {
                return ResourceManager.GetString("DocumentList_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 时间表 类似的本地化字符串。
        /// </summary>
        public static string DocumentList_xaml_4 {
            get {
                return ResourceManager.GetString("DocumentList_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 个人/请假条 类似的本地化字符串。
        /// </summary>
        public static string DocumentList_xaml_5 {
            get {
                return ResourceManager.GetString("DocumentList_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 创建文档 类似的本地化字符串。
        /// </summary>
        public static string DocumentList_xaml_6 {
            get {
                return ResourceManager.GetString("DocumentList_xaml_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 查找 类似的本地化字符串。
        /// </summary>
        public static string DocumentList_xaml_7 {
            get {
                return ResourceManager.GetString("DocumentList_xaml_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 值已被引用，请重新输入{0}。 的本地化字符串。
        /// </summary>
        public static string EditListDlg_10 {
            get {
                return ResourceManager.GetString("EditListDlg_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 还没有输入值。请在输入框中输入值 {0} 。 的本地化字符串。
        /// </summary>
        public static string EditListDlg_11 {
            get {
                return ResourceManager.GetString("EditListDlg_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 还没有输入引用值。请在输入框中输入值 {0} 的引用值。 的本地化字符串。
        /// </summary>
        public static string EditListDlg_12 {
            get {
                return ResourceManager.GetString("EditListDlg_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数据已经改变，还没有保存,您确认一定要删除数据吗？ 的本地化字符串。
        /// </summary>
        public static string EditListDlg_13 {
            get {
                return ResourceManager.GetString("EditListDlg_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 删除成功 的本地化字符串。
        /// </summary>
        public static string EditListDlg_7 {
            get {
                return ResourceManager.GetString("EditListDlg_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 保存成功 的本地化字符串。
        /// </summary>
        public static string EditListDlg_8 {
            get {
                return ResourceManager.GetString("EditListDlg_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在保存... 的本地化字符串。
        /// </summary>
        public static string EditListDlg_9 {
            get {
                return ResourceManager.GetString("EditListDlg_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 保存 类似的本地化字符串。
        /// </summary>
        public static string EditListDlg_xaml_1 {
            get {
                return ResourceManager.GetString("EditListDlg_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 2015年10月10日学生选课 类似的本地化字符串。
        /// </summary>
        public static string EditListDlg_xaml_2 {
            get {
                return ResourceManager.GetString("EditListDlg_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 理论物理课 类似的本地化字符串。
        /// </summary>
        public static string EditListDlg_xaml_3 {
            get {
                return ResourceManager.GetString("EditListDlg_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 示例姓名 类似的本地化字符串。
        /// </summary>
        public static string EditListDlg_xaml_4 {
            get {
                return ResourceManager.GetString("EditListDlg_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 2015年08月25日 类似的本地化字符串。
        /// </summary>
        public static string EditListDlg_xaml_5 {
            get {
                return ResourceManager.GetString("EditListDlg_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 刷新 类似的本地化字符串。
        /// </summary>
        public static string EditListDlg_xaml_6 {
            get {
                return ResourceManager.GetString("EditListDlg_xaml_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 采集名称 的本地化字符串。
        /// </summary>
        public static string EditQuestionnaireDlg_1 {
            get {
                return ResourceManager.GetString("EditQuestionnaireDlg_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 采集说明 的本地化字符串。
        /// </summary>
        public static string EditQuestionnaireDlg_2 {
            get {
                return ResourceManager.GetString("EditQuestionnaireDlg_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 采集表列 的本地化字符串。
        /// </summary>
        public static string EditQuestionnaireDlg_3 {
            get {
                return ResourceManager.GetString("EditQuestionnaireDlg_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 有系统保留字 ， 请重新输入： 的本地化字符串。
        /// </summary>
        public static string EditQuestionnaireDlg_4 {
            get {
                return ResourceManager.GetString("EditQuestionnaireDlg_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请修改姓名： 的本地化字符串。
        /// </summary>
        public static string EditWeekReport_2 {
            get {
                return ResourceManager.GetString("EditWeekReport_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请修改单位名称： 的本地化字符串。
        /// </summary>
        public static string EditWeekReport_3 {
            get {
                return ResourceManager.GetString("EditWeekReport_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 不允许修改姓名和单位名称保存请重新输入 的本地化字符串。
        /// </summary>
        public static string EditWeekReport_4 {
            get {
                return ResourceManager.GetString("EditWeekReport_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 修改 的本地化字符串。
        /// </summary>
        public static string EditWeekReport_5 {
            get {
                return ResourceManager.GetString("EditWeekReport_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 有系统保留字，请重新输入。 类似的本地化字符串。
        /// </summary>
        public static string EditWeekReport_xaml_1 {
            get {
                return ResourceManager.GetString("EditWeekReport_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 修改 的本地化字符串。
        /// </summary>
        public static string Employee_1 {
            get {
                return ResourceManager.GetString("Employee_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 删除 的本地化字符串。
        /// </summary>
        public static string Employee_10 {
            get {
                return ResourceManager.GetString("Employee_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 取消 的本地化字符串。
        /// </summary>
        public static string Employee_11 {
            get {
                return ResourceManager.GetString("Employee_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 显示离职人员 的本地化字符串。
        /// </summary>
        public static string Employee_12 {
            get {
                return ResourceManager.GetString("Employee_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 查找 的本地化字符串。
        /// </summary>
        public static string Employee_13 {
            get {
                return ResourceManager.GetString("Employee_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 取消 的本地化字符串。
        /// </summary>
        public static string Employee_14 {
            get {
                return ResourceManager.GetString("Employee_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请选择要修改的人员。 的本地化字符串。
        /// </summary>
        public static string Employee_15 {
            get {
                return ResourceManager.GetString("Employee_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请选择要指派岗位的人员。 的本地化字符串。
        /// </summary>
        public static string Employee_16 {
            get {
                return ResourceManager.GetString("Employee_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请选择要已经指派岗位的人员。 的本地化字符串。
        /// </summary>
        public static string Employee_17 {
            get {
                return ResourceManager.GetString("Employee_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 指派岗位 的本地化字符串。
        /// </summary>
        public static string Employee_18 {
            get {
                return ResourceManager.GetString("Employee_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 导出员工数据 的本地化字符串。
        /// </summary>
        public static string Employee_19 {
            get {
                return ResourceManager.GetString("Employee_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 导出失败： 的本地化字符串。
        /// </summary>
        public static string Employee_2 {
            get {
                return ResourceManager.GetString("Employee_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 显示最近离职的人员。 的本地化字符串。
        /// </summary>
        public static string Employee_20 {
            get {
                return ResourceManager.GetString("Employee_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在离线导出，请稍候... 的本地化字符串。
        /// </summary>
        public static string Employee_21 {
            get {
                return ResourceManager.GetString("Employee_21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在导出报表.... 的本地化字符串。
        /// </summary>
        public static string Employee_22 {
            get {
                return ResourceManager.GetString("Employee_22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 导出员工数据 的本地化字符串。
        /// </summary>
        public static string Employee_23 {
            get {
                return ResourceManager.GetString("Employee_23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 导出成功。 的本地化字符串。
        /// </summary>
        public static string Employee_24 {
            get {
                return ResourceManager.GetString("Employee_24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请选择要导出的人员。 的本地化字符串。
        /// </summary>
        public static string Employee_25 {
            get {
                return ResourceManager.GetString("Employee_25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 删除成功。 的本地化字符串。
        /// </summary>
        public static string Employee_26 {
            get {
                return ResourceManager.GetString("Employee_26", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 删除失败： 的本地化字符串。
        /// </summary>
        public static string Employee_27 {
            get {
                return ResourceManager.GetString("Employee_27", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 保存成功。 的本地化字符串。
        /// </summary>
        public static string Employee_28 {
            get {
                return ResourceManager.GetString("Employee_28", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 保存失败： 的本地化字符串。
        /// </summary>
        public static string Employee_29 {
            get {
                return ResourceManager.GetString("Employee_29", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 删除 的本地化字符串。
        /// </summary>
        public static string Employee_3 {
            get {
                return ResourceManager.GetString("Employee_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请选择要删除的人员。 的本地化字符串。
        /// </summary>
        public static string Employee_30 {
            get {
                return ResourceManager.GetString("Employee_30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在删除... 的本地化字符串。
        /// </summary>
        public static string Employee_31 {
            get {
                return ResourceManager.GetString("Employee_31", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在删除人员... 的本地化字符串。
        /// </summary>
        public static string Employee_32 {
            get {
                return ResourceManager.GetString("Employee_32", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在保存人员... 的本地化字符串。
        /// </summary>
        public static string Employee_33 {
            get {
                return ResourceManager.GetString("Employee_33", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请选择要指派岗位的人员。 的本地化字符串。
        /// </summary>
        public static string Employee_34 {
            get {
                return ResourceManager.GetString("Employee_34", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请选择要修改的员工。 的本地化字符串。
        /// </summary>
        public static string Employee_35 {
            get {
                return ResourceManager.GetString("Employee_35", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请选择要指派岗位的人员。 的本地化字符串。
        /// </summary>
        public static string Employee_36 {
            get {
                return ResourceManager.GetString("Employee_36", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请选择要取消指派的人员的岗位。 的本地化字符串。
        /// </summary>
        public static string Employee_37 {
            get {
                return ResourceManager.GetString("Employee_37", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在指派岗位... 的本地化字符串。
        /// </summary>
        public static string Employee_38 {
            get {
                return ResourceManager.GetString("Employee_38", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在保存人事岗位信息... 的本地化字符串。
        /// </summary>
        public static string Employee_39 {
            get {
                return ResourceManager.GetString("Employee_39", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 指派岗位成功。 的本地化字符串。
        /// </summary>
        public static string Employee_4 {
            get {
                return ResourceManager.GetString("Employee_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 课程管理相关信息... 的本地化字符串。
        /// </summary>
        public static string Employee_40 {
            get {
                return ResourceManager.GetString("Employee_40", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 选择课程名称相关信息... 的本地化字符串。
        /// </summary>
        public static string Employee_41 {
            get {
                return ResourceManager.GetString("Employee_41", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 保存成功，现在可以选择学生了。 的本地化字符串。
        /// </summary>
        public static string Employee_42 {
            get {
                return ResourceManager.GetString("Employee_42", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 保存失败： 的本地化字符串。
        /// </summary>
        public static string Employee_43 {
            get {
                return ResourceManager.GetString("Employee_43", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 您的部门 的本地化字符串。
        /// </summary>
        public static string Employee_44 {
            get {
                return ResourceManager.GetString("Employee_44", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 你选的部门 的本地化字符串。
        /// </summary>
        public static string Employee_45 {
            get {
                return ResourceManager.GetString("Employee_45", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 当前选择 的本地化字符串。
        /// </summary>
        public static string Employee_48 {
            get {
                return ResourceManager.GetString("Employee_48", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 导出失败： 的本地化字符串。
        /// </summary>
        public static string Employee_49 {
            get {
                return ResourceManager.GetString("Employee_49", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 最近离职的人员 的本地化字符串。
        /// </summary>
        public static string Employee_5 {
            get {
                return ResourceManager.GetString("Employee_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 导出 的本地化字符串。
        /// </summary>
        public static string Employee_52 {
            get {
                return ResourceManager.GetString("Employee_52", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 导出成功。 的本地化字符串。
        /// </summary>
        public static string Employee_53 {
            get {
                return ResourceManager.GetString("Employee_53", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 所有人员 的本地化字符串。
        /// </summary>
        public static string Employee_6 {
            get {
                return ResourceManager.GetString("Employee_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 添加 的本地化字符串。
        /// </summary>
        public static string Employee_7 {
            get {
                return ResourceManager.GetString("Employee_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 查看 的本地化字符串。
        /// </summary>
        public static string Employee_8 {
            get {
                return ResourceManager.GetString("Employee_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 取消指派 的本地化字符串。
        /// </summary>
        public static string Employee_9 {
            get {
                return ResourceManager.GetString("Employee_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 非常紧要 的本地化字符串。
        /// </summary>
        public static string Employee_xaml_1 {
            get {
                return ResourceManager.GetString("Employee_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 紧要 的本地化字符串。
        /// </summary>
        public static string Employee_xaml_2 {
            get {
                return ResourceManager.GetString("Employee_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正常 的本地化字符串。
        /// </summary>
        public static string Employee_xaml_3 {
            get {
                return ResourceManager.GetString("Employee_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 不紧要 的本地化字符串。
        /// </summary>
        public static string Employee_xaml_4 {
            get {
                return ResourceManager.GetString("Employee_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 保存 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_1 {
            get {
                return ResourceManager.GetString("EmployeeAdd_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 姓名重复到数据库中查找训练员... 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_10 {
            get {
                return ResourceManager.GetString("EmployeeAdd_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 姓名重复到数据库中查找... 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_11 {
            get {
                return ResourceManager.GetString("EmployeeAdd_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 已经存该姓名的人员了，请选择其他人员。 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_12 {
            get {
                return ResourceManager.GetString("EmployeeAdd_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请选择人员类别。 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_13 {
            get {
                return ResourceManager.GetString("EmployeeAdd_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请选择人员类别! 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_14 {
            get {
                return ResourceManager.GetString("EmployeeAdd_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请选择课程名称 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_15 {
            get {
                return ResourceManager.GetString("EmployeeAdd_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 非常紧要 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_16 {
            get {
                return ResourceManager.GetString("EmployeeAdd_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 保存失败： 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_17 {
            get {
                return ResourceManager.GetString("EmployeeAdd_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 取消 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_18 {
            get {
                return ResourceManager.GetString("EmployeeAdd_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 紧要 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_19 {
            get {
                return ResourceManager.GetString("EmployeeAdd_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 人员管理、添加与修改 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_2 {
            get {
                return ResourceManager.GetString("EmployeeAdd_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 删除 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_20 {
            get {
                return ResourceManager.GetString("EmployeeAdd_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 删除成功。 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_21 {
            get {
                return ResourceManager.GetString("EmployeeAdd_21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 删除失败： 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_22 {
            get {
                return ResourceManager.GetString("EmployeeAdd_22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在删除选课学生信息... 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_23 {
            get {
                return ResourceManager.GetString("EmployeeAdd_23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在查找... 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_24 {
            get {
                return ResourceManager.GetString("EmployeeAdd_24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 姓名重复到数据库中查找训练员... 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_25 {
            get {
                return ResourceManager.GetString("EmployeeAdd_25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 取消 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_28 {
            get {
                return ResourceManager.GetString("EmployeeAdd_28", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 保存 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_3 {
            get {
                return ResourceManager.GetString("EmployeeAdd_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在飞鸽传书... 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_30 {
            get {
                return ResourceManager.GetString("EmployeeAdd_30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 添加 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_4 {
            get {
                return ResourceManager.GetString("EmployeeAdd_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 人员管理名称为 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_5 {
            get {
                return ResourceManager.GetString("EmployeeAdd_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 紧要 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_6 {
            get {
                return ResourceManager.GetString("EmployeeAdd_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 非常紧要 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_7 {
            get {
                return ResourceManager.GetString("EmployeeAdd_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在保存飞鸽传书信息... 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_8 {
            get {
                return ResourceManager.GetString("EmployeeAdd_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 查找 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_9 {
            get {
                return ResourceManager.GetString("EmployeeAdd_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 非常紧要 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_xaml_1 {
            get {
                return ResourceManager.GetString("EmployeeAdd_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 紧要 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_xaml_2 {
            get {
                return ResourceManager.GetString("EmployeeAdd_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正常 的本地化字符串。
        /// </summary>
        public static string EmployeeAdd_xaml_3 {
            get {
                return ResourceManager.GetString("EmployeeAdd_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请选择您要导出的岗位 的本地化字符串。
        /// </summary>
        public static string EmployeePositions_1 {
            get {
                return ResourceManager.GetString("EmployeePositions_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 按住Ctrl键可多选 的本地化字符串。
        /// </summary>
        public static string EmployeePositions_2 {
            get {
                return ResourceManager.GetString("EmployeePositions_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 导出学员信息 类似的本地化字符串。
        /// </summary>
        public static string EmployeePositions_xaml_1 {
            get {
                return ResourceManager.GetString("EmployeePositions_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请在全部学员列表中选择。 的本地化字符串。
        /// </summary>
        public static string EmployeeSelector_1 {
            get {
                return ResourceManager.GetString("EmployeeSelector_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请选择学员。 的本地化字符串。
        /// </summary>
        public static string EmployeeSelector_2 {
            get {
                return ResourceManager.GetString("EmployeeSelector_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 请在全部人员列表中选择。 的本地化字符串。
        /// </summary>
        public static string EmpSelectDlg_1 {
            get {
                return ResourceManager.GetString("EmpSelectDlg_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 长文本 的本地化字符串。
        /// </summary>
        public static string EntityDataType_1 {
            get {
                return ResourceManager.GetString("EntityDataType_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在刷新数据... 的本地化字符串。
        /// </summary>
        public static string EntityDataType_10 {
            get {
                return ResourceManager.GetString("EntityDataType_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 货币类型 的本地化字符串。
        /// </summary>
        public static string EntityDataType_2 {
            get {
                return ResourceManager.GetString("EntityDataType_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 日期型 的本地化字符串。
        /// </summary>
        public static string EntityDataType_3 {
            get {
                return ResourceManager.GetString("EntityDataType_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 日期时间型 的本地化字符串。
        /// </summary>
        public static string EntityDataType_4 {
            get {
                return ResourceManager.GetString("EntityDataType_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数值型 的本地化字符串。
        /// </summary>
        public static string EntityDataType_5 {
            get {
                return ResourceManager.GetString("EntityDataType_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 引用型 的本地化字符串。
        /// </summary>
        public static string EntityDataType_6 {
            get {
                return ResourceManager.GetString("EntityDataType_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 文本类型 的本地化字符串。
        /// </summary>
        public static string EntityDataType_7 {
            get {
                return ResourceManager.GetString("EntityDataType_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 短文本 的本地化字符串。
        /// </summary>
        public static string EntityDataType_8 {
            get {
                return ResourceManager.GetString("EntityDataType_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 富文本 的本地化字符串。
        /// </summary>
        public static string EntityDataType_9 {
            get {
                return ResourceManager.GetString("EntityDataType_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 全部数据项类: 的本地化字符串。
        /// </summary>
        public static string EntityDefine_1 {
            get {
                return ResourceManager.GetString("EntityDefine_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 信息初始空值没设置 的本地化字符串。
        /// </summary>
        public static string EntityDefine_10 {
            get {
                return ResourceManager.GetString("EntityDefine_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数据有错误，不能保存。 的本地化字符串。
        /// </summary>
        public static string EntityDefine_11 {
            get {
                return ResourceManager.GetString("EntityDefine_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数据项类： 的本地化字符串。
        /// </summary>
        public static string EntityDefine_12 {
            get {
                return ResourceManager.GetString("EntityDefine_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数据有错误，不能保存。 的本地化字符串。
        /// </summary>
        public static string EntityDefine_13 {
            get {
                return ResourceManager.GetString("EntityDefine_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 保存成功。 的本地化字符串。
        /// </summary>
        public static string EntityDefine_14 {
            get {
                return ResourceManager.GetString("EntityDefine_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 保存失败： 的本地化字符串。
        /// </summary>
        public static string EntityDefine_15 {
            get {
                return ResourceManager.GetString("EntityDefine_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 保存 的本地化字符串。
        /// </summary>
        public static string EntityDefine_16 {
            get {
                return ResourceManager.GetString("EntityDefine_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在保存... 的本地化字符串。
        /// </summary>
        public static string EntityDefine_17 {
            get {
                return ResourceManager.GetString("EntityDefine_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 添加 的本地化字符串。
        /// </summary>
        public static string EntityDefine_18 {
            get {
                return ResourceManager.GetString("EntityDefine_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 定义 的本地化字符串。
        /// </summary>
        public static string EntityDefine_19 {
            get {
                return ResourceManager.GetString("EntityDefine_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 确定删除数据吗？ 的本地化字符串。
        /// </summary>
        public static string EntityDefine_2 {
            get {
                return ResourceManager.GetString("EntityDefine_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 删除该类型数据吗？ 的本地化字符串。
        /// </summary>
        public static string EntityDefine_3 {
            get {
                return ResourceManager.GetString("EntityDefine_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 删除成功 的本地化字符串。
        /// </summary>
        public static string EntityDefine_4 {
            get {
                return ResourceManager.GetString("EntityDefine_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 删除失败: 的本地化字符串。
        /// </summary>
        public static string EntityDefine_44 {
            get {
                return ResourceManager.GetString("EntityDefine_44", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 保存失败: 的本地化字符串。
        /// </summary>
        public static string EntityDefine_45 {
            get {
                return ResourceManager.GetString("EntityDefine_45", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 删除当前记录吗？ 的本地化字符串。
        /// </summary>
        public static string EntityDefine_5 {
            get {
                return ResourceManager.GetString("EntityDefine_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 查找... 的本地化字符串。
        /// </summary>
        public static string EntityDefine_50 {
            get {
                return ResourceManager.GetString("EntityDefine_50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数据有错误，不能保存。 的本地化字符串。
        /// </summary>
        public static string EntityDefine_6 {
            get {
                return ResourceManager.GetString("EntityDefine_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 保存 的本地化字符串。
        /// </summary>
        public static string EntityDefine_64 {
            get {
                return ResourceManager.GetString("EntityDefine_64", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在删除，请稍候... 的本地化字符串。
        /// </summary>
        public static string EntityDefine_7 {
            get {
                return ResourceManager.GetString("EntityDefine_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 删除 的本地化字符串。
        /// </summary>
        public static string EntityDefine_8 {
            get {
                return ResourceManager.GetString("EntityDefine_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数据类型 的本地化字符串。
        /// </summary>
        public static string EntityDefine_9 {
            get {
                return ResourceManager.GetString("EntityDefine_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 添加 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_1 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数值型 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_10 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 引用型 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_11 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 布尔型 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_12 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 枚举型 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_13 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 定义 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_14 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 刷新 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_15 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数据长度 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_16 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 长度 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_17 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 格式化 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_18 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 初始值 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_19 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 类别： 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_2 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 小数位 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_20 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 显示格式 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_21 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数据类型 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_22 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 类型 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_23 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 系统备注 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_24 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 修改 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_25 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 删除 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_26 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_26", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 保存 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_27 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_27", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 全部数据项(按大类) 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_28 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_28", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数据项类： 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_29 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_29", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 设计 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_3 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 引用实体选择 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_30 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 备注 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_31 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_31", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数据项字典: 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_32 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_32", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数据项名称： 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_33 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_33", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 基础类型字典 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_34 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_34", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 定义 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_35 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_35", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 删除 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_36 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_36", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数据类便名称 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_37 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_37", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 类型 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_38 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_38", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 信息分组名称 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_39 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_39", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 对符合以下条件的记录进行定义设计： 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_4 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数值增量 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_40 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_40", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 信息初始化SQL脚本： 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_41 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_41", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 名称： 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_5 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数据类便： 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_6 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 货币型 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_7 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 日期型 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_8 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 日期时间型 类似的本地化字符串。
        /// </summary>
        public static string EntityDefine_xaml_9 {
            get {
                return ResourceManager.GetString("EntityDefine_xaml_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 有未保存数据，确定离开吗？ 的本地化字符串。
        /// </summary>
        public static string EntityDesign_1 {
            get {
                return ResourceManager.GetString("EntityDesign_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 没有删除 的本地化字符串。
        /// </summary>
        public static string EntityDesign_10 {
            get {
                return ResourceManager.GetString("EntityDesign_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 保存成功 的本地化字符串。
        /// </summary>
        public static string EntityDesign_11 {
            get {
                return ResourceManager.GetString("EntityDesign_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 确定保存数据吗? 的本地化字符串。
        /// </summary>
        public static string EntityDesign_12 {
            get {
                return ResourceManager.GetString("EntityDesign_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 页： 的本地化字符串。
        /// </summary>
        public static string EntityDesign_18 {
            get {
                return ResourceManager.GetString("EntityDesign_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 数据项： 的本地化字符串。
        /// </summary>
        public static string EntityDesign_19 {
            get {
                return ResourceManager.GetString("EntityDesign_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 你确定 的本地化字符串。
        /// </summary>
        public static string EntityDesign_2 {
            get {
                return ResourceManager.GetString("EntityDesign_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 设置 的本地化字符串。
        /// </summary>
        public static string EntityDesign_3 {
            get {
                return ResourceManager.GetString("EntityDesign_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 修改保存设置的初始空值吗？ 的本地化字符串。
        /// </summary>
        public static string EntityDesign_4 {
            get {
                return ResourceManager.GetString("EntityDesign_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 设置初始空值没有更改，不需要保存。 的本地化字符串。
        /// </summary>
        public static string EntityDesign_5 {
            get {
                return ResourceManager.GetString("EntityDesign_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 确定 的本地化字符串。
        /// </summary>
        public static string EntityDesign_6 {
            get {
                return ResourceManager.GetString("EntityDesign_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 取消 的本地化字符串。
        /// </summary>
        public static string EntityDesign_7 {
            get {
                return ResourceManager.GetString("EntityDesign_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 提示 的本地化字符串。
        /// </summary>
        public static string EntityDesign_8 {
            get {
                return ResourceManager.GetString("EntityDesign_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 没有删除 的本地化字符串。
        /// </summary>
        public static string EntityDesign_9 {
            get {
                return ResourceManager.GetString("EntityDesign_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 设计 类似的本地化字符串。
        /// </summary>
        public static string EntityDesign_xaml_1 {
            get {
                return ResourceManager.GetString("EntityDesign_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 删除 类似的本地化字符串。
        /// </summary>
        public static string EntityDesign_xaml_2 {
            get {
                return ResourceManager.GetString("EntityDesign_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 修改,保存 类似的本地化字符串。
        /// </summary>
        public static string EntityDesign_xaml_3 {
            get {
                return ResourceManager.GetString("EntityDesign_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 增加 类似的本地化字符串。
        /// </summary>
        public static string EntityDesign_xaml_4 {
            get {
                return ResourceManager.GetString("EntityDesign_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 初始空值 类似的本地化字符串。
        /// </summary>
        public static string EntityDesign_xaml_5 {
            get {
                return ResourceManager.GetString("EntityDesign_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 根节点 的本地化字符串。
        /// </summary>
        public static string EntityGroup_1 {
            get {
                return ResourceManager.GetString("EntityGroup_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 节点信息初始化可能长时间保存无响应，请稍候... 的本地化字符串。
        /// </summary>
        public static string EntityGroup_2 {
            get {
                return ResourceManager.GetString("EntityGroup_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 初始化 的本地化字符串。
        /// </summary>
        public static string EntityGroup_3 {
            get {
                return ResourceManager.GetString("EntityGroup_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 初始化 的本地化字符串。
        /// </summary>
        public static string EntityGroup_4 {
            get {
                return ResourceManager.GetString("EntityGroup_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 节点信息初始化保存失败： 的本地化字符串。
        /// </summary>
        public static string EntityGroup_5 {
            get {
                return ResourceManager.GetString("EntityGroup_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 增加 的本地化字符串。
        /// </summary>
        public static string EntityTree_1 {
            get {
                return ResourceManager.GetString("EntityTree_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 刷新 的本地化字符串。
        /// </summary>
        public static string EntityTree_2 {
            get {
                return ResourceManager.GetString("EntityTree_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 正在刷新实体类... 的本地化字符串。
        /// </summary>
        public static string EntityTree_3 {
            get {
                return ResourceManager.GetString("EntityTree_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 增加 类似的本地化字符串。
        /// </summary>
        public static string EntityTree_xaml_1 {
            get {
                return ResourceManager.GetString("EntityTree_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 队 类似的本地化字符串。
        /// </summary>
        public static string EntityTree_xaml_10 {
            get {
                return ResourceManager.GetString("EntityTree_xaml_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 刷新 类似的本地化字符串。
        /// </summary>
        public static string EntityTree_xaml_11 {
            get {
                return ResourceManager.GetString("EntityTree_xaml_11", resourceCulture);
            }
        }
    }
}
