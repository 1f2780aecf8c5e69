namespace EVTARIA.BPMN.Resource {
    public partial class MainResource {
        
        /// <summary>
        ///   查找类似 没有数据的时候&lt;br&gt;
        ///无权限的时候&lt;br&gt;
        ///出错的时候 的本地化字符串。
        /// </summary>
        public static string AutoNoFixDlg_12 {
            get {
                return ResourceManager.GetString("AutoNoFixDlg_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 (消息)动态加载 的本地化字符串。
        /// </summary>
        public static string AutoNoFixDlg_13 {
            get {
                return ResourceManager.GetString("AutoNoFixDlg_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似还没有优先级 的本地化字符串。
        /// </summary>
        public static string AutoNoFixDlg_2 {
            get {
                return ResourceManager.GetString("AutoNoFixDlg_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似非法的优先级 的本地化字符串。
        /// </summary>
        public static string AutoNoFixDlg_3 {
            get {
                return ResourceManager.GetString("AutoNoFixDlg_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似优先级已经存在 的本地化字符串。
        /// </summary>
        public static string AutoNoFixDlg_4 {
            get {
                return ResourceManager.GetString("AutoNoFixDlg_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似没有右表达式 的本地化字符串。
        /// </summary>
        public static string AutoNoFixDlg_5 {
            get {
                return ResourceManager.GetString("AutoNoFixDlg_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似没有左表达式 的本地化字符串。
        /// </summary>
        public static string AutoNoFixDlg_6 {
            get {
                return ResourceManager.GetString("AutoNoFixDlg_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似没有选择数据 的本地化字符串。
        /// </summary>
        public static string AutoNoFixDlg_7 {
            get {
                return ResourceManager.GetString("AutoNoFixDlg_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似操作符没有选择 的本地化字符串。
        /// </summary>
        public static string AutoNoFixDlg_8 {
            get {
                return ResourceManager.GetString("AutoNoFixDlg_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似是否删除编号： 的本地化字符串。
        /// </summary>
        public static string AutoNoFixDlg_9 {
            get {
                return ResourceManager.GetString("AutoNoFixDlg_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似左表达式 (运算符): 的本地化字符串。
        /// </summary>
        public static string AutoNoFixDlg_xaml_1 {
            get {
                return ResourceManager.GetString("AutoNoFixDlg_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似编辑失败！ 的本地化字符串。
        /// </summary>
        public static string AutoNumList_1 {
            get {
                return ResourceManager.GetString("AutoNumList_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似没有选择数据！ 的本地化字符串。
        /// </summary>
        public static string AutoNumList_2 {
            get {
                return ResourceManager.GetString("AutoNumList_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似是否移除编号： 的本地化字符串。
        /// </summary>
        public static string AutoNumList_3 {
            get {
                return ResourceManager.GetString("AutoNumList_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似消息 的本地化字符串。
        /// </summary>
        public static string AutoNumList_4 {
            get {
                return ResourceManager.GetString("AutoNumList_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似编辑完成！ 的本地化字符串。
        /// </summary>
        public static string AutoNumList_5 {
            get {
                return ResourceManager.GetString("AutoNumList_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似保存成功！ 的本地化字符串。
        /// </summary>
        public static string AutoNumList_6 {
            get {
                return ResourceManager.GetString("AutoNumList_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似自动编号 的本地化字符串。
        /// </summary>
        public static string AutoNumList_7 {
            get {
                return ResourceManager.GetString("AutoNumList_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似强制保存当前数据线成功！ 的本地化字符串。
        /// </summary>
        public static string BaseDataTree_1 {
            get {
                return ResourceManager.GetString("BaseDataTree_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似该业务数据已经存在 的本地化字符串。
        /// </summary>
        public static string BaseDataTree_2 {
            get {
                return ResourceManager.GetString("BaseDataTree_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似业务数据树： 的本地化字符串。
        /// </summary>
        public static string BuziBaseDataControl_xaml_1 {
            get {
                return ResourceManager.GetString("BuziBaseDataControl_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似数据树中的数据已存在 的本地化字符串。
        /// </summary>
        public static string BuziBaseDataList_4 {
            get {
                return ResourceManager.GetString("BuziBaseDataList_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似业务字典管理： 的本地化字符串。
        /// </summary>
        public static string BuziBaseDataList_xaml_1 {
            get {
                return ResourceManager.GetString("BuziBaseDataList_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似业务字典树： 的本地化字符串。
        /// </summary>
        public static string BuziBaseDataList_xaml_2 {
            get {
                return ResourceManager.GetString("BuziBaseDataList_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似数据树中的数据名 的本地化字符串。
        /// </summary>
        public static string BuziBaseDataList_xaml_3 {
            get {
                return ResourceManager.GetString("BuziBaseDataList_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似数据树中的数据值 的本地化字符串。
        /// </summary>
        public static string BuziBaseDataList_xaml_4 {
            get {
                return ResourceManager.GetString("BuziBaseDataList_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似数据树中的数据优先级 的本地化字符串。
        /// </summary>
        public static string BuziBaseDataList_xaml_5 {
            get {
                return ResourceManager.GetString("BuziBaseDataList_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似数据树中的结果集名不能为空 的本地化字符串。
        /// </summary>
        public static string BuziBaseDataQuery_1 {
            get {
                return ResourceManager.GetString("BuziBaseDataQuery_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似数据树中的结果集值不能为空 的本地化字符串。
        /// </summary>
        public static string BuziBaseDataQuery_2 {
            get {
                return ResourceManager.GetString("BuziBaseDataQuery_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似清除日历缓存 的本地化字符串。
        /// </summary>
        public static string Calendars_1 {
            get {
                return ResourceManager.GetString("Calendars_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似清除日历缓存成和功能 的本地化字符串。
        /// </summary>
        public static string Calendars_2 {
            get {
                return ResourceManager.GetString("Calendars_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似日历管理 的本地化字符串。
        /// </summary>
        public static string Calendars_3 {
            get {
                return ResourceManager.GetString("Calendars_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似重载日历缓存 的本地化字符串。
        /// </summary>
        public static string Calendars_4 {
            get {
                return ResourceManager.GetString("Calendars_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似重载日历缓存成功 的本地化字符串。
        /// </summary>
        public static string Calendars_5 {
            get {
                return ResourceManager.GetString("Calendars_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似名称已经存在 的本地化字符串。
        /// </summary>
        public static string CalFieldDlg_1 {
            get {
                return ResourceManager.GetString("CalFieldDlg_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似名字已经存在 的本地化字符串。
        /// </summary>
        public static string CalFieldDlg_2 {
            get {
                return ResourceManager.GetString("CalFieldDlg_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似名字： 的本地化字符串。
        /// </summary>
        public static string CalFieldDlg_xaml_1 {
            get {
                return ResourceManager.GetString("CalFieldDlg_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似取消 的本地化字符串。
        /// </summary>
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似修改分组已存在! 的本地化字符串。
        /// </summary>
        public static string ChangeGroup_1 {
            get {
                return ResourceManager.GetString("ChangeGroup_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似修改分组失败! 的本地化字符串。
        /// </summary>
        public static string ChangeGroup_2 {
            get {
                return ResourceManager.GetString("ChangeGroup_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似请输入确认密码 的本地化字符串。
        /// </summary>
        public static string ChangePassword_1 {
            get {
                return ResourceManager.GetString("ChangePassword_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似请输入新密码 的本地化字符串。
        /// </summary>
        public static string ChangePassword_2 {
            get {
                return ResourceManager.GetString("ChangePassword_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似修改失败！ 的本地化字符串。
        /// </summary>
        public static string ChangePassword_3 {
            get {
                return ResourceManager.GetString("ChangePassword_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似输入两次密码不一致 的本地化字符串。
        /// </summary>
        public static string ChangePassword_4 {
            get {
                return ResourceManager.GetString("ChangePassword_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似修改成功！ 的本地化字符串。
        /// </summary>
        public static string ChangePassword_5 {
            get {
                return ResourceManager.GetString("ChangePassword_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似原登录密码错误 的本地化字符串。
        /// </summary>
        public static string ChangePassword_6 {
            get {
                return ResourceManager.GetString("ChangePassword_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似原口令： 的本地化字符串。
        /// </summary>
        public static string ChangePassword_xaml_1 {
            get {
                return ResourceManager.GetString("ChangePassword_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似确认新口令： 的本地化字符串。
        /// </summary>
        public static string ChangePassword_xaml_2 {
            get {
                return ResourceManager.GetString("ChangePassword_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似新口令： 的本地化字符串。
        /// </summary>
        public static string ChangePassword_xaml_3 {
            get {
                return ResourceManager.GetString("ChangePassword_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似未选择联系人！ 的本地化字符串。
        /// </summary>
        public static string ChatHelper_1 {
            get {
                return ResourceManager.GetString("ChatHelper_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似密码已修改，请重新登录。 的本地化字符串。
        /// </summary>
        public static string ChatPanel_17 {
            get {
                return ResourceManager.GetString("ChatPanel_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似令牌丢失 的本地化字符串。
        /// </summary>
        public static string ChatPanel_18 {
            get {
                return ResourceManager.GetString("ChatPanel_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似重载 的本地化字符串。
        /// </summary>
        public static string ChatPanel_19 {
            get {
                return ResourceManager.GetString("ChatPanel_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似安全受理信息简述： 的本地化字符串。
        /// </summary>
        public static string ChatPanel_xaml_1 {
            get {
                return ResourceManager.GetString("ChatPanel_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似5. 基础数据： 的本地化字符串。
        /// </summary>
        public static string ChatPanel_xaml_10 {
            get {
                return ResourceManager.GetString("ChatPanel_xaml_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似5.1 业务字典树操作： 的本地化字符串。
        /// </summary>
        public static string ChatPanel_xaml_11 {
            get {
                return ResourceManager.GetString("ChatPanel_xaml_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似可以进行业务字典的维护 的本地化字符串。
        /// </summary>
        public static string ChatPanel_xaml_12 {
            get {
                return ResourceManager.GetString("ChatPanel_xaml_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似5.2 业务字典值操作 的本地化字符串。
        /// </summary>
        public static string ChatPanel_xaml_13 {
            get {
                return ResourceManager.GetString("ChatPanel_xaml_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似维护对应业务字典树中的字典值 的本地化字符串。
        /// </summary>
        public static string ChatPanel_xaml_14 {
            get {
                return ResourceManager.GetString("ChatPanel_xaml_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似5.3 业务字典查询管理 的本地化字符串。
        /// </summary>
        public static string ChatPanel_xaml_15 {
            get {
                return ResourceManager.GetString("ChatPanel_xaml_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似为数据树树形显示提供支持 的本地化字符串。
        /// </summary>
        public static string ChatPanel_xaml_16 {
            get {
                return ResourceManager.GetString("ChatPanel_xaml_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似目前支持： 的本地化字符串。
        /// </summary>
        public static string ChatPanel_xaml_2 {
            get {
                return ResourceManager.GetString("ChatPanel_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似一、几大模块: 的本地化字符串。
        /// </summary>
        public static string ChatPanel_xaml_3 {
            get {
                return ResourceManager.GetString("ChatPanel_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似二、强大的数据结搭建和灵活字典 的本地化字符串。
        /// </summary>
        public static string ChatPanel_xaml_4 {
            get {
                return ResourceManager.GetString("ChatPanel_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似三、消息聊天 的本地化字符串。
        /// </summary>
        public static string ChatPanel_xaml_5 {
            get {
                return ResourceManager.GetString("ChatPanel_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似四、工作桌面 的本地化字符串。
        /// </summary>
        public static string ChatPanel_xaml_6 {
            get {
                return ResourceManager.GetString("ChatPanel_xaml_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似五、基础数据配置管理： 的本地化字符串。
        /// </summary>
        public static string ChatPanel_xaml_7 {
            get {
                return ResourceManager.GetString("ChatPanel_xaml_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似六、文档管理 的本地化字符串。
        /// </summary>
        public static string ChatPanel_xaml_8 {
            get {
                return ResourceManager.GetString("ChatPanel_xaml_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似尊敬的用户，欢迎使用工作流实施维护工具！ 的本地化字符串。
        /// </summary>
        public static string ChatPanel_xaml_9 {
            get {
                return ResourceManager.GetString("ChatPanel_xaml_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似业务系统： 的本地化字符串。
        /// </summary>
        public static string ChatRecord_xaml_1 {
            get {
                return ResourceManager.GetString("ChatRecord_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似未登录 的本地化字符串。
        /// </summary>
        public static string ChatWindow_10 {
            get {
                return ResourceManager.GetString("ChatWindow_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似密码修改 的本地化字符串。
        /// </summary>
        public static string ChatWindow_11 {
            get {
                return ResourceManager.GetString("ChatWindow_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似直接登录 的本地化字符串。
        /// </summary>
        public static string ChatWindow_12 {
            get {
                return ResourceManager.GetString("ChatWindow_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似退出 的本地化字符串。
        /// </summary>
        public static string ChatWindow_13 {
            get {
                return ResourceManager.GetString("ChatWindow_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似请重新登录r- 的本地化字符串。
        /// </summary>
        public static string ChatWindow_14 {
            get {
                return ResourceManager.GetString("ChatWindow_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似公共事件 的本地化字符串。
        /// </summary>
        public static string ChatWindow_15 {
            get {
                return ResourceManager.GetString("ChatWindow_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似发送请求 的本地化字符串。
        /// </summary>
        public static string ChatWindow_16 {
            get {
                return ResourceManager.GetString("ChatWindow_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似重登录消息 的本地化字符串。
        /// </summary>
        public static string ChatWindow_17 {
            get {
                return ResourceManager.GetString("ChatWindow_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似正在尝试重新连接 的本地化字符串。
        /// </summary>
        public static string ChatWindow_18 {
            get {
                return ResourceManager.GetString("ChatWindow_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似正常 的本地化字符串。
        /// </summary>
        public static string ChatWindow_19 {
            get {
                return ResourceManager.GetString("ChatWindow_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似异常 的本地化字符串。
        /// </summary>
        public static string ChatWindow_20 {
            get {
                return ResourceManager.GetString("ChatWindow_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似重新链接： 的本地化字符串。
        /// </summary>
        public static string ChatWindow_xaml_1 {
            get {
                return ResourceManager.GetString("ChatWindow_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似登录状态： 的本地化字符串。
        /// </summary>
        public static string ChatWindow_xaml_2 {
            get {
                return ResourceManager.GetString("ChatWindow_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似限制 IP ： 的本地化字符串。
        /// </summary>
        public static string ChatWindow_xaml_3 {
            get {
                return ResourceManager.GetString("ChatWindow_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似当前状态： 的本地化字符串。
        /// </summary>
        public static string ChatWindow_xaml_4 {
            get {
                return ResourceManager.GetString("ChatWindow_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似用户 ID： 的本地化字符串。
        /// </summary>
        public static string ChatWindow_xaml_5 {
            get {
                return ResourceManager.GetString("ChatWindow_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似密令： 的本地化字符串。
        /// </summary>
        public static string ChatWindow_xaml_6 {
            get {
                return ResourceManager.GetString("ChatWindow_xaml_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似生存信息： 的本地化字符串。
        /// </summary>
        public static string ChatWindow_xaml_7 {
            get {
                return ResourceManager.GetString("ChatWindow_xaml_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似服务次数： 的本地化字符串。
        /// </summary>
        public static string ChatWindow_xaml_8 {
            get {
                return ResourceManager.GetString("ChatWindow_xaml_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似发生次数： 的本地化字符串。
        /// </summary>
        public static string ChatWindow_xaml_9 {
            get {
                return ResourceManager.GetString("ChatWindow_xaml_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似请选择打开的联系人 的本地化字符串。
        /// </summary>
        public static string ChooseChaters_1 {
            get {
                return ResourceManager.GetString("ChooseChaters_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似没有选择联系人 的本地化字符串。
        /// </summary>
        public static string ChooseChaters_2 {
            get {
                return ResourceManager.GetString("ChooseChaters_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似选择联系人群发 的本地化字符串。
        /// </summary>
        public static string ChooseChaters_3 {
            get {
                return ResourceManager.GetString("ChooseChaters_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似抱歉，您没有权限填写该试卷 的本地化字符串。
        /// </summary>
        public static string ChooseQuestionnairePeople_7 {
            get {
                return ResourceManager.GetString("ChooseQuestionnairePeople_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似问卷添加 的本地化字符串。
        /// </summary>
        public static string ChooseQuestionnairePeople_8 {
            get {
                return ResourceManager.GetString("ChooseQuestionnairePeople_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似确认 的本地化字符串。
        /// </summary>
        public static string ChooseQuestionnairePeople_xaml_1 {
            get {
                return ResourceManager.GetString("ChooseQuestionnairePeople_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似备注： 的本地化字符串。
        /// </summary>
        public static string ChooseQuestionnairePeople_xaml_2 {
            get {
                return ResourceManager.GetString("ChooseQuestionnairePeople_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似请选择需要问卷的接听员 的本地化字符串。
        /// </summary>
        public static string ChooseQuestionnairePeople_xaml_3 {
            get {
                return ResourceManager.GetString("ChooseQuestionnairePeople_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似    联系方式： 的本地化字符串。
        /// </summary>
        public static string ChooseQuestionnairePeople_xaml_4 {
            get {
                return ResourceManager.GetString("ChooseQuestionnairePeople_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似    单位：    部门： 的本地化字符串。
        /// </summary>
        public static string ChooseQuestionnairePeople_xaml_5 {
            get {
                return ResourceManager.GetString("ChooseQuestionnairePeople_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似    姓名：    工号： 的本地化字符串。
        /// </summary>
        public static string ChooseQuestionnairePeople_xaml_6 {
            get {
                return ResourceManager.GetString("ChooseQuestionnairePeople_xaml_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似未登录 的本地化字符串。
        /// </summary>
        public static string CommonHelper_1 {
            get {
                return ResourceManager.GetString("CommonHelper_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似我的联系人 的本地化字符串。
        /// </summary>
        public static string ContactGroup_1 {
            get {
                return ResourceManager.GetString("ContactGroup_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似流程控制线属性 的本地化字符串。
        /// </summary>
        public static string Container_1 {
            get {
                return ResourceManager.GetString("Container_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似作业： 的本地化字符串。
        /// </summary>
        public static string Container_2 {
            get {
                return ResourceManager.GetString("Container_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似子流程： 的本地化字符串。
        /// </summary>
        public static string Container_3 {
            get {
                return ResourceManager.GetString("Container_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似左路由控制项： 的本地化字符串。
        /// </summary>
        public static string Container_4 {
            get {
                return ResourceManager.GetString("Container_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似右路由控制项： 的本地化字符串。
        /// </summary>
        public static string Container_5 {
            get {
                return ResourceManager.GetString("Container_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似预警： 的本地化字符串。
        /// </summary>
        public static string Container_6 {
            get {
                return ResourceManager.GetString("Container_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似消息： 的本地化字符串。
        /// </summary>
        public static string Container_7 {
            get {
                return ResourceManager.GetString("Container_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似请重新选择需要复制的地方 的本地化字符串。
        /// </summary>
        public static string ControlDataSource_1 {
            get {
                return ResourceManager.GetString("ControlDataSource_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似发布成功！ 的本地化字符串。
        /// </summary>
        public static string ControlDataSource_2 {
            get {
                return ResourceManager.GetString("ControlDataSource_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似发布失败！ 的本地化字符串。
        /// </summary>
        public static string ControlDataSource_3 {
            get {
                return ResourceManager.GetString("ControlDataSource_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似添加成功！ 的本地化字符串。
        /// </summary>
        public static string ControlDataSource_4 {
            get {
                return ResourceManager.GetString("ControlDataSource_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似添加失败！ 的本地化字符串。
        /// </summary>
        public static string ControlDataSource_5 {
            get {
                return ResourceManager.GetString("ControlDataSource_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似粘贴式发布成功！ 的本地化字符串。
        /// </summary>
        public static string ControlDataSource_6 {
            get {
                return ResourceManager.GetString("ControlDataSource_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似没有选择需要复制的地方 的本地化字符串。
        /// </summary>
        public static string ControlDataSource_7 {
            get {
                return ResourceManager.GetString("ControlDataSource_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似编辑完成！ 的本地化字符串。
        /// </summary>
        public static string ControlDataType_1 {
            get {
                return ResourceManager.GetString("ControlDataType_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似编辑失败！ 的本地化字符串。
        /// </summary>
        public static string ControlDataType_2 {
            get {
                return ResourceManager.GetString("ControlDataType_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似保存成功！ 的本地化字符串。
        /// </summary>
        public static string ControlDataType_3 {
            get {
                return ResourceManager.GetString("ControlDataType_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似保存失败！ 的本地化字符串。
        /// </summary>
        public static string ControlDataType_4 {
            get {
                return ResourceManager.GetString("ControlDataType_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似名称已经存在！ 的本地化字符串。
        /// </summary>
        public static string ControlDataType_5 {
            get {
                return ResourceManager.GetString("ControlDataType_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似没有输入数据！ 的本地化字符串。
        /// </summary>
        public static string ControlDataType_6 {
            get {
                return ResourceManager.GetString("ControlDataType_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似保存完成！ 的本地化字符串。
        /// </summary>
        public static string ControlDataType_7 {
            get {
                return ResourceManager.GetString("ControlDataType_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似已经在树中添加了：你不能重复添加：&lt;br&gt;
        ///1：可能是你的路径的名称有重复&lt;br&gt;
        ///2：可能你选择的流程路径不是你当前选中的流程路径或数据类型路径 的本地化字符串。
        /// </summary>
        public static string ControlDataType_8 {
            get {
                return ResourceManager.GetString("ControlDataType_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似0： 的本地化字符串。
        /// </summary>
        public static string DataTree_xaml_1 {
            get {
                return ResourceManager.GetString("DataTree_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似1： 的本地化字符串。
        /// </summary>
        public static string DataTree_xaml_2 {
            get {
                return ResourceManager.GetString("DataTree_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似字段名称已经存在 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_1 {
            get {
                return ResourceManager.GetString("DataTypeDlg_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似业务字典查询名称已经存在 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_2 {
            get {
                return ResourceManager.GetString("DataTypeDlg_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似删除成功！ 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_3 {
            get {
                return ResourceManager.GetString("DataTypeDlg_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似存储类型： 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_30 {
            get {
                return ResourceManager.GetString("DataTypeDlg_30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似删除失败！ 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_4 {
            get {
                return ResourceManager.GetString("DataTypeDlg_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似优先级为： 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_5 {
            get {
                return ResourceManager.GetString("DataTypeDlg_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似优先级的数据不存在！ 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_6 {
            get {
                return ResourceManager.GetString("DataTypeDlg_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似且路径为： 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_7 {
            get {
                return ResourceManager.GetString("DataTypeDlg_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似之后的数据都重置！ 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_8 {
            get {
                return ResourceManager.GetString("DataTypeDlg_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似正在删除数据请稍等〜〜〜 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_9 {
            get {
                return ResourceManager.GetString("DataTypeDlg_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似初始值： 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_1 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似数据节点名称: 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_10 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似优先级 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_11 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似备注： 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_12 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似查询名称： 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_13 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似字段名称: 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_14 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似字段类型: 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_15 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似长度: 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_16 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似数据说明： 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_17 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似流程路径表达式： 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_18 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似优先级路径: 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_19 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似分类： 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_2 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似优先级: 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_20 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似字典全称： 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_3 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似数据模型： 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_4 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似数据类型： 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_5 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似排序路径: 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_6 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似结果集路径: 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_7 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似数据查询节点名称: 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_8 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似优先级值: 的本地化字符串。
        /// </summary>
        public static string DataTypeDlg_xaml_9 {
            get {
                return ResourceManager.GetString("DataTypeDlg_xaml_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似日期不正确！请重新输入 的本地化字符串。
        /// </summary>
        public static string DateConverter_1 {
            get {
                return ResourceManager.GetString("DateConverter_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似本月 的本地化字符串。
        /// </summary>
        public static string DateConverter_2 {
            get {
                return ResourceManager.GetString("DateConverter_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似本年 的本地化字符串。
        /// </summary>
        public static string DateConverter_3 {
            get {
                return ResourceManager.GetString("DateConverter_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似今天 的本地化字符串。
        /// </summary>
        public static string DateConverter_4 {
            get {
                return ResourceManager.GetString("DateConverter_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似年 的本地化字符串。
        /// </summary>
        public static string DateConverter_5 {
            get {
                return ResourceManager.GetString("DateConverter_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似年月 的本地化字符串。
        /// </summary>
        public static string DateConverter_6 {
            get {
                return ResourceManager.GetString("DateConverter_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似年月日 的本地化字符串。
        /// </summary>
        public static string DateConverter_7 {
            get {
                return ResourceManager.GetString("DateConverter_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似年月日时 的本地化字符串。
        /// </summary>
        public static string DateConverter_8 {
            get {
                return ResourceManager.GetString("DateConverter_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似年月日时分 的本地化字符串。
        /// </summary>
        public static string DateConverter_9 {
            get {
                return ResourceManager.GetString("DateConverter_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似是否更新数据连接： 的本地化字符串。
        /// </summary>
        public static string DBConnectionDlg_3 {
            get {
                return ResourceManager.GetString("DBConnectionDlg_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似更新成功： 的本地化字符串。
        /// </summary>
        public static string DBConnectionDlg_4 {
            get {
                return ResourceManager.GetString("DBConnectionDlg_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似更新失败： 的本地化字符串。
        /// </summary>
        public static string DBConnectionDlg_5 {
            get {
                return ResourceManager.GetString("DBConnectionDlg_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似请选择需要更新的数据连接！ 的本地化字符串。
        /// </summary>
        public static string DBConnectionDlg_6 {
            get {
                return ResourceManager.GetString("DBConnectionDlg_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似连接名称: 的本地化字符串。
        /// </summary>
        public static string DBConnectionDlg_xaml_1 {
            get {
                return ResourceManager.GetString("DBConnectionDlg_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似连接字符串: 的本地化字符串。
        /// </summary>
        public static string DBConnectionDlg_xaml_2 {
            get {
                return ResourceManager.GetString("DBConnectionDlg_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似同步数据库连接配置信息更新失败！ 的本地化字符串。
        /// </summary>
        public static string DBConnectionList_2 {
            get {
                return ResourceManager.GetString("DBConnectionList_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似业务数据管理 的本地化字符串。
        /// </summary>
        public static string DBConnectionList_xaml_1 {
            get {
                return ResourceManager.GetString("DBConnectionList_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似权限表 的本地化字符串。
        /// </summary>
        public static string DBList_1 {
            get {
                return ResourceManager.GetString("DBList_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似还没有选择需要导出的内容 的本地化字符串。
        /// </summary>
        public static string DBList_10 {
            get {
                return ResourceManager.GetString("DBList_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似列表导出完成！ 的本地化字符串。
        /// </summary>
        public static string DBList_11 {
            get {
                return ResourceManager.GetString("DBList_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似列表导出失败: 的本地化字符串。
        /// </summary>
        public static string DBList_12 {
            get {
                return ResourceManager.GetString("DBList_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似对方已被移除 的本地化字符串。
        /// </summary>
        public static string DBList_13 {
            get {
                return ResourceManager.GetString("DBList_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似请选择需要验证的数据！ 的本地化字符串。
        /// </summary>
        public static string DBList_14 {
            get {
                return ResourceManager.GetString("DBList_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似重置查询条件 的本地化字符串。
        /// </summary>
        public static string DBList_15 {
            get {
                return ResourceManager.GetString("DBList_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似适用后台的查询表达式 的本地化字符串。
        /// </summary>
        public static string DBList_16 {
            get {
                return ResourceManager.GetString("DBList_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似没有查询条件！ 的本地化字符串。
        /// </summary>
        public static string DBList_17 {
            get {
                return ResourceManager.GetString("DBList_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似业务字典表 的本地化字符串。
        /// </summary>
        public static string DBList_2 {
            get {
                return ResourceManager.GetString("DBList_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似开始页： 的本地化字符串。
        /// </summary>
        public static string DBList_20 {
            get {
                return ResourceManager.GetString("DBList_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似页数总计： 的本地化字符串。
        /// </summary>
        public static string DBList_21 {
            get {
                return ResourceManager.GetString("DBList_21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似每页数： 的本地化字符串。
        /// </summary>
        public static string DBList_22 {
            get {
                return ResourceManager.GetString("DBList_22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似总数： 的本地化字符串。
        /// </summary>
        public static string DBList_23 {
            get {
                return ResourceManager.GetString("DBList_23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似同步成功！ 的本地化字符串。
        /// </summary>
        public static string DBList_29 {
            get {
                return ResourceManager.GetString("DBList_29", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似业务数据树 的本地化字符串。
        /// </summary>
        public static string DBList_3 {
            get {
                return ResourceManager.GetString("DBList_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似删除好友？ 的本地化字符串。
        /// </summary>
        public static string DBList_30 {
            get {
                return ResourceManager.GetString("DBList_30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似仅限纯数字 的本地化字符串。
        /// </summary>
        public static string DBList_4 {
            get {
                return ResourceManager.GetString("DBList_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似不能为空 的本地化字符串。
        /// </summary>
        public static string DBList_5 {
            get {
                return ResourceManager.GetString("DBList_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似超出长度 的本地化字符串。
        /// </summary>
        public static string DBList_6 {
            get {
                return ResourceManager.GetString("DBList_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似列进入 的本地化字符串。
        /// </summary>
        public static string DBList_7 {
            get {
                return ResourceManager.GetString("DBList_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似行选中 的本地化字符串。
        /// </summary>
        public static string DBList_8 {
            get {
                return ResourceManager.GetString("DBList_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似删除联系人 的本地化字符串。
        /// </summary>
        public static string DBList_9 {
            get {
                return ResourceManager.GetString("DBList_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似数据表： 的本地化字符串。
        /// </summary>
        public static string DBList_xaml_1 {
            get {
                return ResourceManager.GetString("DBList_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似重置： 的本地化字符串。
        /// </summary>
        public static string DBList_xaml_2 {
            get {
                return ResourceManager.GetString("DBList_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似＋ 查询条件 的本地化字符串。
        /// </summary>
        public static string DBList_xaml_3 {
            get {
                return ResourceManager.GetString("DBList_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似确认 的本地化字符串。
        /// </summary>
        public static string DBList_xaml_4 {
            get {
                return ResourceManager.GetString("DBList_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似取消 的本地化字符串。
        /// </summary>
        public static string DBList_xaml_5 {
            get {
                return ResourceManager.GetString("DBList_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似《 值  》 的本地化字符串。
        /// </summary>
        public static string DBList_xaml_6 {
            get {
                return ResourceManager.GetString("DBList_xaml_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似样例： 的本地化字符串。
        /// </summary>
        public static string DBList_xaml_7 {
            get {
                return ResourceManager.GetString("DBList_xaml_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似数据路径： 的本地化字符串。
        /// </summary>
        public static string DBPathSelector_1 {
            get {
                return ResourceManager.GetString("DBPathSelector_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似数据名称： 的本地化字符串。
        /// </summary>
        public static string DBPathSelector_2 {
            get {
                return ResourceManager.GetString("DBPathSelector_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似数据值： 的本地化字符串。
        /// </summary>
        public static string DBPathSelector_3 {
            get {
                return ResourceManager.GetString("DBPathSelector_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似优先级： 的本地化字符串。
        /// </summary>
        public static string DBPathSelector_4 {
            get {
                return ResourceManager.GetString("DBPathSelector_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似取消 的本地化字符串。
        /// </summary>
        public static string Default_xaml_1 {
            get {
                return ResourceManager.GetString("Default_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似确认 的本地化字符串。
        /// </summary>
        public static string Default_xaml_2 {
            get {
                return ResourceManager.GetString("Default_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似设置完成！ 的本地化字符串。
        /// </summary>
        public static string DeskSettingDlg_1 {
            get {
                return ResourceManager.GetString("DeskSettingDlg_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似设置失败！ 的本地化字符串。
        /// </summary>
        public static string DeskSettingDlg_2 {
            get {
                return ResourceManager.GetString("DeskSettingDlg_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似第 {0} 行： 的本地化字符串。
        /// </summary>
        public static string DeskSettingDlg_3 {
            get {
                return ResourceManager.GetString("DeskSettingDlg_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似保存成功 的本地化字符串。
        /// </summary>
        public static string DM_FolderPermission_1 {
            get {
                return ResourceManager.GetString("DM_FolderPermission_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似保存失败 的本地化字符串。
        /// </summary>
        public static string DM_FolderPermission_2 {
            get {
                return ResourceManager.GetString("DM_FolderPermission_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似没有找到该路径的权限！ 的本地化字符串。
        /// </summary>
        public static string DM_FolderPermission_3 {
            get {
                return ResourceManager.GetString("DM_FolderPermission_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似权限更新 的本地化字符串。
        /// </summary>
        public static string DM_FolderPermission_4 {
            get {
                return ResourceManager.GetString("DM_FolderPermission_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似确定 的本地化字符串。
        /// </summary>
        public static string DM_Notice_1 {
            get {
                return ResourceManager.GetString("DM_Notice_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似关闭 的本地化字符串。
        /// </summary>
        public static string DM_Notice_2 {
            get {
                return ResourceManager.GetString("DM_Notice_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似文档信息 的本地化字符串。
        /// </summary>
        public static string DM_Notice_3 {
            get {
                return ResourceManager.GetString("DM_Notice_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似未登录 的本地化字符串。
        /// </summary>
        public static string DocumentList_1 {
            get {
                return ResourceManager.GetString("DocumentList_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似编辑完成！ 的本地化字符串。
        /// </summary>
        public static string DocumentList_10 {
            get {
                return ResourceManager.GetString("DocumentList_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似您没有操作该文件夹的权限 的本地化字符串。
        /// </summary>
        public static string DocumentList_11 {
            get {
                return ResourceManager.GetString("DocumentList_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似请输入文件名： 的本地化字符串。
        /// </summary>
        public static string DocumentList_12 {
            get {
                return ResourceManager.GetString("DocumentList_12", resourceCulture);
            }
        }
    }
}
