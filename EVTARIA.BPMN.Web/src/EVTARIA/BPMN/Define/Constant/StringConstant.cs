/*
 * Holds shared string and character constants: date and time format strings, separator characters,
 * reserved column names, display text and message keys for image, file and chat exchanges. Being
 * const, each value is copied into the code that uses it when compiled, so a change needs those
 * callers rebuilt.
 */
namespace EVTARIA.BPMN.Define.Constant
{
    public class StringConstant
    {
        /// <summary>
        /// 加密字符串
        /// </summary>
        public const string ENCODE_STRING = "<encode-key>";

        /// <summary>
        /// 个人密码
        /// </summary>
        public const string ADMIN_PASSWORD = "<admin-password>";

        /// <summary>
        /// U+000B is the vertical tab control character, which ordinary typed text rarely contains.
        /// </summary>
        public const char SPLITCHAR_V = '\u000B';

        /// <summary>
        /// U+000C is the form feed control character.
        /// </summary>
        public const char SPLITCHAR_F = '\u000C';

        /// <summary>
        /// Renders to 16 characters, down to minutes with no seconds; HH is the 24-hour clock.
        /// </summary>
        public const string DATETIME_FORMAT = "yyyy-MM-dd HH:mm";

        public const string DATE_FORMAT = "yyyy-MM-dd";

        /// <summary>
        /// 24-hour hours and minutes, e.g. 09:05.
        /// </summary>
        public const string TIME_FORMAT = "HH:mm";

        /// <summary>
        /// 服务器端会话过期
        /// </summary>
        public const string SESSION_TIME_OUT = "Session-Time-Out";

        /// <summary>
        /// 表示流的发起人
        /// </summary>
        public const string FLOW_INITIATOR = "@@Process Initiator@@";

        /// <summary>
        /// 活动自定义动作
        /// </summary>
        public const string ACTIVITY_CUSTOM_ACTION = "@@Custom Action@@";

        /// <summary>
        /// 业务实体表ID列
        /// </summary>
        public const string PRIMARY_FIELD_NAME = "ID";

        /// <summary>
        /// 是否禁用
        /// </summary>
        public const string FORBIDDEN_FIELD_NAME = "Forbidden";

        /// <summary>
        /// Chinese text meaning "disabled", the display form of FORBIDDEN_FIELD_NAME.
        /// </summary>
        public const string FORBIDDEN_FIELD_CHS_NAME = "禁用";

        /// <summary>
        /// 空占位符
        /// </summary>
        public const string EMPTY_STRING = " - - ";

        /// <summary>
        /// 井井
        /// </summary>
        public const string SHARP_SHARP = "##";

        /// <summary>
        /// 联系单明细表名
        /// </summary>
        public const string JOINT_HEARING_DETAIL_TABLE_NAME = "FM_JointHearingDetail";

        /// <summary>
        /// 自动编号列
        /// </summary>
        public const string AUTO_NUM_FIELD_NAME = "AutoNum";

        /// <summary>
        /// SQL绑定编号列
        /// </summary>
        public const string SQL_NUM_FIELD_NAME = "SQLAutoNum";

        /// <summary>
        /// 当前版本
        /// </summary>
        public const string SYS_VERSION = "6.5.0";

        /// <summary>
        /// 返回功能码
        /// </summary>
        public const string RKDALFJLDA = "<function-code-key>";

        /// <summary>
        /// 问卷调查“其他”选项
        /// </summary>
        public const string QUESTIONNAIRE_OPTION_OTHER = "ques_opton_oter";

        public const string REPORTVIEWER = "ReportViewer";

        public const string LISTVIEWER = "ListViewer";

        public const string MCLISTVIEWER = "MCListViewer";

        public const string TREELISTVIEWER = "TreeListViewer";

        /// <summary>
        /// 联系单送审状态实体
        /// </summary>
        public const string LIST_WFENTITY_FLAG = "100$004";

        /// <summary>
        /// Chinese text meaning "(used for user desktop)".
        /// </summary>
        public const string LIST_VIEW_IN_DESK = "(用于用户桌面)";

        public const string ORIGINAL_VALUE_SURFIX = "_Original";

        #region Bimp
        /// <summary>
        /// 发送图片
        /// </summary>
        public const string SENDING_IMAGE = "SendingImage";

        public const string SEND_IMAGE_DONE = "SendingImageDone";

        public const string REQUEST_IMAGE_DATA = "RequestImageData";
        #endregion

        #region Talk Msg
        /// <summary>
        /// The three trailing dots are part of the value.
        /// </summary>
        public const string TYPING = "Typing...";
        #endregion

        #region file transfer msg
        public const string SEND_FILE = "SendFile";

        /// <summary>
        /// 正在发送文件
        /// </summary>
        public const string SENDING_FILE = "SendingFile";

        /// <summary>
        /// As with SEND_IMAGE_DONE, the value reads "Sending...Done" although the name does not;
        /// code matching the text must use the value.
        /// </summary>
        public const string SEND_FILE_DONE = "SendingFileDone";

        /// <summary>
        /// 接收文件
        /// </summary>
        public const string RECEIVE_FILE = "ReceiveFile";

        /// <summary>
        /// 请求数据
        /// </summary>
        public const string REQUEST_DATA = "RequestData";

        /// <summary>
        /// 取消发送文件
        /// </summary>
        public const string CANCEL_SEND_FILE = "CancelSendFile";

        public const string CANCEL_RECEIVE_FILE = "CancelReceiveFile";

        public const string REJECT_FILE = "RejectFile";
        #endregion

        /// <summary>
        /// 状态切换
        /// </summary>
        public const string STATE_CHANGE_TO = "Statechangeto";

        /// <summary>
        /// Only the start of an opening Paragraph element tag; the trailing space lets attributes
        /// follow before the tag is closed.
        /// </summary>
        public const string TALK_MESSAGE_PREFIX = "<Paragraph ";
    }
}
