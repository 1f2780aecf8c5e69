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
        ///   查找类似 编号 的本地化字符串。
        /// </summary>
        public static string SysRole_xaml_3 {
            get {
                return ResourceManager.GetString("SysRole_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 备注 的本地化字符串。
        /// </summary>
        public static string SysRole_xaml_4 {
            get {
                return ResourceManager.GetString("SysRole_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 角色分配用户 的本地化字符串。
        /// </summary>
        public static string SysRole_xaml_5 {
            get {
                return ResourceManager.GetString("SysRole_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 姓名不能为空。 的本地化字符串。
        /// </summary>
        public static string SysUser_1 {
            get {
                return ResourceManager.GetString("SysUser_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 已发送消息： 的本地化字符串。
        /// </summary>
        public static string SysUser_10 {
            get {
                return ResourceManager.GetString("SysUser_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 发送至： 的本地化字符串。
        /// </summary>
        public static string SysUser_11 {
            get {
                return ResourceManager.GetString("SysUser_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 关于安装版权限参考 的本地化字符串。
        /// </summary>
        public static string SysUser_12 {
            get {
                return ResourceManager.GetString("SysUser_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 没有添加该组的权限 的本地化字符串。
        /// </summary>
        public static string SysUser_2 {
            get {
                return ResourceManager.GetString("SysUser_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 e-Mail地址不正确。 的本地化字符串。
        /// </summary>
        public static string SysUser_3 {
            get {
                return ResourceManager.GetString("SysUser_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 手机号不正确。 的本地化字符串。
        /// </summary>
        public static string SysUser_4 {
            get {
                return ResourceManager.GetString("SysUser_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 办公电话不正确。 的本地化字符串。
        /// </summary>
        public static string SysUser_5 {
            get {
                return ResourceManager.GetString("SysUser_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 家庭电话不正确。 的本地化字符串。
        /// </summary>
        public static string SysUser_6 {
            get {
                return ResourceManager.GetString("SysUser_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 QQ号不正确。 的本地化字符串。
        /// </summary>
        public static string SysUser_7 {
            get {
                return ResourceManager.GetString("SysUser_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 (有值时间出错) 的本地化字符串。
        /// </summary>
        public static string SysUser_8 {
            get {
                return ResourceManager.GetString("SysUser_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 (无值时间出错) 的本地化字符串。
        /// </summary>
        public static string SysUser_9 {
            get {
                return ResourceManager.GetString("SysUser_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 编号 的本地化字符串。
        /// </summary>
        public static string SysUser_xaml_1 {
            get {
                return ResourceManager.GetString("SysUser_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 生日 的本地化字符串。
        /// </summary>
        public static string SysUser_xaml_2 {
            get {
                return ResourceManager.GetString("SysUser_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 E-Mail地址 的本地化字符串。
        /// </summary>
        public static string SysUser_xaml_3 {
            get {
                return ResourceManager.GetString("SysUser_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 办公电话 的本地化字符串。
        /// </summary>
        public static string SysUser_xaml_4 {
            get {
                return ResourceManager.GetString("SysUser_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 办公地址 的本地化字符串。
        /// </summary>
        public static string SysUser_xaml_5 {
            get {
                return ResourceManager.GetString("SysUser_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 此项单位不分配用户 的本地化字符串。
        /// </summary>
        public static string SysUser_xaml_6 {
            get {
                return ResourceManager.GetString("SysUser_xaml_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 您不能隶属于您自己 的本地化字符串。
        /// </summary>
        public static string UserEdit_1 {
            get {
                return ResourceManager.GetString("UserEdit_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请选择性别 的本地化字符串。
        /// </summary>
        public static string UserEdit_10 {
            get {
                return ResourceManager.GetString("UserEdit_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 视频 的本地化字符串。
        /// </summary>
        public static string UserEdit_11 {
            get {
                return ResourceManager.GetString("UserEdit_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 音频 的本地化字符串。
        /// </summary>
        public static string UserEdit_12 {
            get {
                return ResourceManager.GetString("UserEdit_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请输入多音字姓名 的本地化字符串。
        /// </summary>
        public static string UserEdit_13 {
            get {
                return ResourceManager.GetString("UserEdit_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请选择性别不能为空 的本地化字符串。
        /// </summary>
        public static string UserEdit_14 {
            get {
                return ResourceManager.GetString("UserEdit_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请联系系统管理员为您分配职位。 的本地化字符串。
        /// </summary>
        public static string UserEdit_15 {
            get {
                return ResourceManager.GetString("UserEdit_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请选择单位。 的本地化字符串。
        /// </summary>
        public static string UserEdit_16 {
            get {
                return ResourceManager.GetString("UserEdit_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Cr 的本地化字符串。
        /// </summary>
        public static string UserEdit_2 {
            get {
                return ResourceManager.GetString("UserEdit_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 职位 的本地化字符串。
        /// </summary>
        public static string UserEdit_22 {
            get {
                return ResourceManager.GetString("UserEdit_22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 职务 的本地化字符串。
        /// </summary>
        public static string UserEdit_23 {
            get {
                return ResourceManager.GetString("UserEdit_23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 备注 的本地化字符串。
        /// </summary>
        public static string UserEdit_3 {
            get {
                return ResourceManager.GetString("UserEdit_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 姓名不能超过15个字符 的本地化字符串。
        /// </summary>
        public static string UserEdit_4 {
            get {
                return ResourceManager.GetString("UserEdit_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 工号不能超过15个字符 的本地化字符串。
        /// </summary>
        public static string UserEdit_5 {
            get {
                return ResourceManager.GetString("UserEdit_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 菜单组 的本地化字符串。
        /// </summary>
        public static string UserEdit_6 {
            get {
                return ResourceManager.GetString("UserEdit_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 员工类型组 的本地化字符串。
        /// </summary>
        public static string UserEdit_7 {
            get {
                return ResourceManager.GetString("UserEdit_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 消息 的本地化字符串。
        /// </summary>
        public static string UserEdit_8 {
            get {
                return ResourceManager.GetString("UserEdit_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 图像 的本地化字符串。
        /// </summary>
        public static string UserEdit_9 {
            get {
                return ResourceManager.GetString("UserEdit_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 编号 的本地化字符串。
        /// </summary>
        public static string UserEdit_xaml_1 {
            get {
                return ResourceManager.GetString("UserEdit_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 生日 的本地化字符串。
        /// </summary>
        public static string UserEdit_xaml_2 {
            get {
                return ResourceManager.GetString("UserEdit_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 办公电话 的本地化字符串。
        /// </summary>
        public static string UserEdit_xaml_3 {
            get {
                return ResourceManager.GetString("UserEdit_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 创建日期 的本地化字符串。
        /// </summary>
        public static string UserEdit_xaml_4 {
            get {
                return ResourceManager.GetString("UserEdit_xaml_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改日期 的本地化字符串。
        /// </summary>
        public static string UserEdit_xaml_5 {
            get {
                return ResourceManager.GetString("UserEdit_xaml_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 用户分组设置 的本地化字符串。
        /// </summary>
        public static string UserGroup_1 {
            get {
                return ResourceManager.GetString("UserGroup_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 关于用户组参考 的本地化字符串。
        /// </summary>
        public static string UserGroup_2 {
            get {
                return ResourceManager.GetString("UserGroup_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 组名称不能为空 的本地化字符串。
        /// </summary>
        public static string UserGroup_3 {
            get {
                return ResourceManager.GetString("UserGroup_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 组名称不能超过15个字符 的本地化字符串。
        /// </summary>
        public static string UserGroup_4 {
            get {
                return ResourceManager.GetString("UserGroup_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请选择用户分组 的本地化字符串。
        /// </summary>
        public static string UserGroup_5 {
            get {
                return ResourceManager.GetString("UserGroup_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 用户名称: 的本地化字符串。
        /// </summary>
        public static string UserName {
            get {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 选择用户 的本地化字符串。
        /// </summary>
        public static string UserSelectDlg_1 {
            get {
                return ResourceManager.GetString("UserSelectDlg_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 预览 的本地化字符串。
        /// </summary>
        public static string UserSelectDlg_2 {
            get {
                return ResourceManager.GetString("UserSelectDlg_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 保存到全局组 的本地化字符串。
        /// </summary>
        public static string UserSelectDlg_3 {
            get {
                return ResourceManager.GetString("UserSelectDlg_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 保存当前结果至系统分组 的本地化字符串。
        /// </summary>
        public static string UserSelectDlg_xaml_1 {
            get {
                return ResourceManager.GetString("UserSelectDlg_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 高级用户设定模式: 的本地化字符串。
        /// </summary>
        public static string UserSelectDlg_xaml_2 {
            get {
                return ResourceManager.GetString("UserSelectDlg_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 如果选中，该设置对所有用户自定义全部有效。 的本地化字符串。
        /// </summary>
        public static string UserSelectDlg_xaml_3 {
            get {
                return ResourceManager.GetString("UserSelectDlg_xaml_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 读取授权文件出错: 的本地化字符串。
        /// </summary>
        public static string ViewLicense_1 {
            get {
                return ResourceManager.GetString("ViewLicense_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 多人358会议 的本地化字符串。
        /// </summary>
        public static string ViewLicense_10 {
            get {
                return ResourceManager.GetString("ViewLicense_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 查看授权书 的本地化字符串。
        /// </summary>
        public static string ViewLicense_2 {
            get {
                return ResourceManager.GetString("ViewLicense_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 【已授权】该授权书仅供参考 的本地化字符串。
        /// </summary>
        public static string ViewLicense_3 {
            get {
                return ResourceManager.GetString("ViewLicense_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 【未授权】未授权用户使用。 的本地化字符串。
        /// </summary>
        public static string ViewLicense_4 {
            get {
                return ResourceManager.GetString("ViewLicense_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 【授权方】: 的本地化字符串。
        /// </summary>
        public static string ViewLicense_5 {
            get {
                return ResourceManager.GetString("ViewLicense_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找授权方名称的本地化字符串。
        /// </summary>
        public static string ViewLicense_6 {
            get {
                return ResourceManager.GetString("ViewLicense_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 无限制版 的本地化字符串。
        /// </summary>
        public static string ViewLicense_7 {
            get {
                return ResourceManager.GetString("ViewLicense_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 办公自动化 的本地化字符串。
        /// </summary>
        public static string ViewLicense_8 {
            get {
                return ResourceManager.GetString("ViewLicense_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 在线通信 的本地化字符串。
        /// </summary>
        public static string ViewLicense_9 {
            get {
                return ResourceManager.GetString("ViewLicense_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 查看授权书 的本地化字符串。
        /// </summary>
        public static string ViewLicense_xaml_1 {
            get {
                return ResourceManager.GetString("ViewLicense_xaml_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 授权时间: 的本地化字符串。
        /// </summary>
        public static string ViewLicense_xaml_2 {
            get {
                return ResourceManager.GetString("ViewLicense_xaml_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 选入部门 的本地化字符串。
        /// </summary>
        public static string WorkAnalysis_1 {
            get {
                return ResourceManager.GetString("WorkAnalysis_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 申请部门 的本地化字符串。
        /// </summary>
        public static string WorkAnalysis_2 {
            get {
                return ResourceManager.GetString("WorkAnalysis_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 所有事务 的本地化字符串。
        /// </summary>
        public static string WorkAnalysis_3 {
            get {
                return ResourceManager.GetString("WorkAnalysis_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 待处理事务 的本地化字符串。
        /// </summary>
        public static string WorkAnalysis_4 {
            get {
                return ResourceManager.GetString("WorkAnalysis_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 已办结事务 的本地化字符串。
        /// </summary>
        public static string WorkAnalysis_5 {
            get {
                return ResourceManager.GetString("WorkAnalysis_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 超时事务 的本地化字符串。
        /// </summary>
        public static string WorkAnalysis_6 {
            get {
                return ResourceManager.GetString("WorkAnalysis_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 预警事务 的本地化字符串。
        /// </summary>
        public static string WorkAnalysis_7 {
            get {
                return ResourceManager.GetString("WorkAnalysis_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 所有事务 的本地化字符串。
        /// </summary>
        public static string WorkSummary_1 {
            get {
                return ResourceManager.GetString("WorkSummary_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 待处理事务 的本地化字符串。
        /// </summary>
        public static string WorkSummary_2 {
            get {
                return ResourceManager.GetString("WorkSummary_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 已办结事务 的本地化字符串。
        /// </summary>
        public static string WorkSummary_3 {
            get {
                return ResourceManager.GetString("WorkSummary_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 预警事务 的本地化字符串。
        /// </summary>
        public static string WorkSummary_4 {
            get {
                return ResourceManager.GetString("WorkSummary_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 超时事务 的本地化字符串。
        /// </summary>
        public static string WorkSummary_5 {
            get {
                return ResourceManager.GetString("WorkSummary_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 接收者 的本地化字符串。
        /// </summary>
        public static string WorkSummary_6 {
            get {
                return ResourceManager.GetString("WorkSummary_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 执行者 的本地化字符串。
        /// </summary>
        public static string WorkSummary_7 {
            get {
                return ResourceManager.GetString("WorkSummary_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 完成者 的本地化字符串。
        /// </summary>
        public static string WorkSummary_8 {
            get {
                return ResourceManager.GetString("WorkSummary_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请输入大于0并且不超过90的数字 的本地化字符串。
        /// </summary>
        public static string WorkTimeSetting_1 {
            get {
                return ResourceManager.GetString("WorkTimeSetting_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请输入01到31的日期值： 的本地化字符串。
        /// </summary>
        public static string WorkTimeSetting_2 {
            get {
                return ResourceManager.GetString("WorkTimeSetting_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请输入01到12的月份值： 的本地化字符串。
        /// </summary>
        public static string WorkTimeSetting_3 {
            get {
                return ResourceManager.GetString("WorkTimeSetting_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请输入小时 的本地化字符串。
        /// </summary>
        public static string WorkTimeSetting_4 {
            get {
                return ResourceManager.GetString("WorkTimeSetting_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 请输入分钟 的本地化字符串。
        /// </summary>
        public static string WorkTimeSetting_5 {
            get {
                return ResourceManager.GetString("WorkTimeSetting_5", resourceCulture);
            }
        }
    }
}
