namespace EVTARIA.BPMN.Resource {
    public partial class MainResource {
        
        public static string RM_FilterItem_9 {
            get {
                return ResourceManager.GetString("RM_FilterItem_9", resourceCulture);
            }
        }

        public static string RoleEdit_1 {
            get {
                return ResourceManager.GetString("RoleEdit_1", resourceCulture);
            }
        }

        public static string RoleEdit_2 {
            get {
                return ResourceManager.GetString("RoleEdit_2", resourceCulture);
            }
        }

        public static string RoleEdit_3 {
            get {
                return ResourceManager.GetString("RoleEdit_3", resourceCulture);
            }
        }

        public static string RoleEdit_4 {
            get {
                return ResourceManager.GetString("RoleEdit_4", resourceCulture);
            }
        }

        public static string RoleEdit_5 {
            get {
                return ResourceManager.GetString("RoleEdit_5", resourceCulture);
            }
        }

        public static string RoleEdit_6 {
            get {
                return ResourceManager.GetString("RoleEdit_6", resourceCulture);
            }
        }

        public static string RoleEdit_7 {
            get {
                return ResourceManager.GetString("RoleEdit_7", resourceCulture);
            }
        }

        public static string RoleEdit_8 {
            get {
                return ResourceManager.GetString("RoleEdit_8", resourceCulture);
            }
        }

        public static string RoleEdit_9 {
            get {
                return ResourceManager.GetString("RoleEdit_9", resourceCulture);
            }
        }
        
        public static string RoleEdit_xaml_1 {
            get {
                return ResourceManager.GetString("RoleEdit_xaml_1", resourceCulture);
            }
        }
        
        public static string RoleEdit_xaml_2 {
            get {
                return ResourceManager.GetString("RoleEdit_xaml_2", resourceCulture);
            }
        }
        
        public static string RoleEdit_xaml_3 {
            get {
                return ResourceManager.GetString("RoleEdit_xaml_3", resourceCulture);
            }
        }

        public static string RoleGroup_1 {
            get {
                return ResourceManager.GetString("RoleGroup_1", resourceCulture);
            }
        }

        public static string RoleGroup_2 {
            get {
                return ResourceManager.GetString("RoleGroup_2", resourceCulture);
            }
        }

        public static string RoleGroup_3 {
            get {
                return ResourceManager.GetString("RoleGroup_3", resourceCulture);
            }
        }

        public static string RoleGroup_4 {
            get {
                return ResourceManager.GetString("RoleGroup_4", resourceCulture);
            }
        }

        public static string RoleGroup_5 {
            get {
                return ResourceManager.GetString("RoleGroup_5", resourceCulture);
            }
        }

        public static string RoleSelectDlg_1 {
            get {
                return ResourceManager.GetString("RoleSelectDlg_1", resourceCulture);
            }
        }

        public static string RoleSelectDlg_2 {
            get {
                return ResourceManager.GetString("RoleSelectDlg_2", resourceCulture);
            }
        }

        public static string RoleSelectDlg_3 {
            get {
                return ResourceManager.GetString("RoleSelectDlg_3", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_1 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_1", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_10 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_10", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_11 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_11", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_12 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_12", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_13 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_13", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_14 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_14", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_15 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_15", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_16 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_16", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_17 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_17", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_18 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_18", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_19 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_19", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_2 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_2", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_20 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_20", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_21 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_21", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_22 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_22", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_23 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_23", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_24 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_24", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_25 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_25", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_26 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_26", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_27 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_27", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_28 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_28", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_29 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_29", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_3 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_3", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_30 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_30", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_31 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_31", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_32 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_32", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_33 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_33", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_34 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_34", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_35 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_35", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_36 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_36", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_37 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_37", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_38 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_38", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_39 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_39", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_4 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_4", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_40 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_40", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_41 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_41", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_42 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_42", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_43 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_43", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_44 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_44", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_45 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_45", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_5 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_5", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_6 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_6", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_7 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_7", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_8 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_8", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_9 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_9", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_xaml_1 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_1", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_xaml_10 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_10", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_xaml_11 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_11", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_xaml_12 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_12", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_xaml_13 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_13", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_xaml_14 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_14", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_xaml_15 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_15", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_xaml_16 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_16", resourceCulture);
            }
        }

        public static string ScheduleTaskDlg_xaml_17 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_17", resourceCulture);
            }
        }
        
        public static string ScheduleTaskDlg_xaml_2 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_2", resourceCulture);
            }
        }
        
        public static string ScheduleTaskDlg_xaml_3 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_3", resourceCulture);
            }
        }
        
        public static string ScheduleTaskDlg_xaml_4 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_4", resourceCulture);
            }
        }
        
        public static string ScheduleTaskDlg_xaml_5 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_5", resourceCulture);
            }
        }
        
        public static string ScheduleTaskDlg_xaml_6 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_6", resourceCulture);
            }
        }
        
        public static string ScheduleTaskDlg_xaml_7 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_7", resourceCulture);
            }
        }
        
        public static string ScheduleTaskDlg_xaml_8 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_8", resourceCulture);
            }
        }
        
        public static string ScheduleTaskDlg_xaml_9 {
            get {
                return ResourceManager.GetString("ScheduleTaskDlg_xaml_9", resourceCulture);
            }
        }

        public static string ScheduleTaskList_1 {
            get {
                return ResourceManager.GetString("ScheduleTaskList_1", resourceCulture);
            }
        }

        public static string ScheduleTaskList_2 {
            get {
                return ResourceManager.GetString("ScheduleTaskList_2", resourceCulture);
            }
        }

        public static string ScheduleTaskList_3 {
            get {
                return ResourceManager.GetString("ScheduleTaskList_3", resourceCulture);
            }
        }

        public static string ScheduleTaskList_4 {
            get {
                return ResourceManager.GetString("ScheduleTaskList_4", resourceCulture);
            }
        }

        public static string ScheduleTaskList_5 {
            get {
                return ResourceManager.GetString("ScheduleTaskList_5", resourceCulture);
            }
        }

        public static string ScheduleTaskList_6 {
            get {
                return ResourceManager.GetString("ScheduleTaskList_6", resourceCulture);
            }
        }

        public static string ScheduleTaskList_7 {
            get {
                return ResourceManager.GetString("ScheduleTaskList_7", resourceCulture);
            }
        }

        public static string SendFile_15 {
            get {
                return ResourceManager.GetString("SendFile_15", resourceCulture);
            }
        }

        public static string SendFile_16 {
            get {
                return ResourceManager.GetString("SendFile_16", resourceCulture);
            }
        }

        public static string SendFile_xaml_1 {
            get {
                return ResourceManager.GetString("SendFile_xaml_1", resourceCulture);
            }
        }

        public static string SendFile_xaml_10 {
            get {
                return ResourceManager.GetString("SendFile_xaml_10", resourceCulture);
            }
        }

        public static string SendFile_xaml_11 {
            get {
                return ResourceManager.GetString("SendFile_xaml_11", resourceCulture);
            }
        }

        public static string SendFile_xaml_12 {
            get {
                return ResourceManager.GetString("SendFile_xaml_12", resourceCulture);
            }
        }

        public static string SendFile_xaml_13 {
            get {
                return ResourceManager.GetString("SendFile_xaml_13", resourceCulture);
            }
        }

        public static string SendFile_xaml_14 {
            get {
                return ResourceManager.GetString("SendFile_xaml_14", resourceCulture);
            }
        }

        public static string SendFile_xaml_2 {
            get {
                return ResourceManager.GetString("SendFile_xaml_2", resourceCulture);
            }
        }

        public static string SendFile_xaml_3 {
            get {
                return ResourceManager.GetString("SendFile_xaml_3", resourceCulture);
            }
        }

        public static string SendFile_xaml_4 {
            get {
                return ResourceManager.GetString("SendFile_xaml_4", resourceCulture);
            }
        }

        public static string SendFile_xaml_5 {
            get {
                return ResourceManager.GetString("SendFile_xaml_5", resourceCulture);
            }
        }

        public static string SendFile_xaml_6 {
            get {
                return ResourceManager.GetString("SendFile_xaml_6", resourceCulture);
            }
        }

        public static string SendFile_xaml_7 {
            get {
                return ResourceManager.GetString("SendFile_xaml_7", resourceCulture);
            }
        }

        public static string SendFile_xaml_8 {
            get {
                return ResourceManager.GetString("SendFile_xaml_8", resourceCulture);
            }
        }

        public static string SendFile_xaml_9 {
            get {
                return ResourceManager.GetString("SendFile_xaml_9", resourceCulture);
            }
        }

        public static string SolidLine_1 {
            get {
                return ResourceManager.GetString("SolidLine_1", resourceCulture);
            }
        }

        public static string SourceTableFieldsDlg_1 {
            get {
                return ResourceManager.GetString("SourceTableFieldsDlg_1", resourceCulture);
            }
        }

        public static string StartableFlowList_1 {
            get {
                return ResourceManager.GetString("StartableFlowList_1", resourceCulture);
            }
        }

        public static string SubWeekReportList_3 {
            get {
                return ResourceManager.GetString("SubWeekReportList_3", resourceCulture);
            }
        }

        public static string SubWeekReportList_4 {
            get {
                return ResourceManager.GetString("SubWeekReportList_4", resourceCulture);
            }
        }

        public static string SubWeekReportList_5 {
            get {
                return ResourceManager.GetString("SubWeekReportList_5", resourceCulture);
            }
        }

        public static string SubWeekReportList_6 {
            get {
                return ResourceManager.GetString("SubWeekReportList_6", resourceCulture);
            }
        }

        public static string SubWeekReportList_xaml_1 {
            get {
                return ResourceManager.GetString("SubWeekReportList_xaml_1", resourceCulture);
            }
        }

        public static string SubWeekReportList_xaml_2 {
            get {
                return ResourceManager.GetString("SubWeekReportList_xaml_2", resourceCulture);
            }
        }

        public static string Sys_AutoNo_1 {
            get {
                return ResourceManager.GetString("Sys_AutoNo_1", resourceCulture);
            }
        }

        public static string Sys_AutoNo_2 {
            get {
                return ResourceManager.GetString("Sys_AutoNo_2", resourceCulture);
            }
        }

        public static string Sys_AutoNo_3 {
            get {
                return ResourceManager.GetString("Sys_AutoNo_3", resourceCulture);
            }
        }

        public static string Sys_AutoNo_4 {
            get {
                return ResourceManager.GetString("Sys_AutoNo_4", resourceCulture);
            }
        }

        public static string Sys_AutoNo_5 {
            get {
                return ResourceManager.GetString("Sys_AutoNo_5", resourceCulture);
            }
        }

        public static string Sys_Module_1 {
            get {
                return ResourceManager.GetString("Sys_Module_1", resourceCulture);
            }
        }

        public static string Sys_Module_10 {
            get {
                return ResourceManager.GetString("Sys_Module_10", resourceCulture);
            }
        }

        public static string Sys_Module_11 {
            get {
                return ResourceManager.GetString("Sys_Module_11", resourceCulture);
            }
        }

        public static string Sys_Module_12 {
            get {
                return ResourceManager.GetString("Sys_Module_12", resourceCulture);
            }
        }

        public static string Sys_Module_13 {
            get {
                return ResourceManager.GetString("Sys_Module_13", resourceCulture);
            }
        }

        public static string Sys_Module_15 {
            get {
                return ResourceManager.GetString("Sys_Module_15", resourceCulture);
            }
        }

        public static string Sys_Module_18 {
            get {
                return ResourceManager.GetString("Sys_Module_18", resourceCulture);
            }
        }

        public static string Sys_Module_19 {
            get {
                return ResourceManager.GetString("Sys_Module_19", resourceCulture);
            }
        }

        public static string Sys_Module_2 {
            get {
                return ResourceManager.GetString("Sys_Module_2", resourceCulture);
            }
        }

        public static string Sys_Module_21 {
            get {
                return ResourceManager.GetString("Sys_Module_21", resourceCulture);
            }
        }

        public static string Sys_Module_22 {
            get {
                return ResourceManager.GetString("Sys_Module_22", resourceCulture);
            }
        }

        public static string Sys_Module_23 {
            get {
                return ResourceManager.GetString("Sys_Module_23", resourceCulture);
            }
        }

        public static string Sys_Module_3 {
            get {
                return ResourceManager.GetString("Sys_Module_3", resourceCulture);
            }
        }

        public static string Sys_Module_4 {
            get {
                return ResourceManager.GetString("Sys_Module_4", resourceCulture);
            }
        }

        public static string Sys_Module_5 {
            get {
                return ResourceManager.GetString("Sys_Module_5", resourceCulture);
            }
        }

        public static string Sys_Module_53 {
            get {
                return ResourceManager.GetString("Sys_Module_53", resourceCulture);
            }
        }

        public static string Sys_Module_56 {
            get {
                return ResourceManager.GetString("Sys_Module_56", resourceCulture);
            }
        }

        public static string Sys_Module_57 {
            get {
                return ResourceManager.GetString("Sys_Module_57", resourceCulture);
            }
        }

        public static string Sys_Module_58 {
            get {
                return ResourceManager.GetString("Sys_Module_58", resourceCulture);
            }
        }

        public static string Sys_Module_59 {
            get {
                return ResourceManager.GetString("Sys_Module_59", resourceCulture);
            }
        }

        public static string Sys_Module_6 {
            get {
                return ResourceManager.GetString("Sys_Module_6", resourceCulture);
            }
        }

        public static string Sys_Module_61 {
            get {
                return ResourceManager.GetString("Sys_Module_61", resourceCulture);
            }
        }

        public static string Sys_Module_62 {
            get {
                return ResourceManager.GetString("Sys_Module_62", resourceCulture);
            }
        }

        public static string Sys_Module_63 {
            get {
                return ResourceManager.GetString("Sys_Module_63", resourceCulture);
            }
        }

        public static string Sys_Module_64 {
            get {
                return ResourceManager.GetString("Sys_Module_64", resourceCulture);
            }
        }

        public static string Sys_Module_65 {
            get {
                return ResourceManager.GetString("Sys_Module_65", resourceCulture);
            }
        }

        public static string Sys_Module_66 {
            get {
                return ResourceManager.GetString("Sys_Module_66", resourceCulture);
            }
        }

        public static string Sys_Module_67 {
            get {
                return ResourceManager.GetString("Sys_Module_67", resourceCulture);
            }
        }

        public static string Sys_Module_68 {
            get {
                return ResourceManager.GetString("Sys_Module_68", resourceCulture);
            }
        }

        public static string Sys_Module_7 {
            get {
                return ResourceManager.GetString("Sys_Module_7", resourceCulture);
            }
        }

        public static string Sys_Module_72 {
            get {
                return ResourceManager.GetString("Sys_Module_72", resourceCulture);
            }
        }

        public static string Sys_Module_73 {
            get {
                return ResourceManager.GetString("Sys_Module_73", resourceCulture);
            }
        }

        public static string Sys_Module_8 {
            get {
                return ResourceManager.GetString("Sys_Module_8", resourceCulture);
            }
        }

        public static string Sys_Module_9 {
            get {
                return ResourceManager.GetString("Sys_Module_9", resourceCulture);
            }
        }

        public static string Sys_ModuleGroup_1 {
            get {
                return ResourceManager.GetString("Sys_ModuleGroup_1", resourceCulture);
            }
        }

        public static string Sys_ModuleGroup_13 {
            get {
                return ResourceManager.GetString("Sys_ModuleGroup_13", resourceCulture);
            }
        }

        public static string Sys_ModuleGroup_14 {
            get {
                return ResourceManager.GetString("Sys_ModuleGroup_14", resourceCulture);
            }
        }

        public static string Sys_ModuleGroup_15 {
            get {
                return ResourceManager.GetString("Sys_ModuleGroup_15", resourceCulture);
            }
        }

        public static string Sys_ModuleGroup_16 {
            get {
                return ResourceManager.GetString("Sys_ModuleGroup_16", resourceCulture);
            }
        }

        public static string Sys_ModuleGroup_17 {
            get {
                return ResourceManager.GetString("Sys_ModuleGroup_17", resourceCulture);
            }
        }

        public static string Sys_ModuleGroup_18 {
            get {
                return ResourceManager.GetString("Sys_ModuleGroup_18", resourceCulture);
            }
        }

        public static string Sys_ModuleGroup_21 {
            get {
                return ResourceManager.GetString("Sys_ModuleGroup_21", resourceCulture);
            }
        }

        public static string Sys_ModuleGroup_22 {
            get {
                return ResourceManager.GetString("Sys_ModuleGroup_22", resourceCulture);
            }
        }

        public static string Sys_ModuleGroup_24 {
            get {
                return ResourceManager.GetString("Sys_ModuleGroup_24", resourceCulture);
            }
        }

        public static string Sys_ModuleGroup_5 {
            get {
                return ResourceManager.GetString("Sys_ModuleGroup_5", resourceCulture);
            }
        }

        public static string Sys_ModuleGroup_9 {
            get {
                return ResourceManager.GetString("Sys_ModuleGroup_9", resourceCulture);
            }
        }

        public static string Sys_ScheduleTaskOwner_1 {
            get {
                return ResourceManager.GetString("Sys_ScheduleTaskOwner_1", resourceCulture);
            }
        }

        public static string Sys_ScheduleTaskOwner_2 {
            get {
                return ResourceManager.GetString("Sys_ScheduleTaskOwner_2", resourceCulture);
            }
        }

        public static string Sys_SubSystem_1 {
            get {
                return ResourceManager.GetString("Sys_SubSystem_1", resourceCulture);
            }
        }

        public static string Sys_SubSystem_2 {
            get {
                return ResourceManager.GetString("Sys_SubSystem_2", resourceCulture);
            }
        }

        public static string Sys_SubSystem_3 {
            get {
                return ResourceManager.GetString("Sys_SubSystem_3", resourceCulture);
            }
        }

        public static string Sys_UserLog_1 {
            get {
                return ResourceManager.GetString("Sys_UserLog_1", resourceCulture);
            }
        }

        public static string Sys_UserLog_2 {
            get {
                return ResourceManager.GetString("Sys_UserLog_2", resourceCulture);
            }
        }
        
        public static string Sys_WorkTime_1 {
            get {
                return ResourceManager.GetString("Sys_WorkTime_1", resourceCulture);
            }
        }
        
        public static string Sys_WorkTime_2 {
            get {
                return ResourceManager.GetString("Sys_WorkTime_2", resourceCulture);
            }
        }
        
        public static string Sys_WorkTime_3 {
            get {
                return ResourceManager.GetString("Sys_WorkTime_3", resourceCulture);
            }
        }

        public static string SysInit_1 {
            get {
                return ResourceManager.GetString("SysInit_1", resourceCulture);
            }
        }

        public static string SysInit_10 {
            get {
                return ResourceManager.GetString("SysInit_10", resourceCulture);
            }
        }

        public static string SysInit_11 {
            get {
                return ResourceManager.GetString("SysInit_11", resourceCulture);
            }
        }

        public static string SysInit_12 {
            get {
                return ResourceManager.GetString("SysInit_12", resourceCulture);
            }
        }

        public static string SysInit_2 {
            get {
                return ResourceManager.GetString("SysInit_2", resourceCulture);
            }
        }

        public static string SysInit_20 {
            get {
                return ResourceManager.GetString("SysInit_20", resourceCulture);
            }
        }

        public static string SysInit_3 {
            get {
                return ResourceManager.GetString("SysInit_3", resourceCulture);
            }
        }

        public static string SysInit_4 {
            get {
                return ResourceManager.GetString("SysInit_4", resourceCulture);
            }
        }

        public static string SysInit_5 {
            get {
                return ResourceManager.GetString("SysInit_5", resourceCulture);
            }
        }

        public static string SysInit_6 {
            get {
                return ResourceManager.GetString("SysInit_6", resourceCulture);
            }
        }

        public static string SysInit_65 {
            get {
                return ResourceManager.GetString("SysInit_65", resourceCulture);
            }
        }

        public static string SysInit_66 {
            get {
                return ResourceManager.GetString("SysInit_66", resourceCulture);
            }
        }

        public static string SysInit_67 {
            get {
                return ResourceManager.GetString("SysInit_67", resourceCulture);
            }
        }

        public static string SysInit_68 {
            get {
                return ResourceManager.GetString("SysInit_68", resourceCulture);
            }
        }

        public static string SysInit_69 {
            get {
                return ResourceManager.GetString("SysInit_69", resourceCulture);
            }
        }

        public static string SysInit_7 {
            get {
                return ResourceManager.GetString("SysInit_7", resourceCulture);
            }
        }

        public static string SysInit_70 {
            get {
                return ResourceManager.GetString("SysInit_70", resourceCulture);
            }
        }

        public static string SysInit_71 {
            get {
                return ResourceManager.GetString("SysInit_71", resourceCulture);
            }
        }

        public static string SysInit_8 {
            get {
                return ResourceManager.GetString("SysInit_8", resourceCulture);
            }
        }

        public static string SysInit_9 {
            get {
                return ResourceManager.GetString("SysInit_9", resourceCulture);
            }
        }

        public static string SysProfile_1 {
            get {
                return ResourceManager.GetString("SysProfile_1", resourceCulture);
            }
        }

        public static string SysProfile_10 {
            get {
                return ResourceManager.GetString("SysProfile_10", resourceCulture);
            }
        }

        public static string SysProfile_11 {
            get {
                return ResourceManager.GetString("SysProfile_11", resourceCulture);
            }
        }

        public static string SysProfile_2 {
            get {
                return ResourceManager.GetString("SysProfile_2", resourceCulture);
            }
        }

        public static string SysProfile_3 {
            get {
                return ResourceManager.GetString("SysProfile_3", resourceCulture);
            }
        }

        public static string SysProfile_4 {
            get {
                return ResourceManager.GetString("SysProfile_4", resourceCulture);
            }
        }

        public static string SysProfile_xaml_1 {
            get {
                return ResourceManager.GetString("SysProfile_xaml_1", resourceCulture);
            }
        }

        public static string SysProfile_xaml_2 {
            get {
                return ResourceManager.GetString("SysProfile_xaml_2", resourceCulture);
            }
        }

        public static string SysProfile_xaml_3 {
            get {
                return ResourceManager.GetString("SysProfile_xaml_3", resourceCulture);
            }
        }

        public static string SysProfile_xaml_4 {
            get {
                return ResourceManager.GetString("SysProfile_xaml_4", resourceCulture);
            }
        }

        public static string SysProfile_xaml_5 {
            get {
                return ResourceManager.GetString("SysProfile_xaml_5", resourceCulture);
            }
        }
        
        public static string SysRole_1 {
            get {
                return ResourceManager.GetString("SysRole_1", resourceCulture);
            }
        }
        
        public static string SysRole_10 {
            get {
                return ResourceManager.GetString("SysRole_10", resourceCulture);
            }
        }
        
        public static string SysRole_2 {
            get {
                return ResourceManager.GetString("SysRole_2", resourceCulture);
            }
        }
        
        public static string SysRole_3 {
            get {
                return ResourceManager.GetString("SysRole_3", resourceCulture);
            }
        }
        
        public static string SysRole_4 {
            get {
                return ResourceManager.GetString("SysRole_4", resourceCulture);
            }
        }
        
        public static string SysRole_5 {
            get {
                return ResourceManager.GetString("SysRole_5", resourceCulture);
            }
        }
        
        public static string SysRole_6 {
            get {
                return ResourceManager.GetString("SysRole_6", resourceCulture);
            }
        }
        
        public static string SysRole_7 {
            get {
                return ResourceManager.GetString("SysRole_7", resourceCulture);
            }
        }
        
        public static string SysRole_8 {
            get {
                return ResourceManager.GetString("SysRole_8", resourceCulture);
            }
        }
        
        public static string SysRole_9 {
            get {
                return ResourceManager.GetString("SysRole_9", resourceCulture);
            }
        }
        
        public static string SysRole_xaml_1 {
            get {
                return ResourceManager.GetString("SysRole_xaml_1", resourceCulture);
            }
        }
        
        public static string SysRole_xaml_2 {
            get {
                return ResourceManager.GetString("SysRole_xaml_2", resourceCulture);
            }
        }
    }
}
