namespace EVTARIA.BPMN.Define.Constant
{
    /// <summary>
    /// Constants are compiled into each caller, so a changed value takes effect only after every
    /// project that uses it is rebuilt.
    /// </summary>
    public class StringConstant
    {
        /// <summary>
        /// 编码的名字
        /// </summary>
        public const string ENCODE_STRING = "<ENCODE_STRING>";
        /// <summary>
        /// 管理员的密码
        /// </summary>
        public const string ADMIN_PASSWORD = "<ADMIN_PASSWORD>";
        /// <summary>
        /// 纵向 分割字符
        /// </summary>
        public const char SPLITCHAR_V = (char)11;
        /// <summary>
        /// 横向 分割字符
        /// </summary>
        public const char SPLITCHAR_F = (char)12;
        /// <summary>
        /// 显示日期时间时的格式
        /// </summary>
        public const string DATETIME_FORMAT="yyyy-MM-dd HH:mm";
        /// <summary>
        /// 显示日期时的格式
        /// </summary>
        public const string DATE_FORMAT = "yyyy-MM-dd";
        /// <summary>
        /// 显示时间时的格式
        /// </summary>
        public const string TIME_FORMAT="HH:mm";
        /// <summary>
        /// Session 超时的错误标志
        /// </summary>
        public const string SESSION_TIME_OUT = "Session-Time-Out";
        /// <summary>
        /// 当前登录人的名称代码（如果不是所有活动执行人，则用此标识）
        /// </summary>
        public const string FLOW_INITIATOR = "@@Process Initiator@@";

        /// <summary>
        /// Like FLOW_INITIATOR, the @@ markers set this value apart from ordinary names.
        /// </summary>
        public const string ACTIVITY_CUSTOM_ACTION = "@@Custom Action@@";

        /// <summary>
        /// 主键字段名称
        /// </summary>
        public const string PRIMARY_FIELD_NAME = "ID";
        /// <summary>
        /// 禁用字段名称
        /// </summary>
        public const string FORBIDDEN_FIELD_NAME = "Forbidden";
        /// <summary>
        /// 禁用字段中文名称
        /// </summary>
        public const string FORBIDDEN_FIELD_CHS_NAME = "禁用";
        /// <summary>
        /// 在TreeListControl中默认节点时显示的字符（奇葩的设计）
        /// </summary>
        public const string EMPTY_STRING = " - - ";
        /// <summary>
        /// 副表分割字符
        /// </summary>
        public const string SHARP_SHARP = "##";
        /// <summary>
        ///  联席会议分表表名
        /// </summary>
        public const string JOINT_HEARING_DETAIL_TABLE_NAME = "FM_JointHearingDetail";
        /// <summary>
        /// 自动编号字段名称
        /// </summary>
        public const string AUTO_NUM_FIELD_NAME = "AutoNum";
        /// <summary>
        /// 分配号 字段名称
        /// </summary>
        public const string SQL_NUM_FIELD_NAME = "SQLAutoNum";
        /// <summary>
        /// 系统版本
        /// </summary>
        public const string SYS_VERSION = "6.5.0";
        /// <summary>
        /// The name carries no meaning and must stay exactly as it is, because callers refer to the
        /// constant by this name.
        /// </summary>
        public const string RKDALFJLDA = "<SECRET_KEY>";
        /// <summary>
        /// 问卷选项-其他-标识
        /// </summary>
        public const string QUESTIONNAIRE_OPTION_OTHER = "ques_opton_oter";

        /// <summary>
        /// 报表视图的后缀
        /// </summary>
        public const string REPORTVIEWER = "ReportViewer";
        /// <summary>
        /// 添加或修改新建一个条目后的视图后缀
        /// </summary>
        public const string LISTVIEWER = "ListViewer";
        /// <summary>
        /// 在添加或修改新建一个条目后的视图，在多个子表情况下。后缀
        /// </summary>
        public const string MCLISTVIEWER = "MCListViewer";
        /// <summary>
        /// 显示树状数据的列表视图后缀
        /// </summary>
        public const string TREELISTVIEWER = "TreeListViewer";
        /// <summary>
        /// 后台表单
        /// </summary>
        public const string LIST_WFENTITY_FLAG = "100$004";
        /// <summary>
        /// 用于用户桌面
        /// </summary>
        public const string LIST_VIEW_IN_DESK = "(用于用户桌面)";
        /// <summary>
        /// "主表" + ORIGINAL_VALUE_SURFIX = > "主表_Original"
        /// </summary>
        public const string ORIGINAL_VALUE_SURFIX = "_Original";
        /// <summary>
        /// 发送图片数据的标志
        /// </summary>
        public const string SENDING_IMAGE = "SendingImage";
        /// <summary>
        /// 完成发送图片数据的标志
        /// </summary>
        public const string SEND_IMAGE_DONE = "SendingImageDone";
        /// <summary>
        /// 请求发送图片的的标志
        /// </summary>
        public const string REQUEST_IMAGE_DATA = "RequestImageData";
        /// <summary>
        /// 正在输入的标志
        /// </summary>
        public const string TYPING = "Typing...";
        /// <summary>
        /// 发送文件的标识
        /// </summary>
        public const string SEND_FILE = "SendFile";
        /// <summary>
        /// 正在发送文件的标识
        /// </summary>
        public const string SENDING_FILE = "SendingFile";
        /// <summary>
        /// 完成文件发送的标识
        /// </summary>
        public const string SEND_FILE_DONE = "SendingFileDone";
        /// <summary>
        /// 接收文件的标识
        /// </summary>
        public const string RECEIVE_FILE = "ReceiveFile";
        /// <summary>
        /// 请求发送文件的标识
        /// </summary>
        public const string REQUEST_DATA = "RequestData";
        /// <summary>
        /// 取消发送的标识
        /// </summary>
        public const string CANCEL_SEND_FILE = "CancelSendFile";
        /// <summary>
        /// 取消接收的标识
        /// </summary>
        public const string CANCEL_RECEIVE_FILE = "CancelReceiveFile";
        /// <summary>
        /// 拒绝接收文件的标识
        /// </summary>
        public const string REJECT_FILE = "RejectFile";
        /// <summary>
        /// 切换在线状态/聊天 状态
        /// </summary>
        public const string STATE_CHANGE_TO = "Statechangeto";
        /// <summary>
        /// 聊天时消息的开始标志
        /// </summary>
        public const string TALK_MESSAGE_PREFIX = "<Paragraph ";
    }
}
