// The codes the form and document pages compare with stored values. Data types follow the entity
// field codes (MD_EntityColumns.DataType, EntityDefine.DataType: 0 integer ... 9 memo; a value above
// 10 is the ID of the referenced entity: 20 organization, 26 position, 27 employee, 71 joint
// hearing, 88 folder); but IntegerType and StringType, which only the form's load script compares with
// a control's FD_ControlColumn.DataType, are the codes of the control's datatype attribute
// (Common/FormUtil: -1 integer, none (0) text and number).
namespace EVTARIA.BPMN.Define.Enum
{
    /// <summary>
    /// 表单字段（MD_EntityColumns.DataType、FD_ControlColumn.DataType）的数据类型
    /// </summary>
    public enum FormFieldDataType
    {
        IntegerType = -1,
        StringType = 0,
        DateType = 3,
        TimeType = 4,
        DataTimeType = 5,
        BooleanType = 6,
        /// <summary>日期控件</summary>
        DateTimeType = DateType,
        /// <summary>大于此值的字段引用实体（值为实体ID）</summary>
        LongDateTimeType = 10,
        UserDefinedBegin = 10,
        OrganizationType = 20,
        PositionType = 26,
        PersonType = 27,
        /// <summary>会审（FM_JointHearing）</summary>
        InnerEntityType = 71,
        FolderType = 88
    }

    /// <summary>
    /// 表单控件的类型（FD_ControlColumn.ControlType）：小于 SelectControlType 的是输入框
    /// </summary>
    public enum FormControlType
    {
        SelectControlType = 3,
        FileControlType = 5,
        /// <summary>重复表（子表）</summary>
        UploadControlType = 6
    }

    /// <summary>
    /// 表单控件的取值来源（FD_ControlColumn.DataSource）
    /// </summary>
    public enum FormFieldDataSource
    {
        CurrentUserName = 1,
        LoginUserOrganization = 2,
        LoginUserPosition = 3,
        CurrentDate = 4,
        CurrentLongDateTime = 5,
        /// <summary>列表辅助数据</summary>
        FormEntity = 9
    }

    /// <summary>
    /// 任务处理的操作，取值同 ApproveOperation
    /// </summary>
    public enum ActivityOperation
    {
        Agree = ApproveOperation.Agree,
        Suspend = ApproveOperation.Suspend,
        Rollback = ApproveOperation.Rollback,
        Reject = ApproveOperation.Reject,
        Resume = 8
    }

    /// <summary>
    /// 活动实例的状态（FM_ActivityInstance.State），取值同 InstanceStatus
    /// </summary>
    public enum ActivityInstanceState
    {
        Suspended = EVTARIA.BPMN.Web.Enum.InstanceStatus.Suspended
    }
}

namespace EVTARIA.BPMN.Web.UserPreference
{
    /// <summary>
    /// 实体字段（MD_EntityColumns.DataType）的数据类型
    /// </summary>
    public enum DataFieldType
    {
        DateField = 3,
        Time = 4,
        DateTimeField = 5,
        CheckBoxField = 6,
        /// <summary>大于此值的字段引用实体（值为实体ID）</summary>
        ImageField = 10,
        DepartmentField = 20,
        PositionField = 26,
        EmployeeField = 27,
        FolderField = 88
    }

    /// <summary>
    /// 表单控件的类型（FD_ControlColumn.ControlType），同 FormControlType
    /// </summary>
    public enum ControlType
    {
        TextArea = EVTARIA.BPMN.Define.Enum.FormControlType.FileControlType,
        Repeater = EVTARIA.BPMN.Define.Enum.FormControlType.UploadControlType
    }

    /// <summary>
    /// 表单控件的取值来源（FD_ControlColumn.DataSource），同 FormFieldDataSource
    /// </summary>
    public enum ValueSourceType
    {
        Assignment = EVTARIA.BPMN.Define.Enum.FormFieldDataSource.CurrentUserName,
        HRDataAssignment = EVTARIA.BPMN.Define.Enum.FormFieldDataSource.LoginUserOrganization,
        DutyAssignment = EVTARIA.BPMN.Define.Enum.FormFieldDataSource.LoginUserPosition,
        CurrentDate = EVTARIA.BPMN.Define.Enum.FormFieldDataSource.CurrentDate,
        CurrentTime = EVTARIA.BPMN.Define.Enum.FormFieldDataSource.CurrentLongDateTime
    }
}

namespace EVTARIA.BPMN.COMMON
{
    /// <summary>
    /// 附件所属的业务（AM_Attachment.EntityID）
    /// </summary>
    public enum BizTypes
    {
        /// <summary>文档（DM_File）</summary>
        POST_FILE = 89
    }
}

namespace EVTARIA.BPMN.Enum
{
    /// <summary>
    /// 系统实体的ID（AM_Attachment.EntityID）
    /// </summary>
    public enum MetadataNameEnum
    {
        /// <summary>公告（DM_Notice）</summary>
        Notice = 103
    }
}
