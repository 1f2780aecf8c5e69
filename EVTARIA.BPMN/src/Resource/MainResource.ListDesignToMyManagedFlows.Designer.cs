// The slice of MainResource's generated properties that no piece held: the keys between
// MainResource.EntityTreeToIntroducation (ending at Introducation_9) and
// MainResource.NewDBDlgToRM_FilterItem (starting at NewDBDlg_xaml_10) that
// the client reads. Their values are in MainResource.resx.
namespace EVTARIA.BPMN.Resource {
    public partial class MainResource {
        
        /// <summary>
        ///   查找类似 确定要删除选中的列表吗？ 的本地化字符串。
        /// </summary>
        public static string ListDesign_xaml_1 {
            get {
                return ResourceManager.GetString("ListDesign_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 删除列表失败，该列表可能已被使用。 的本地化字符串。
        /// </summary>
        public static string ListDesign_xaml_2 {
            get {
                return ResourceManager.GetString("ListDesign_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 第{0}行没有选择字段。 的本地化字符串。
        /// </summary>
        public static string ListFilter_xaml_1 {
            get {
                return ResourceManager.GetString("ListFilter_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 第{0}行没有选择与下一行的逻辑关系。 的本地化字符串。
        /// </summary>
        public static string ListFilter_xaml_2 {
            get {
                return ResourceManager.GetString("ListFilter_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 最后一行不能设置逻辑关系。 的本地化字符串。
        /// </summary>
        public static string ListFilter_xaml_3 {
            get {
                return ResourceManager.GetString("ListFilter_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 第{0}行没有输入条件值。 的本地化字符串。
        /// </summary>
        public static string ListFilter_xaml_4 {
            get {
                return ResourceManager.GetString("ListFilter_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 流程状态 的本地化字符串。
        /// </summary>
        public static string ListQuery_xaml_1 {
            get {
                return ResourceManager.GetString("ListQuery_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 确定要删除选中的记录吗？ 的本地化字符串。
        /// </summary>
        public static string ListQuery_xaml_2 {
            get {
                return ResourceManager.GetString("ListQuery_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请输入查询方案的名称。 的本地化字符串。
        /// </summary>
        public static string ListQuery_xaml_3 {
            get {
                return ResourceManager.GetString("ListQuery_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 条件中的左括号和右括号数量不一致。 的本地化字符串。
        /// </summary>
        public static string ListQuery_xaml_4 {
            get {
                return ResourceManager.GetString("ListQuery_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请输入用户名。 的本地化字符串。
        /// </summary>
        public static string Login_xaml_1 {
            get {
                return ResourceManager.GetString("Login_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 无效的加密狗。 的本地化字符串。
        /// </summary>
        public static string Login_xaml_10 {
            get {
                return ResourceManager.GetString("Login_xaml_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 数据库版本{0}与程序版本{1}不一致，请先升级数据库。 的本地化字符串。
        /// </summary>
        public static string Login_xaml_11 {
            get {
                return ResourceManager.GetString("Login_xaml_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 返回系统登录 的本地化字符串。
        /// </summary>
        public static string Login_xaml_12 {
            get {
                return ResourceManager.GetString("Login_xaml_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 数据库管理 的本地化字符串。
        /// </summary>
        public static string Login_xaml_13 {
            get {
                return ResourceManager.GetString("Login_xaml_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 登录失败，请检查与服务器的连接。 的本地化字符串。
        /// </summary>
        public static string Login_xaml_14 {
            get {
                return ResourceManager.GetString("Login_xaml_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 用户名或密码错误。 的本地化字符串。
        /// </summary>
        public static string Login_xaml_3 {
            get {
                return ResourceManager.GetString("Login_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 许可证文件无效。 的本地化字符串。
        /// </summary>
        public static string Login_xaml_5 {
            get {
                return ResourceManager.GetString("Login_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 当前时间还未到许可证生效时间。 的本地化字符串。
        /// </summary>
        public static string Login_xaml_6 {
            get {
                return ResourceManager.GetString("Login_xaml_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 许可证文件无效。 的本地化字符串。
        /// </summary>
        public static string Login_xaml_8 {
            get {
                return ResourceManager.GetString("Login_xaml_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 用户数超出许可证购买的用户数。 的本地化字符串。
        /// </summary>
        public static string Login_xaml_9 {
            get {
                return ResourceManager.GetString("Login_xaml_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 ，欢迎您！ 的本地化字符串。
        /// </summary>
        public static string MainPage_xaml_1 {
            get {
                return ResourceManager.GetString("MainPage_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 从我的桌面移除 的本地化字符串。
        /// </summary>
        public static string MainPage_xaml_10 {
            get {
                return ResourceManager.GetString("MainPage_xaml_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 添加到我的桌面 的本地化字符串。
        /// </summary>
        public static string MainPage_xaml_11 {
            get {
                return ResourceManager.GetString("MainPage_xaml_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 关闭 的本地化字符串。
        /// </summary>
        public static string MainPage_xaml_4 {
            get {
                return ResourceManager.GetString("MainPage_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 帮助 的本地化字符串。
        /// </summary>
        public static string MainPage_xaml_5 {
            get {
                return ResourceManager.GetString("MainPage_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 使用手册 的本地化字符串。
        /// </summary>
        public static string MainPage_xaml_6 {
            get {
                return ResourceManager.GetString("MainPage_xaml_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 关于 的本地化字符串。
        /// </summary>
        public static string MainPage_xaml_7 {
            get {
                return ResourceManager.GetString("MainPage_xaml_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 系统介绍 的本地化字符串。
        /// </summary>
        public static string MainPage_xaml_8 {
            get {
                return ResourceManager.GetString("MainPage_xaml_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 桌面设置 的本地化字符串。
        /// </summary>
        public static string MainPage_xaml_9 {
            get {
                return ResourceManager.GetString("MainPage_xaml_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 不设置 的本地化字符串。
        /// </summary>
        public static string MappingValueType_1 {
            get {
                return ResourceManager.GetString("MappingValueType_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 源表字段 的本地化字符串。
        /// </summary>
        public static string MappingValueType_2 {
            get {
                return ResourceManager.GetString("MappingValueType_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 固定值 的本地化字符串。
        /// </summary>
        public static string MappingValueType_3 {
            get {
                return ResourceManager.GetString("MappingValueType_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 仅新增时赋值 的本地化字符串。
        /// </summary>
        public static string MappingValueType_4 {
            get {
                return ResourceManager.GetString("MappingValueType_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 引用主表记录 的本地化字符串。
        /// </summary>
        public static string MappingValueType_5 {
            get {
                return ResourceManager.GetString("MappingValueType_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 发送人： 的本地化字符串。
        /// </summary>
        public static string MessageDlg_xaml_1 {
            get {
                return ResourceManager.GetString("MessageDlg_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 发送时间： 的本地化字符串。
        /// </summary>
        public static string MessageDlg_xaml_2 {
            get {
                return ResourceManager.GetString("MessageDlg_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 我的消息 的本地化字符串。
        /// </summary>
        public static string MsgCenter_19 {
            get {
                return ResourceManager.GetString("MsgCenter_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 我的待办 的本地化字符串。
        /// </summary>
        public static string MsgCenter_36 {
            get {
                return ResourceManager.GetString("MsgCenter_36", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 常用功能 的本地化字符串。
        /// </summary>
        public static string MsgCenter_37 {
            get {
                return ResourceManager.GetString("MsgCenter_37", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 发起流程 的本地化字符串。
        /// </summary>
        public static string MsgCenter_38 {
            get {
                return ResourceManager.GetString("MsgCenter_38", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 通知公告 的本地化字符串。
        /// </summary>
        public static string MsgCenter_39 {
            get {
                return ResourceManager.GetString("MsgCenter_39", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 工作汇报 的本地化字符串。
        /// </summary>
        public static string MsgCenter_40 {
            get {
                return ResourceManager.GetString("MsgCenter_40", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 我的文档 的本地化字符串。
        /// </summary>
        public static string MsgCenter_44 {
            get {
                return ResourceManager.GetString("MsgCenter_44", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 问卷调查 的本地化字符串。
        /// </summary>
        public static string MsgCenter_45 {
            get {
                return ResourceManager.GetString("MsgCenter_45", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 查看 的本地化字符串。
        /// </summary>
        public static string MsgCenter_9 {
            get {
                return ResourceManager.GetString("MsgCenter_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 查看问卷 的本地化字符串。
        /// </summary>
        public static string MsgCenter_xaml_1 {
            get {
                return ResourceManager.GetString("MsgCenter_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 填写问卷 的本地化字符串。
        /// </summary>
        public static string MsgCenter_xaml_2 {
            get {
                return ResourceManager.GetString("MsgCenter_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 周报（{0:yyyy-MM-dd}至{1:yyyy-MM-dd}） 的本地化字符串。
        /// </summary>
        public static string MsgCenter_xaml_7 {
            get {
                return ResourceManager.GetString("MsgCenter_xaml_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 状态 的本地化字符串。
        /// </summary>
        public static string MyApplicationList_11 {
            get {
                return ResourceManager.GetString("MyApplicationList_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 刷新 的本地化字符串。
        /// </summary>
        public static string MyApplicationList_3 {
            get {
                return ResourceManager.GetString("MyApplicationList_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 确定要删除选中的草稿吗？ 的本地化字符串。
        /// </summary>
        public static string MyApplicationList_xaml_1 {
            get {
                return ResourceManager.GetString("MyApplicationList_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 确定要撤销选中的申请吗？ 的本地化字符串。
        /// </summary>
        public static string MyApplicationList_xaml_2 {
            get {
                return ResourceManager.GetString("MyApplicationList_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请选择受托人。 的本地化字符串。
        /// </summary>
        public static string MyDelegates_xaml_1 {
            get {
                return ResourceManager.GetString("MyDelegates_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 不能委托给自己。 的本地化字符串。
        /// </summary>
        public static string MyDelegates_xaml_2 {
            get {
                return ResourceManager.GetString("MyDelegates_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 结束日期不能早于开始日期。 的本地化字符串。
        /// </summary>
        public static string MyDelegates_xaml_3 {
            get {
                return ResourceManager.GetString("MyDelegates_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 确定要挂起选中的流程吗？ 的本地化字符串。
        /// </summary>
        public static string MyManagedFlows_xaml_1 {
            get {
                return ResourceManager.GetString("MyManagedFlows_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 确定要恢复选中的流程吗？ 的本地化字符串。
        /// </summary>
        public static string MyManagedFlows_xaml_2 {
            get {
                return ResourceManager.GetString("MyManagedFlows_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 确定要终止选中的流程吗？ 的本地化字符串。
        /// </summary>
        public static string MyManagedFlows_xaml_3 {
            get {
                return ResourceManager.GetString("MyManagedFlows_xaml_3", resourceCulture);
            }
        }
    }
}
