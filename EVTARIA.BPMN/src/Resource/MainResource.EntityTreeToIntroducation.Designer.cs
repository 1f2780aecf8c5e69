namespace EVTARIA.BPMN.Resource {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    public partial class MainResource {
        
        public static string EntityTree_xaml_12 {
            get {
                return MainResource.ResourceManager.GetString("EntityTree_xaml_12", resourceCulture);
            }
        }
        
        public static string EntityTree_xaml_13 {
            get {
                return MainResource.ResourceManager.GetString("EntityTree_xaml_13", resourceCulture);
            }
        }
        
        public static string EntityTree_xaml_2 {
            get {
                return MainResource.ResourceManager.GetString("EntityTree_xaml_2", resourceCulture);
            }
        }
        
        public static string EntityTree_xaml_3 {
            get {
                return MainResource.ResourceManager.GetString("EntityTree_xaml_3", resourceCulture);
            }
        }
        
        public static string EntityTree_xaml_4 {
            get {
                return MainResource.ResourceManager.GetString("EntityTree_xaml_4", resourceCulture);
            }
        }
        
        public static string EntityTree_xaml_5 {
            get {
                return MainResource.ResourceManager.GetString("EntityTree_xaml_5", resourceCulture);
            }
        }
        
        public static string EntityTree_xaml_6 {
            get {
                return MainResource.ResourceManager.GetString("EntityTree_xaml_6", resourceCulture);
            }
        }
        
        public static string EntityTree_xaml_7 {
            get {
                return MainResource.ResourceManager.GetString("EntityTree_xaml_7", resourceCulture);
            }
        }
        
        public static string EntityTree_xaml_8 {
            get {
                return MainResource.ResourceManager.GetString("EntityTree_xaml_8", resourceCulture);
            }
        }
        
        public static string EntityTree_xaml_9 {
            get {
                return MainResource.ResourceManager.GetString("EntityTree_xaml_9", resourceCulture);
            }
        }
        
        public static string FlowDesign_1 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_1", resourceCulture);
            }
        }
        
        public static string FlowDesign_10 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_10", resourceCulture);
            }
        }
        
        public static string FlowDesign_11 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_11", resourceCulture);
            }
        }
        
        public static string FlowDesign_12 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_12", resourceCulture);
            }
        }
        
        public static string FlowDesign_13 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_13", resourceCulture);
            }
        }
        
        public static string FlowDesign_14 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_14", resourceCulture);
            }
        }
        
        public static string FlowDesign_15 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_15", resourceCulture);
            }
        }
        
        public static string FlowDesign_16 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_16", resourceCulture);
            }
        }
        
        public static string FlowDesign_17 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_17", resourceCulture);
            }
        }
        
        public static string FlowDesign_18 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_18", resourceCulture);
            }
        }
        
        public static string FlowDesign_19 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_19", resourceCulture);
            }
        }
        
        public static string FlowDesign_2 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_2", resourceCulture);
            }
        }
        
        public static string FlowDesign_20 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_20", resourceCulture);
            }
        }
        
        public static string FlowDesign_21 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_21", resourceCulture);
            }
        }
        
        public static string FlowDesign_22 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_22", resourceCulture);
            }
        }
        
        public static string FlowDesign_23 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_23", resourceCulture);
            }
        }
        
        public static string FlowDesign_24 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_24", resourceCulture);
            }
        }
        
        public static string FlowDesign_25 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_25", resourceCulture);
            }
        }
        
        public static string FlowDesign_26 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_26", resourceCulture);
            }
        }
        
        public static string FlowDesign_27 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_27", resourceCulture);
            }
        }
        
        public static string FlowDesign_28 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_28", resourceCulture);
            }
        }
        
        public static string FlowDesign_29 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_29", resourceCulture);
            }
        }
        
        public static string FlowDesign_3 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_3", resourceCulture);
            }
        }
        
        public static string FlowDesign_30 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_30", resourceCulture);
            }
        }
        
        public static string FlowDesign_31 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_31", resourceCulture);
            }
        }
        
        public static string FlowDesign_32 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_32", resourceCulture);
            }
        }
        
        public static string FlowDesign_33 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_33", resourceCulture);
            }
        }
        
        public static string FlowDesign_34 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_34", resourceCulture);
            }
        }
        
        public static string FlowDesign_35 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_35", resourceCulture);
            }
        }
        
        public static string FlowDesign_36 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_36", resourceCulture);
            }
        }
        
        public static string FlowDesign_37 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_37", resourceCulture);
            }
        }
        
        public static string FlowDesign_4 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_4", resourceCulture);
            }
        }
        
        public static string FlowDesign_43 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_43", resourceCulture);
            }
        }
        
        public static string FlowDesign_44 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_44", resourceCulture);
            }
        }
        
        public static string FlowDesign_45 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_45", resourceCulture);
            }
        }
        
        public static string FlowDesign_5 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_5", resourceCulture);
            }
        }
        
        public static string FlowDesign_6 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_6", resourceCulture);
            }
        }
        
        public static string FlowDesign_7 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_7", resourceCulture);
            }
        }
        
        public static string FlowDesign_8 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_8", resourceCulture);
            }
        }
        
        public static string FlowDesign_9 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_9", resourceCulture);
            }
        }
        
        public static string FlowDesign_xaml_1 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_xaml_1", resourceCulture);
            }
        }
        
        public static string FlowDesign_xaml_2 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_xaml_2", resourceCulture);
            }
        }
        
        public static string FlowDesign_xaml_3 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_xaml_3", resourceCulture);
            }
        }
        
        public static string FlowDesign_xaml_4 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_xaml_4", resourceCulture);
            }
        }
        
        public static string FlowDesign_xaml_5 {
            get {
                return MainResource.ResourceManager.GetString("FlowDesign_xaml_5", resourceCulture);
            }
        }
        
        public static string FlowGroup_1 {
            get {
                return MainResource.ResourceManager.GetString("FlowGroup_1", resourceCulture);
            }
        }
        
        public static string FlowGroup_2 {
            get {
                return MainResource.ResourceManager.GetString("FlowGroup_2", resourceCulture);
            }
        }
        
        public static string FlowGroup_3 {
            get {
                return MainResource.ResourceManager.GetString("FlowGroup_3", resourceCulture);
            }
        }
        
        public static string FlowGroup_4 {
            get {
                return MainResource.ResourceManager.GetString("FlowGroup_4", resourceCulture);
            }
        }
        
        public static string FlowGroup_5 {
            get {
                return MainResource.ResourceManager.GetString("FlowGroup_5", resourceCulture);
            }
        }
        
        public static string FlowList_1 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_1", resourceCulture);
            }
        }
        
        public static string FlowList_10 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_10", resourceCulture);
            }
        }
        
        public static string FlowList_11 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_11", resourceCulture);
            }
        }
        
        public static string FlowList_12 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_12", resourceCulture);
            }
        }
        
        public static string FlowList_13 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_13", resourceCulture);
            }
        }
        
        public static string FlowList_14 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_14", resourceCulture);
            }
        }
        
        public static string FlowList_15 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_15", resourceCulture);
            }
        }
        
        public static string FlowList_16 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_16", resourceCulture);
            }
        }
        
        public static string FlowList_2 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_2", resourceCulture);
            }
        }
        
        public static string FlowList_24 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_24", resourceCulture);
            }
        }
        
        public static string FlowList_25 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_25", resourceCulture);
            }
        }
        
        public static string FlowList_3 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_3", resourceCulture);
            }
        }
        
        public static string FlowList_4 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_4", resourceCulture);
            }
        }
        
        public static string FlowList_5 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_5", resourceCulture);
            }
        }
        
        public static string FlowList_6 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_6", resourceCulture);
            }
        }
        
        public static string FlowList_7 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_7", resourceCulture);
            }
        }
        
        public static string FlowList_8 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_8", resourceCulture);
            }
        }
        
        public static string FlowList_9 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_9", resourceCulture);
            }
        }
        
        public static string FlowList_xaml_1 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_xaml_1", resourceCulture);
            }
        }
        
        public static string FlowList_xaml_2 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_xaml_2", resourceCulture);
            }
        }
        
        public static string FlowList_xaml_3 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_xaml_3", resourceCulture);
            }
        }
        
        public static string FlowList_xaml_4 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_xaml_4", resourceCulture);
            }
        }
        
        public static string FlowList_xaml_5 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_xaml_5", resourceCulture);
            }
        }
        
        public static string FlowList_xaml_6 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_xaml_6", resourceCulture);
            }
        }
        
        public static string FlowList_xaml_7 {
            get {
                return MainResource.ResourceManager.GetString("FlowList_xaml_7", resourceCulture);
            }
        }
        
        public static string FM_ActivityProperty_1 {
            get {
                return MainResource.ResourceManager.GetString("FM_ActivityProperty_1", resourceCulture);
            }
        }
        
        public static string FM_ActivityProperty_2 {
            get {
                return MainResource.ResourceManager.GetString("FM_ActivityProperty_2", resourceCulture);
            }
        }
        
        public static string FM_ActivityProperty_3 {
            get {
                return MainResource.ResourceManager.GetString("FM_ActivityProperty_3", resourceCulture);
            }
        }
        
        public static string FM_ActivityProperty_4 {
            get {
                return MainResource.ResourceManager.GetString("FM_ActivityProperty_4", resourceCulture);
            }
        }
        
        public static string FM_AdapterMapping_1 {
            get {
                return MainResource.ResourceManager.GetString("FM_AdapterMapping_1", resourceCulture);
            }
        }
        
        public static string FM_Flow_1 {
            get {
                return MainResource.ResourceManager.GetString("FM_Flow_1", resourceCulture);
            }
        }
        
        public static string FM_Flow_10 {
            get {
                return MainResource.ResourceManager.GetString("FM_Flow_10", resourceCulture);
            }
        }
        
        public static string FM_Flow_2 {
            get {
                return MainResource.ResourceManager.GetString("FM_Flow_2", resourceCulture);
            }
        }
        
        public static string FM_Flow_3 {
            get {
                return MainResource.ResourceManager.GetString("FM_Flow_3", resourceCulture);
            }
        }
        
        public static string FM_Flow_4 {
            get {
                return MainResource.ResourceManager.GetString("FM_Flow_4", resourceCulture);
            }
        }
        
        public static string FM_Flow_5 {
            get {
                return MainResource.ResourceManager.GetString("FM_Flow_5", resourceCulture);
            }
        }
        
        public static string FM_Flow_6 {
            get {
                return MainResource.ResourceManager.GetString("FM_Flow_6", resourceCulture);
            }
        }
        
        public static string FM_Flow_7 {
            get {
                return MainResource.ResourceManager.GetString("FM_Flow_7", resourceCulture);
            }
        }
        
        public static string FM_Flow_8 {
            get {
                return MainResource.ResourceManager.GetString("FM_Flow_8", resourceCulture);
            }
        }
        
        public static string FM_Flow_9 {
            get {
                return MainResource.ResourceManager.GetString("FM_Flow_9", resourceCulture);
            }
        }
        
        public static string FolderDlg_1 {
            get {
                return MainResource.ResourceManager.GetString("FolderDlg_1", resourceCulture);
            }
        }
        
        public static string FolderPermissionDlg_1 {
            get {
                return MainResource.ResourceManager.GetString("FolderPermissionDlg_1", resourceCulture);
            }
        }
        
        public static string FolderPermissionDlg_10 {
            get {
                return MainResource.ResourceManager.GetString("FolderPermissionDlg_10", resourceCulture);
            }
        }
        
        public static string FolderPermissionDlg_11 {
            get {
                return MainResource.ResourceManager.GetString("FolderPermissionDlg_11", resourceCulture);
            }
        }
        
        public static string FolderPermissionDlg_12 {
            get {
                return MainResource.ResourceManager.GetString("FolderPermissionDlg_12", resourceCulture);
            }
        }
        
        public static string FolderPermissionDlg_13 {
            get {
                return MainResource.ResourceManager.GetString("FolderPermissionDlg_13", resourceCulture);
            }
        }
        
        public static string FolderPermissionDlg_14 {
            get {
                return MainResource.ResourceManager.GetString("FolderPermissionDlg_14", resourceCulture);
            }
        }
        
        public static string FolderPermissionDlg_2 {
            get {
                return MainResource.ResourceManager.GetString("FolderPermissionDlg_2", resourceCulture);
            }
        }
        
        public static string FolderPermissionDlg_3 {
            get {
                return MainResource.ResourceManager.GetString("FolderPermissionDlg_3", resourceCulture);
            }
        }
        
        public static string FolderPermissionDlg_4 {
            get {
                return MainResource.ResourceManager.GetString("FolderPermissionDlg_4", resourceCulture);
            }
        }
        
        public static string FolderPermissionDlg_5 {
            get {
                return MainResource.ResourceManager.GetString("FolderPermissionDlg_5", resourceCulture);
            }
        }
        
        public static string FolderPermissionDlg_6 {
            get {
                return MainResource.ResourceManager.GetString("FolderPermissionDlg_6", resourceCulture);
            }
        }
        
        public static string FolderPermissionDlg_7 {
            get {
                return MainResource.ResourceManager.GetString("FolderPermissionDlg_7", resourceCulture);
            }
        }
        
        public static string FolderPermissionDlg_8 {
            get {
                return MainResource.ResourceManager.GetString("FolderPermissionDlg_8", resourceCulture);
            }
        }
        
        public static string FolderPermissionDlg_9 {
            get {
                return MainResource.ResourceManager.GetString("FolderPermissionDlg_9", resourceCulture);
            }
        }
        
        public static string FolderPermissionDlg_xaml_1 {
            get {
                return MainResource.ResourceManager.GetString("FolderPermissionDlg_xaml_1", resourceCulture);
            }
        }
        
        public static string FolderTree_1 {
            get {
                return MainResource.ResourceManager.GetString("FolderTree_1", resourceCulture);
            }
        }
        
        public static string FolderTree_xaml_1 {
            get {
                return MainResource.ResourceManager.GetString("FolderTree_xaml_1", resourceCulture);
            }
        }
        
        public static string FolderTree_xaml_2 {
            get {
                return MainResource.ResourceManager.GetString("FolderTree_xaml_2", resourceCulture);
            }
        }
        
        public static string FolderTree_xaml_3 {
            get {
                return MainResource.ResourceManager.GetString("FolderTree_xaml_3", resourceCulture);
            }
        }
        
        public static string FormEntityTree_1 {
            get {
                return MainResource.ResourceManager.GetString("FormEntityTree_1", resourceCulture);
            }
        }
        
        public static string FormEntityTree_2 {
            get {
                return MainResource.ResourceManager.GetString("FormEntityTree_2", resourceCulture);
            }
        }
        
        public static string FormEntityTree_5 {
            get {
                return MainResource.ResourceManager.GetString("FormEntityTree_5", resourceCulture);
            }
        }
        
        public static string FormEntityTree_xaml_1 {
            get {
                return MainResource.ResourceManager.GetString("FormEntityTree_xaml_1", resourceCulture);
            }
        }
        
        public static string FormEntityTree_xaml_2 {
            get {
                return MainResource.ResourceManager.GetString("FormEntityTree_xaml_2", resourceCulture);
            }
        }
        
        public static string FormEntityTree_xaml_3 {
            get {
                return MainResource.ResourceManager.GetString("FormEntityTree_xaml_3", resourceCulture);
            }
        }
        
        public static string FormEntityTree_xaml_4 {
            get {
                return MainResource.ResourceManager.GetString("FormEntityTree_xaml_4", resourceCulture);
            }
        }
        
        public static string FormEntityTree_xaml_5 {
            get {
                return MainResource.ResourceManager.GetString("FormEntityTree_xaml_5", resourceCulture);
            }
        }
        
        public static string FormEntityTree_xaml_6 {
            get {
                return MainResource.ResourceManager.GetString("FormEntityTree_xaml_6", resourceCulture);
            }
        }
        
        public static string FormEntityTree_xaml_7 {
            get {
                return MainResource.ResourceManager.GetString("FormEntityTree_xaml_7", resourceCulture);
            }
        }
        
        public static string FormList_1 {
            get {
                return MainResource.ResourceManager.GetString("FormList_1", resourceCulture);
            }
        }
        
        public static string FormList_10 {
            get {
                return MainResource.ResourceManager.GetString("FormList_10", resourceCulture);
            }
        }
        
        public static string FormList_12 {
            get {
                return MainResource.ResourceManager.GetString("FormList_12", resourceCulture);
            }
        }
        
        public static string FormList_13 {
            get {
                return MainResource.ResourceManager.GetString("FormList_13", resourceCulture);
            }
        }
        
        public static string FormList_15 {
            get {
                return MainResource.ResourceManager.GetString("FormList_15", resourceCulture);
            }
        }
        
        public static string FormList_16 {
            get {
                return MainResource.ResourceManager.GetString("FormList_16", resourceCulture);
            }
        }
        
        public static string FormList_2 {
            get {
                return MainResource.ResourceManager.GetString("FormList_2", resourceCulture);
            }
        }
        
        public static string FormList_3 {
            get {
                return MainResource.ResourceManager.GetString("FormList_3", resourceCulture);
            }
        }
        
        public static string FormList_4 {
            get {
                return MainResource.ResourceManager.GetString("FormList_4", resourceCulture);
            }
        }
        
        public static string FormList_5 {
            get {
                return MainResource.ResourceManager.GetString("FormList_5", resourceCulture);
            }
        }
        
        public static string FormList_6 {
            get {
                return MainResource.ResourceManager.GetString("FormList_6", resourceCulture);
            }
        }
        
        public static string FormList_7 {
            get {
                return MainResource.ResourceManager.GetString("FormList_7", resourceCulture);
            }
        }
        
        public static string FormList_8 {
            get {
                return MainResource.ResourceManager.GetString("FormList_8", resourceCulture);
            }
        }
        
        public static string FormList_9 {
            get {
                return MainResource.ResourceManager.GetString("FormList_9", resourceCulture);
            }
        }
        
        public static string FormList_xaml_1 {
            get {
                return MainResource.ResourceManager.GetString("FormList_xaml_1", resourceCulture);
            }
        }
        
        public static string FormList_xaml_2 {
            get {
                return MainResource.ResourceManager.GetString("FormList_xaml_2", resourceCulture);
            }
        }
        
        public static string FormRegDlg_1 {
            get {
                return MainResource.ResourceManager.GetString("FormRegDlg_1", resourceCulture);
            }
        }
        
        public static string FormRegDlg_2 {
            get {
                return MainResource.ResourceManager.GetString("FormRegDlg_2", resourceCulture);
            }
        }
        
        public static string FormRegDlg_3 {
            get {
                return MainResource.ResourceManager.GetString("FormRegDlg_3", resourceCulture);
            }
        }
        
        public static string FormRegDlg_4 {
            get {
                return MainResource.ResourceManager.GetString("FormRegDlg_4", resourceCulture);
            }
        }
        
        public static string FormRegDlg_5 {
            get {
                return MainResource.ResourceManager.GetString("FormRegDlg_5", resourceCulture);
            }
        }
        
        public static string FormRegDlg_xaml_1 {
            get {
                return MainResource.ResourceManager.GetString("FormRegDlg_xaml_1", resourceCulture);
            }
        }
        
        public static string FormRegDlg_xaml_2 {
            get {
                return MainResource.ResourceManager.GetString("FormRegDlg_xaml_2", resourceCulture);
            }
        }
        
        public static string FormRegDlg_xaml_3 {
            get {
                return MainResource.ResourceManager.GetString("FormRegDlg_xaml_3", resourceCulture);
            }
        }
        
        public static string FormRegDlg_xaml_4 {
            get {
                return MainResource.ResourceManager.GetString("FormRegDlg_xaml_4", resourceCulture);
            }
        }
        
        public static string FormRegDlg_xaml_5 {
            get {
                return MainResource.ResourceManager.GetString("FormRegDlg_xaml_5", resourceCulture);
            }
        }
        
        public static string FormSetting_1 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_1", resourceCulture);
            }
        }
        
        public static string FormSetting_10 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_10", resourceCulture);
            }
        }
        
        public static string FormSetting_11 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_11", resourceCulture);
            }
        }
        
        public static string FormSetting_12 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_12", resourceCulture);
            }
        }
        
        public static string FormSetting_13 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_13", resourceCulture);
            }
        }
        
        public static string FormSetting_14 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_14", resourceCulture);
            }
        }
        
        public static string FormSetting_15 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_15", resourceCulture);
            }
        }
        
        public static string FormSetting_16 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_16", resourceCulture);
            }
        }
        
        public static string FormSetting_17 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_17", resourceCulture);
            }
        }
        
        public static string FormSetting_18 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_18", resourceCulture);
            }
        }
        
        public static string FormSetting_2 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_2", resourceCulture);
            }
        }
        
        public static string FormSetting_21 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_21", resourceCulture);
            }
        }
        
        public static string FormSetting_22 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_22", resourceCulture);
            }
        }
        
        public static string FormSetting_23 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_23", resourceCulture);
            }
        }
        
        public static string FormSetting_24 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_24", resourceCulture);
            }
        }
        
        public static string FormSetting_25 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_25", resourceCulture);
            }
        }
        
        public static string FormSetting_3 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_3", resourceCulture);
            }
        }
        
        public static string FormSetting_4 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_4", resourceCulture);
            }
        }
        
        public static string FormSetting_5 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_5", resourceCulture);
            }
        }
        
        public static string FormSetting_6 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_6", resourceCulture);
            }
        }
        
        public static string FormSetting_7 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_7", resourceCulture);
            }
        }
        
        public static string FormSetting_8 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_8", resourceCulture);
            }
        }
        
        public static string FormSetting_9 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_9", resourceCulture);
            }
        }
        
        public static string FormSetting_xaml_1 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_xaml_1", resourceCulture);
            }
        }
        
        public static string FormSetting_xaml_2 {
            get {
                return MainResource.ResourceManager.GetString("FormSetting_xaml_2", resourceCulture);
            }
        }
        
        public static string HistoryFlowDlg_xaml_1 {
            get {
                return MainResource.ResourceManager.GetString("HistoryFlowDlg_xaml_1", resourceCulture);
            }
        }
        
        public static string InstanceTaskList_1 {
            get {
                return MainResource.ResourceManager.GetString("InstanceTaskList_1", resourceCulture);
            }
        }
        
        public static string InstanceTaskList_10 {
            get {
                return MainResource.ResourceManager.GetString("InstanceTaskList_10", resourceCulture);
            }
        }
        
        public static string InstanceTaskList_11 {
            get {
                return MainResource.ResourceManager.GetString("InstanceTaskList_11", resourceCulture);
            }
        }
        
        public static string InstanceTaskList_12 {
            get {
                return MainResource.ResourceManager.GetString("InstanceTaskList_12", resourceCulture);
            }
        }
        
        public static string InstanceTaskList_2 {
            get {
                return MainResource.ResourceManager.GetString("InstanceTaskList_2", resourceCulture);
            }
        }
        
        public static string InstanceTaskList_3 {
            get {
                return MainResource.ResourceManager.GetString("InstanceTaskList_3", resourceCulture);
            }
        }
        
        public static string InstanceTaskList_4 {
            get {
                return MainResource.ResourceManager.GetString("InstanceTaskList_4", resourceCulture);
            }
        }
        
        public static string InstanceTaskList_5 {
            get {
                return MainResource.ResourceManager.GetString("InstanceTaskList_5", resourceCulture);
            }
        }
        
        public static string InstanceTaskList_6 {
            get {
                return MainResource.ResourceManager.GetString("InstanceTaskList_6", resourceCulture);
            }
        }
        
        public static string InstanceTaskList_7 {
            get {
                return MainResource.ResourceManager.GetString("InstanceTaskList_7", resourceCulture);
            }
        }
        
        public static string InstanceTaskList_8 {
            get {
                return MainResource.ResourceManager.GetString("InstanceTaskList_8", resourceCulture);
            }
        }
        
        public static string InstanceTaskList_9 {
            get {
                return MainResource.ResourceManager.GetString("InstanceTaskList_9", resourceCulture);
            }
        }
        
        public static string IntegerSettingDlg_2 {
            get {
                return MainResource.ResourceManager.GetString("IntegerSettingDlg_2", resourceCulture);
            }
        }
        
        public static string IntegerSettingDlg_3 {
            get {
                return MainResource.ResourceManager.GetString("IntegerSettingDlg_3", resourceCulture);
            }
        }
        
        public static string IntegerSettingDlg_4 {
            get {
                return MainResource.ResourceManager.GetString("IntegerSettingDlg_4", resourceCulture);
            }
        }
        
        public static string IntegerSettingDlg_5 {
            get {
                return MainResource.ResourceManager.GetString("IntegerSettingDlg_5", resourceCulture);
            }
        }
        
        public static string IntegerSettingDlg_6 {
            get {
                return MainResource.ResourceManager.GetString("IntegerSettingDlg_6", resourceCulture);
            }
        }
        
        public static string IntegerSettingDlg_7 {
            get {
                return MainResource.ResourceManager.GetString("IntegerSettingDlg_7", resourceCulture);
            }
        }
        
        public static string IntegerSettingDlg_8 {
            get {
                return MainResource.ResourceManager.GetString("IntegerSettingDlg_8", resourceCulture);
            }
        }
        
        public static string IntegerSettingDlg_xaml_1 {
            get {
                return MainResource.ResourceManager.GetString("IntegerSettingDlg_xaml_1", resourceCulture);
            }
        }
        
        public static string IntegerSettingList_2 {
            get {
                return MainResource.ResourceManager.GetString("IntegerSettingList_2", resourceCulture);
            }
        }
        
        public static string IntegerSettingList_3 {
            get {
                return MainResource.ResourceManager.GetString("IntegerSettingList_3", resourceCulture);
            }
        }
        
        public static string IntegerSettingList_4 {
            get {
                return MainResource.ResourceManager.GetString("IntegerSettingList_4", resourceCulture);
            }
        }
        
        public static string IntegerSettingList_5 {
            get {
                return MainResource.ResourceManager.GetString("IntegerSettingList_5", resourceCulture);
            }
        }
        
        public static string IntegerSettingList_xaml_1 {
            get {
                return MainResource.ResourceManager.GetString("IntegerSettingList_xaml_1", resourceCulture);
            }
        }
        
        public static string Introducation_1 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_1", resourceCulture);
            }
        }
        
        public static string Introducation_10 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_10", resourceCulture);
            }
        }
        
        public static string Introducation_11 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_11", resourceCulture);
            }
        }
        
        public static string Introducation_12 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_12", resourceCulture);
            }
        }
        
        public static string Introducation_13 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_13", resourceCulture);
            }
        }
        
        public static string Introducation_14 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_14", resourceCulture);
            }
        }
        
        public static string Introducation_15 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_15", resourceCulture);
            }
        }
        
        public static string Introducation_16 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_16", resourceCulture);
            }
        }
        
        public static string Introducation_17 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_17", resourceCulture);
            }
        }
        
        public static string Introducation_18 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_18", resourceCulture);
            }
        }
        
        public static string Introducation_19 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_19", resourceCulture);
            }
        }
        
        public static string Introducation_2 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_2", resourceCulture);
            }
        }
        
        public static string Introducation_20 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_20", resourceCulture);
            }
        }
        
        public static string Introducation_21 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_21", resourceCulture);
            }
        }
        
        public static string Introducation_22 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_22", resourceCulture);
            }
        }
        
        public static string Introducation_23 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_23", resourceCulture);
            }
        }
        
        public static string Introducation_24 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_24", resourceCulture);
            }
        }
        
        public static string Introducation_25 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_25", resourceCulture);
            }
        }
        
        public static string Introducation_26 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_26", resourceCulture);
            }
        }
        
        public static string Introducation_3 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_3", resourceCulture);
            }
        }
        
        public static string Introducation_4 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_4", resourceCulture);
            }
        }
        
        public static string Introducation_5 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_5", resourceCulture);
            }
        }
        
        public static string Introducation_6 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_6", resourceCulture);
            }
        }
        
        public static string Introducation_7 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_7", resourceCulture);
            }
        }
        
        public static string Introducation_8 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_8", resourceCulture);
            }
        }
        
        public static string Introducation_9 {
            get {
                return MainResource.ResourceManager.GetString("Introducation_9", resourceCulture);
            }
        }
    }
}
