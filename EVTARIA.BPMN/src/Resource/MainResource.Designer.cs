namespace EVTARIA.BPMN.Resource {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class MainResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public MainResource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EVTARIA.BPMN.Resource.MainResource", typeof(MainResource).Assembly);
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
        ///   Looks up a localized string similar to 编号.
        /// </summary>
        public static string AboutDlg_1 {
            get {
                return ResourceManager.GetString("AboutDlg_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 版本号.
        /// </summary>
        public static string AboutDlg_2 {
            get {
                return ResourceManager.GetString("AboutDlg_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动定义.
        /// </summary>
        public static string Activity_1 {
            get {
                return ResourceManager.GetString("Activity_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动的创建者.
        /// </summary>
        public static string Activity_10 {
            get {
                return ResourceManager.GetString("Activity_10", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动创建时间.
        /// </summary>
        public static string Activity_11 {
            get {
                return ResourceManager.GetString("Activity_11", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动最近的修改者.
        /// </summary>
        public static string Activity_12 {
            get {
                return ResourceManager.GetString("Activity_12", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动最近的修改的时间.
        /// </summary>
        public static string Activity_13 {
            get {
                return ResourceManager.GetString("Activity_13", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动类型.
        /// </summary>
        public static string Activity_14 {
            get {
                return ResourceManager.GetString("Activity_14", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 会签时，是否允许多次执行.
        /// </summary>
        public static string Activity_15 {
            get {
                return ResourceManager.GetString("Activity_15", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 操作的人员时其他组织的设定.
        /// </summary>
        public static string Activity_16 {
            get {
                return ResourceManager.GetString("Activity_16", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 流程的定义.
        /// </summary>
        public static string Activity_2 {
            get {
                return ResourceManager.GetString("Activity_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 流程名称.
        /// </summary>
        public static string Activity_3 {
            get {
                return ResourceManager.GetString("Activity_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动唯一标识.
        /// </summary>
        public static string Activity_4 {
            get {
                return ResourceManager.GetString("Activity_4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 流程类型标识.
        /// </summary>
        public static string Activity_5 {
            get {
                return ResourceManager.GetString("Activity_5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 所属工作组.
        /// </summary>
        public static string Activity_6 {
            get {
                return ResourceManager.GetString("Activity_6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 流程的版本号.
        /// </summary>
        public static string Activity_7 {
            get {
                return ResourceManager.GetString("Activity_7", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 流程的当前状态.
        /// </summary>
        public static string Activity_8 {
            get {
                return ResourceManager.GetString("Activity_8", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 流程的简单描述.
        /// </summary>
        public static string Activity_9 {
            get {
                return ResourceManager.GetString("Activity_9", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动实例属性.
        /// </summary>
        public static string ActivityInstanceDlg_1 {
            get {
                return ResourceManager.GetString("ActivityInstanceDlg_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动对象的节点Id.
        /// </summary>
        public static string ActivityInstanceDlg_15 {
            get {
                return ResourceManager.GetString("ActivityInstanceDlg_15", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动对象的工作项Id.
        /// </summary>
        public static string ActivityInstanceDlg_2 {
            get {
                return ResourceManager.GetString("ActivityInstanceDlg_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 节点的状态.
        /// </summary>
        public static string ActivityInstanceDlg_3 {
            get {
                return ResourceManager.GetString("ActivityInstanceDlg_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 节点从待办变为已办的时间.
        /// </summary>
        public static string ActivityInstanceDlg_4 {
            get {
                return ResourceManager.GetString("ActivityInstanceDlg_4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 节点生成时的签送意见.
        /// </summary>
        public static string ActivityInstanceDlg_5 {
            get {
                return ResourceManager.GetString("ActivityInstanceDlg_5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 节点执行的动作.
        /// </summary>
        public static string ActivityInstanceDlg_6 {
            get {
                return ResourceManager.GetString("ActivityInstanceDlg_6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 节点的执行类型.
        /// </summary>
        public static string ActivityInstanceDlg_7 {
            get {
                return ResourceManager.GetString("ActivityInstanceDlg_7", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 节点人员授权时，授权人的ID.
        /// </summary>
        public static string ActivityInstanceDlg_8 {
            get {
                return ResourceManager.GetString("ActivityInstanceDlg_8", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作项的流程名称.
        /// </summary>
        public static string ActivityInstanceDlg_9 {
            get {
                return ResourceManager.GetString("ActivityInstanceDlg_9", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动实例属性.
        /// </summary>
        public static string ActivityInstanceDlg_xaml_1 {
            get {
                return ResourceManager.GetString("ActivityInstanceDlg_xaml_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 属性.
        /// </summary>
        public static string ActivityInstanceDlg_xaml_2 {
            get {
                return ResourceManager.GetString("ActivityInstanceDlg_xaml_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 值.
        /// </summary>
        public static string ActivityInstanceDlg_xaml_3 {
            get {
                return ResourceManager.GetString("ActivityInstanceDlg_xaml_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 确定.
        /// </summary>
        public static string ActivityInstanceDlg_xaml_4 {
            get {
                return ResourceManager.GetString("ActivityInstanceDlg_xaml_4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 关闭.
        /// </summary>
        public static string ActivityInstanceDlg_xaml_5 {
            get {
                return ResourceManager.GetString("ActivityInstanceDlg_xaml_5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 插入变量。插电变量是P_启动流程时的参数字段, XP_流程数据保存字段.
        /// </summary>
        public static string ActivityInstanceDlg_xaml_6 {
            get {
                return ResourceManager.GetString("ActivityInstanceDlg_xaml_6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 流程定义属性.
        /// </summary>
        public static string ActivityProperty_1 {
            get {
                return ResourceManager.GetString("ActivityProperty_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 感知节点的状态.
        /// </summary>
        public static string ActivityProperty_10 {
            get {
                return ResourceManager.GetString("ActivityProperty_10", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 委托代理到人.
        /// </summary>
        public static string ActivityProperty_100 {
            get {
                return ResourceManager.GetString("ActivityProperty_100", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 委托代理到角色.
        /// </summary>
        public static string ActivityProperty_101 {
            get {
                return ResourceManager.GetString("ActivityProperty_101", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 委托代理到组织.
        /// </summary>
        public static string ActivityProperty_102 {
            get {
                return ResourceManager.GetString("ActivityProperty_102", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 委托代理到组.
        /// </summary>
        public static string ActivityProperty_103 {
            get {
                return ResourceManager.GetString("ActivityProperty_103", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 委托人到人处理的工作人.
        /// </summary>
        public static string ActivityProperty_104 {
            get {
                return ResourceManager.GetString("ActivityProperty_104", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 委托人到组织处理的工作人.
        /// </summary>
        public static string ActivityProperty_105 {
            get {
                return ResourceManager.GetString("ActivityProperty_105", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 委托人到角色处理的工作人.
        /// </summary>
        public static string ActivityProperty_106 {
            get {
                return ResourceManager.GetString("ActivityProperty_106", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 委托人到组处理的工作人.
        /// </summary>
        public static string ActivityProperty_107 {
            get {
                return ResourceManager.GetString("ActivityProperty_107", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 委托生效的时间.
        /// </summary>
        public static string ActivityProperty_108 {
            get {
                return ResourceManager.GetString("ActivityProperty_108", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 节点数据结构体.
        /// </summary>
        public static string ActivityProperty_11 {
            get {
                return ResourceManager.GetString("ActivityProperty_11", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 字符.
        /// </summary>
        public static string ActivityProperty_111 {
            get {
                return ResourceManager.GetString("ActivityProperty_111", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 整型.
        /// </summary>
        public static string ActivityProperty_112 {
            get {
                return ResourceManager.GetString("ActivityProperty_112", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 布尔型.
        /// </summary>
        public static string ActivityProperty_113 {
            get {
                return ResourceManager.GetString("ActivityProperty_113", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 浮点型.
        /// </summary>
        public static string ActivityProperty_114 {
            get {
                return ResourceManager.GetString("ActivityProperty_114", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 文本.
        /// </summary>
        public static string ActivityProperty_115 {
            get {
                return ResourceManager.GetString("ActivityProperty_115", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 日期型.
        /// </summary>
        public static string ActivityProperty_116 {
            get {
                return ResourceManager.GetString("ActivityProperty_116", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 二进制.
        /// </summary>
        public static string ActivityProperty_117 {
            get {
                return ResourceManager.GetString("ActivityProperty_117", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 自动识别.
        /// </summary>
        public static string ActivityProperty_118 {
            get {
                return ResourceManager.GetString("ActivityProperty_118", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 对象.
        /// </summary>
        public static string ActivityProperty_119 {
            get {
                return ResourceManager.GetString("ActivityProperty_119", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 流程类型标识.
        /// </summary>
        public static string ActivityProperty_12 {
            get {
                return ResourceManager.GetString("ActivityProperty_12", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 布局信息.
        /// </summary>
        public static string ActivityProperty_121 {
            get {
                return ResourceManager.GetString("ActivityProperty_121", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动的显示名称.
        /// </summary>
        public static string ActivityProperty_122 {
            get {
                return ResourceManager.GetString("ActivityProperty_122", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动类型.
        /// </summary>
        public static string ActivityProperty_123 {
            get {
                return ResourceManager.GetString("ActivityProperty_123", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 流程标识.
        /// </summary>
        public static string ActivityProperty_124 {
            get {
                return ResourceManager.GetString("ActivityProperty_124", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 流程别名.
        /// </summary>
        public static string ActivityProperty_125 {
            get {
                return ResourceManager.GetString("ActivityProperty_125", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 逻辑布尔型变量.
        /// </summary>
        public static string ActivityProperty_126 {
            get {
                return ResourceManager.GetString("ActivityProperty_126", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 逻辑整型类型变量.
        /// </summary>
        public static string ActivityProperty_127 {
            get {
                return ResourceManager.GetString("ActivityProperty_127", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 逻辑字符类型变量.
        /// </summary>
        public static string ActivityProperty_128 {
            get {
                return ResourceManager.GetString("ActivityProperty_128", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 逻辑布尔类型变量.
        /// </summary>
        public static string ActivityProperty_129 {
            get {
                return ResourceManager.GetString("ActivityProperty_129", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动定义.
        /// </summary>
        public static string ActivityProperty_13 {
            get {
                return ResourceManager.GetString("ActivityProperty_13", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动的创建者.
        /// </summary>
        public static string ActivityProperty_14 {
            get {
                return ResourceManager.GetString("ActivityProperty_14", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动创建时间.
        /// </summary>
        public static string ActivityProperty_15 {
            get {
                return ResourceManager.GetString("ActivityProperty_15", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动最近的修改者.
        /// </summary>
        public static string ActivityProperty_16 {
            get {
                return ResourceManager.GetString("ActivityProperty_16", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动最近的修改的时间.
        /// </summary>
        public static string ActivityProperty_17 {
            get {
                return ResourceManager.GetString("ActivityProperty_17", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动类型.
        /// </summary>
        public static string ActivityProperty_18 {
            get {
                return ResourceManager.GetString("ActivityProperty_18", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 会签时，是否允许多次执行.
        /// </summary>
        public static string ActivityProperty_19 {
            get {
                return ResourceManager.GetString("ActivityProperty_19", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 流程定义.
        /// </summary>
        public static string ActivityProperty_2 {
            get {
                return ResourceManager.GetString("ActivityProperty_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 流程的路由定义.
        /// </summary>
        public static string ActivityProperty_20 {
            get {
                return ResourceManager.GetString("ActivityProperty_20", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 指向当前的元素.
        /// </summary>
        public static string ActivityProperty_21 {
            get {
                return ResourceManager.GetString("ActivityProperty_21", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 指向的目标.
        /// </summary>
        public static string ActivityProperty_22 {
            get {
                return ResourceManager.GetString("ActivityProperty_22", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 选择表达式.
        /// </summary>
        public static string ActivityProperty_23 {
            get {
                return ResourceManager.GetString("ActivityProperty_23", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动定义.
        /// </summary>
        public static string ActivityProperty_24 {
            get {
                return ResourceManager.GetString("ActivityProperty_24", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 所有人.
        /// </summary>
        public static string ActivityProperty_25 {
            get {
                return ResourceManager.GetString("ActivityProperty_25", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 沟通.
        /// </summary>
        public static string ActivityProperty_26 {
            get {
                return ResourceManager.GetString("ActivityProperty_26", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 加签.
        /// </summary>
        public static string ActivityProperty_27 {
            get {
                return ResourceManager.GetString("ActivityProperty_27", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 自动跳转.
        /// </summary>
        public static string ActivityProperty_28 {
            get {
                return ResourceManager.GetString("ActivityProperty_28", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 自由流.
        /// </summary>
        public static string ActivityProperty_29 {
            get {
                return ResourceManager.GetString("ActivityProperty_29", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 流向属性.
        /// </summary>
        public static string ActivityProperty_3 {
            get {
                return ResourceManager.GetString("ActivityProperty_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 技术标签.
        /// </summary>
        public static string ActivityProperty_30 {
            get {
                return ResourceManager.GetString("ActivityProperty_30", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 所有工作组成员.
        /// </summary>
        public static string ActivityProperty_31 {
            get {
                return ResourceManager.GetString("ActivityProperty_31", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员1人.
        /// </summary>
        public static string ActivityProperty_32 {
            get {
                return ResourceManager.GetString("ActivityProperty_32", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员2人.
        /// </summary>
        public static string ActivityProperty_33 {
            get {
                return ResourceManager.GetString("ActivityProperty_33", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员3人.
        /// </summary>
        public static string ActivityProperty_34 {
            get {
                return ResourceManager.GetString("ActivityProperty_34", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员4人.
        /// </summary>
        public static string ActivityProperty_35 {
            get {
                return ResourceManager.GetString("ActivityProperty_35", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员5人.
        /// </summary>
        public static string ActivityProperty_36 {
            get {
                return ResourceManager.GetString("ActivityProperty_36", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员6人.
        /// </summary>
        public static string ActivityProperty_37 {
            get {
                return ResourceManager.GetString("ActivityProperty_37", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员7人.
        /// </summary>
        public static string ActivityProperty_38 {
            get {
                return ResourceManager.GetString("ActivityProperty_38", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员8人.
        /// </summary>
        public static string ActivityProperty_39 {
            get {
                return ResourceManager.GetString("ActivityProperty_39", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 创建时间.
        /// </summary>
        public static string ActivityProperty_4 {
            get {
                return ResourceManager.GetString("ActivityProperty_4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员9人.
        /// </summary>
        public static string ActivityProperty_40 {
            get {
                return ResourceManager.GetString("ActivityProperty_40", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员10人.
        /// </summary>
        public static string ActivityProperty_41 {
            get {
                return ResourceManager.GetString("ActivityProperty_41", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员11人.
        /// </summary>
        public static string ActivityProperty_42 {
            get {
                return ResourceManager.GetString("ActivityProperty_42", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员12人.
        /// </summary>
        public static string ActivityProperty_43 {
            get {
                return ResourceManager.GetString("ActivityProperty_43", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员13人.
        /// </summary>
        public static string ActivityProperty_44 {
            get {
                return ResourceManager.GetString("ActivityProperty_44", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员14人.
        /// </summary>
        public static string ActivityProperty_45 {
            get {
                return ResourceManager.GetString("ActivityProperty_45", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员15人.
        /// </summary>
        public static string ActivityProperty_46 {
            get {
                return ResourceManager.GetString("ActivityProperty_46", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员16人.
        /// </summary>
        public static string ActivityProperty_47 {
            get {
                return ResourceManager.GetString("ActivityProperty_47", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员17人.
        /// </summary>
        public static string ActivityProperty_48 {
            get {
                return ResourceManager.GetString("ActivityProperty_48", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员18人.
        /// </summary>
        public static string ActivityProperty_49 {
            get {
                return ResourceManager.GetString("ActivityProperty_49", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 最后修改人.
        /// </summary>
        public static string ActivityProperty_5 {
            get {
                return ResourceManager.GetString("ActivityProperty_5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员19人.
        /// </summary>
        public static string ActivityProperty_50 {
            get {
                return ResourceManager.GetString("ActivityProperty_50", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员20人.
        /// </summary>
        public static string ActivityProperty_51 {
            get {
                return ResourceManager.GetString("ActivityProperty_51", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员21人.
        /// </summary>
        public static string ActivityProperty_52 {
            get {
                return ResourceManager.GetString("ActivityProperty_52", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员22人.
        /// </summary>
        public static string ActivityProperty_53 {
            get {
                return ResourceManager.GetString("ActivityProperty_53", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员23人.
        /// </summary>
        public static string ActivityProperty_54 {
            get {
                return ResourceManager.GetString("ActivityProperty_54", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员24人.
        /// </summary>
        public static string ActivityProperty_55 {
            get {
                return ResourceManager.GetString("ActivityProperty_55", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员25人.
        /// </summary>
        public static string ActivityProperty_56 {
            get {
                return ResourceManager.GetString("ActivityProperty_56", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员26人.
        /// </summary>
        public static string ActivityProperty_57 {
            get {
                return ResourceManager.GetString("ActivityProperty_57", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员27人.
        /// </summary>
        public static string ActivityProperty_58 {
            get {
                return ResourceManager.GetString("ActivityProperty_58", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员28人.
        /// </summary>
        public static string ActivityProperty_59 {
            get {
                return ResourceManager.GetString("ActivityProperty_59", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 创建人.
        /// </summary>
        public static string ActivityProperty_6 {
            get {
                return ResourceManager.GetString("ActivityProperty_6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员29人.
        /// </summary>
        public static string ActivityProperty_60 {
            get {
                return ResourceManager.GetString("ActivityProperty_60", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员30人.
        /// </summary>
        public static string ActivityProperty_61 {
            get {
                return ResourceManager.GetString("ActivityProperty_61", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员31人.
        /// </summary>
        public static string ActivityProperty_62 {
            get {
                return ResourceManager.GetString("ActivityProperty_62", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员32人.
        /// </summary>
        public static string ActivityProperty_63 {
            get {
                return ResourceManager.GetString("ActivityProperty_63", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员33人.
        /// </summary>
        public static string ActivityProperty_64 {
            get {
                return ResourceManager.GetString("ActivityProperty_64", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员34人.
        /// </summary>
        public static string ActivityProperty_65 {
            get {
                return ResourceManager.GetString("ActivityProperty_65", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员35人.
        /// </summary>
        public static string ActivityProperty_66 {
            get {
                return ResourceManager.GetString("ActivityProperty_66", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员36人.
        /// </summary>
        public static string ActivityProperty_67 {
            get {
                return ResourceManager.GetString("ActivityProperty_67", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员37人.
        /// </summary>
        public static string ActivityProperty_68 {
            get {
                return ResourceManager.GetString("ActivityProperty_68", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员38人.
        /// </summary>
        public static string ActivityProperty_69 {
            get {
                return ResourceManager.GetString("ActivityProperty_69", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 最后修改时间.
        /// </summary>
        public static string ActivityProperty_7 {
            get {
                return ResourceManager.GetString("ActivityProperty_7", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员39人.
        /// </summary>
        public static string ActivityProperty_70 {
            get {
                return ResourceManager.GetString("ActivityProperty_70", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员40人.
        /// </summary>
        public static string ActivityProperty_71 {
            get {
                return ResourceManager.GetString("ActivityProperty_71", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员41人.
        /// </summary>
        public static string ActivityProperty_72 {
            get {
                return ResourceManager.GetString("ActivityProperty_72", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员42人.
        /// </summary>
        public static string ActivityProperty_73 {
            get {
                return ResourceManager.GetString("ActivityProperty_73", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员43人.
        /// </summary>
        public static string ActivityProperty_74 {
            get {
                return ResourceManager.GetString("ActivityProperty_74", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员44人.
        /// </summary>
        public static string ActivityProperty_75 {
            get {
                return ResourceManager.GetString("ActivityProperty_75", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员45人.
        /// </summary>
        public static string ActivityProperty_76 {
            get {
                return ResourceManager.GetString("ActivityProperty_76", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员46人.
        /// </summary>
        public static string ActivityProperty_77 {
            get {
                return ResourceManager.GetString("ActivityProperty_77", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员47人.
        /// </summary>
        public static string ActivityProperty_78 {
            get {
                return ResourceManager.GetString("ActivityProperty_78", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员48人.
        /// </summary>
        public static string ActivityProperty_79 {
            get {
                return ResourceManager.GetString("ActivityProperty_79", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 流程版本.
        /// </summary>
        public static string ActivityProperty_8 {
            get {
                return ResourceManager.GetString("ActivityProperty_8", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作组成员49人.
        /// </summary>
        public static string ActivityProperty_80 {
            get {
                return ResourceManager.GetString("ActivityProperty_80", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 使用区分.
        /// </summary>
        public static string ActivityProperty_86 {
            get {
                return ResourceManager.GetString("ActivityProperty_86", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 员工.
        /// </summary>
        public static string ActivityProperty_87 {
            get {
                return ResourceManager.GetString("ActivityProperty_87", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ＦＡＱ管理人员.
        /// </summary>
        public static string ActivityProperty_88 {
            get {
                return ResourceManager.GetString("ActivityProperty_88", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 系统管理员.
        /// </summary>
        public static string ActivityProperty_89 {
            get {
                return ResourceManager.GetString("ActivityProperty_89", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 状态.
        /// </summary>
        public static string ActivityProperty_9 {
            get {
                return ResourceManager.GetString("ActivityProperty_9", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作项办结.
        /// </summary>
        public static string ActivityProperty_90 {
            get {
                return ResourceManager.GetString("ActivityProperty_90", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 客户.
        /// </summary>
        public static string ActivityProperty_91 {
            get {
                return ResourceManager.GetString("ActivityProperty_91", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 多个流向.
        /// </summary>
        public static string ActivityProperty_92 {
            get {
                return ResourceManager.GetString("ActivityProperty_92", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 人员ID类型.
        /// </summary>
        public static string ActivityProperty_93 {
            get {
                return ResourceManager.GetString("ActivityProperty_93", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 人员导入.
        /// </summary>
        public static string ActivityProperty_94 {
            get {
                return ResourceManager.GetString("ActivityProperty_94", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动委托.
        /// </summary>
        public static string ActivityProperty_95 {
            get {
                return ResourceManager.GetString("ActivityProperty_95", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 是否可委托代理为他人处理.
        /// </summary>
        public static string ActivityProperty_96 {
            get {
                return ResourceManager.GetString("ActivityProperty_96", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 活动委托的对象.
        /// </summary>
        public static string ActivityProperty_97 {
            get {
                return ResourceManager.GetString("ActivityProperty_97", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 选择委托代理的人员类型.
        /// </summary>
        public static string ActivityProperty_98 {
            get {
                return ResourceManager.GetString("ActivityProperty_98", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 委托代理到工作组.
        /// </summary>
        public static string ActivityProperty_99 {
            get {
                return ResourceManager.GetString("ActivityProperty_99", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 工作项的属性设定.
        /// </summary>
        public static string ActivityProperty_xaml_1 {
            get {
                return ResourceManager.GetString("ActivityProperty_xaml_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 属性.
        /// </summary>
        public static string ActivityProperty_xaml_2 {
            get {
                return ResourceManager.GetString("ActivityProperty_xaml_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 状态.
        /// </summary>
        public static string ActivityProperty_xaml_3 {
            get {
                return ResourceManager.GetString("ActivityProperty_xaml_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 已检.
        /// </summary>
        public static string ActivityProperty_xaml_4 {
            get {
                return ResourceManager.GetString("ActivityProperty_xaml_4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 确定.
        /// </summary>
        public static string ActivityProperty_xaml_5 {
            get {
                return ResourceManager.GetString("ActivityProperty_xaml_5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 关闭.
        /// </summary>
        public static string ActivityProperty_xaml_6 {
            get {
                return ResourceManager.GetString("ActivityProperty_xaml_6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 插入变量。额外变量XP_开头的变量用于XPDL定义中。.
        /// </summary>
        public static string ActivityProperty_xaml_7 {
            get {
                return ResourceManager.GetString("ActivityProperty_xaml_7", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 路由选择.
        /// </summary>
        public static string ActivityProperty_xaml_8 {
            get {
                return ResourceManager.GetString("ActivityProperty_xaml_8", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 属性定义.
        /// </summary>
        public static string AdapterActivityProp_1 {
            get {
                return ResourceManager.GetString("AdapterActivityProp_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 服务端类型.
        /// </summary>
        public static string AdapterActivityProp_10 {
            get {
                return ResourceManager.GetString("AdapterActivityProp_10", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 适配器类别.
        /// </summary>
        public static string AdapterActivityProp_2 {
            get {
                return ResourceManager.GetString("AdapterActivityProp_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 适配器.
        /// </summary>
        public static string AdapterActivityProp_3 {
            get {
                return ResourceManager.GetString("AdapterActivityProp_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 最近修改者.
        /// </summary>
        public static string AdapterActivityProp_4 {
            get {
                return ResourceManager.GetString("AdapterActivityProp_4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 最近修改时间.
        /// </summary>
        public static string AdapterActivityProp_5 {
            get {
                return ResourceManager.GetString("AdapterActivityProp_5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 判断脚本语法.
        /// </summary>
        public static string AdapterActivityProp_6 {
            get {
                return ResourceManager.GetString("AdapterActivityProp_6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 判断确认.
        /// </summary>
        public static string AdapterActivityProp_7 {
            get {
                return ResourceManager.GetString("AdapterActivityProp_7", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 判断全部.
        /// </summary>
        public static string AdapterActivityProp_8 {
            get {
                return ResourceManager.GetString("AdapterActivityProp_8", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 适配器类型.
        /// </summary>
        public static string AdapterActivityProp_9 {
            get {
                return ResourceManager.GetString("AdapterActivityProp_9", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 由(AD域)组织结构维度,&quot;(AD域)用户组&quot;所转换成的流程处理人员类型.
        /// </summary>
        public static string ADGroup_1 {
            get {
                return ResourceManager.GetString("ADGroup_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 系统管理员登录.
        /// </summary>
        public static string AdminLogin_1 {
            get {
                return ResourceManager.GetString("AdminLogin_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 系统管理员登录.
        /// </summary>
        public static string AdminLogin_xaml_1 {
            get {
                return ResourceManager.GetString("AdminLogin_xaml_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 初始化参数.
        /// </summary>
        public static string AdminLogin_xaml_2 {
            get {
                return ResourceManager.GetString("AdminLogin_xaml_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to /只有添加到页面容器之后才能访问Application.Current对象.
        /// </summary>
        public static string App_xaml_1 {
            get {
                return ResourceManager.GetString("App_xaml_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 版权所有.
        /// </summary>
        public static string App_xaml_2 {
            get {
                return ResourceManager.GetString("App_xaml_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 申请授权.
        /// </summary>
        public static string ApplyLicense_1 {
            get {
                return ResourceManager.GetString("ApplyLicense_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 授权码.
        /// </summary>
        public static string ApplyLicense_2 {
            get {
                return ResourceManager.GetString("ApplyLicense_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 失效期.
        /// </summary>
        public static string ApplyLicense_3 {
            get {
                return ResourceManager.GetString("ApplyLicense_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 授权用户.
        /// </summary>
        public static string ApplyLicense_4 {
            get {
                return ResourceManager.GetString("ApplyLicense_4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 用户数.
        /// </summary>
        public static string ApplyLicense_5 {
            get {
                return ResourceManager.GetString("ApplyLicense_5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 登录ＩＤ.
        /// </summary>
        public static string ApplyLicense_6 {
            get {
                return ResourceManager.GetString("ApplyLicense_6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 节点数.
        /// </summary>
        public static string ApplyLicense_7 {
            get {
                return ResourceManager.GetString("ApplyLicense_7", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 登录成功.
        /// </summary>
        public static string ApplyLicense_8 {
            get {
                return ResourceManager.GetString("ApplyLicense_8", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 授权码错误,请与销售方确认授权码.
        /// </summary>
        public static string ApplyLicense_9 {
            get {
                return ResourceManager.GetString("ApplyLicense_9", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 申请授权.
        /// </summary>
        public static string ApplyLicense_xaml_1 {
            get {
                return ResourceManager.GetString("ApplyLicense_xaml_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 请输入注册码.
        /// </summary>
        public static string ApplyLicense_xaml_2 {
            get {
                return ResourceManager.GetString("ApplyLicense_xaml_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 授权.
        /// </summary>
        public static string ApplyLicense_xaml_3 {
            get {
                return ResourceManager.GetString("ApplyLicense_xaml_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 关闭.
        /// </summary>
        public static string ApplyLicense_xaml_4 {
            get {
                return ResourceManager.GetString("ApplyLicense_xaml_4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 授权码失效日.
        /// </summary>
        public static string ApplyLicense_xaml_5 {
            get {
                return ResourceManager.GetString("ApplyLicense_xaml_5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 登录帐号.
        /// </summary>
        public static string ApplyLicense_xaml_6 {
            get {
                return ResourceManager.GetString("ApplyLicense_xaml_6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string of the licence dialog.
        /// </summary>
        public static string ApplyLicense_xaml_7 {
            get {
                return ResourceManager.GetString("ApplyLicense_xaml_7", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 流程助手维护.
        /// </summary>
        public static string AssistantData_1 {
            get {
                return ResourceManager.GetString("AssistantData_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 下移.
        /// </summary>
        public static string AssistantData_10 {
            get {
                return ResourceManager.GetString("AssistantData_10", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 说明文件.
        /// </summary>
        public static string AssistantData_11 {
            get {
                return ResourceManager.GetString("AssistantData_11", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 是否有效.
        /// </summary>
        public static string AssistantData_17 {
            get {
                return ResourceManager.GetString("AssistantData_17", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 功能扩展.
        /// </summary>
        public static string AssistantData_2 {
            get {
                return ResourceManager.GetString("AssistantData_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 环节助手.
        /// </summary>
        public static string AssistantData_3 {
            get {
                return ResourceManager.GetString("AssistantData_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 菜单助手.
        /// </summary>
        public static string AssistantData_4 {
            get {
                return ResourceManager.GetString("AssistantData_4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 连接线助手.
        /// </summary>
        public static string AssistantData_5 {
            get {
                return ResourceManager.GetString("AssistantData_5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 上移.
        /// </summary>
        public static string AssistantData_6 {
            get {
                return ResourceManager.GetString("AssistantData_6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 助手名称.
        /// </summary>
        public static string AssistantData_7 {
            get {
                return ResourceManager.GetString("AssistantData_7", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 显示顺序.
        /// </summary>
        public static string AssistantData_8 {
            get {
                return ResourceManager.GetString("AssistantData_8", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 助手标识.
        /// </summary>
        public static string AssistantData_9 {
            get {
                return ResourceManager.GetString("AssistantData_9", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 乃理助手维护.
        /// </summary>
        public static string AssistantData_xaml_1 {
            get {
                return ResourceManager.GetString("AssistantData_xaml_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 确认是否删除?.
        /// </summary>
        public static string AssistantData_xaml_2 {
            get {
                return ResourceManager.GetString("AssistantData_xaml_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 信息.
        /// </summary>
        public static string AssistantData_xaml_3 {
            get {
                return ResourceManager.GetString("AssistantData_xaml_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 设定.
        /// </summary>
        public static string AssistantData_xaml_4 {
            get {
                return ResourceManager.GetString("AssistantData_xaml_4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 助手元素.
        /// </summary>
        public static string AssistantData_xaml_5 {
            get {
                return ResourceManager.GetString("AssistantData_xaml_5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 乃理助手维护.
        /// </summary>
        public static string AssistantDataAdd_1 {
            get {
                return ResourceManager.GetString("AssistantDataAdd_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 确定.
        /// </summary>
        public static string AssistantDataAdd_2 {
            get {
                return ResourceManager.GetString("AssistantDataAdd_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 取消.
        /// </summary>
        public static string AssistantDataAdd_3 {
            get {
                return ResourceManager.GetString("AssistantDataAdd_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 编辑状态.
        /// </summary>
        public static string AssistantDataAdd_4 {
            get {
                return ResourceManager.GetString("AssistantDataAdd_4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 新建.
        /// </summary>
        public static string AssistantDataAdd_5 {
            get {
                return ResourceManager.GetString("AssistantDataAdd_5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 修改.
        /// </summary>
        public static string AssistantDataAdd_6 {
            get {
                return ResourceManager.GetString("AssistantDataAdd_6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 自动对齐.
        /// </summary>
        public static string AutoNoFixDlg_10 {
            get {
                return ResourceManager.GetString("AutoNoFixDlg_10", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 不确认保存对齐方式.
        /// </summary>
        public static string AutoNoFixDlg_11 {
            get {
                return ResourceManager.GetString("AutoNoFixDlg_11", resourceCulture);
            }
        }
    }
}
