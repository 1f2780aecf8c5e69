namespace EVTARIA.BPMN.Define.Constant
{
    public class DigitalConstant
    {
        /// <summary>
        /// encode补0的位数
        /// </summary>
        public const int ZERO_LENGTH = 8;

        /// <summary>
        /// 支持的最大基础字段类型值（当前为：时间选择器）
        /// </summary>
        public const int MAX_BASIC_FIELD_TYPE_VALUE = 10;

        /// <summary>
        /// 联系单ID
        /// </summary>
        public const int JOINT_HEARING_ENTITY_ID = 71;

        /// <summary>
        /// 联系单明细ID
        /// </summary>
        public const int JOINT_HEARING_DETAIL_ENTITY_ID = 73;

        /// <summary>
        /// 文件夹
        /// </summary>
        public const int FOLDER_ENTITY_ID = 88;

        /// <summary>
        /// 文件
        /// </summary>
        public const int FILE_ENTITY_ID = 89;

        /// <summary>
        /// 公告
        /// </summary>
        public const int Notice_ENTITY_ID = 103;

        /// <summary>
        /// 状态刷新间隔
        /// </summary>
        public const int STATE_REFRESH_INTERVAL = 1;

        public const int PAGE_SIZE = 10;

        /// <summary>
        /// 推送音频文件时发送的字节数
        /// </summary>
        public const int SEND_SIZE = 20 * 1024;

        /// <summary>
        /// Returned by SendQuestionnaire when the recipient set is empty; success returns 0.
        /// </summary>
        public const int ERR_CODE = -1001;

        /// <summary>
        /// 20 MB, i.e. 20 × 1024 × 1024 bytes.
        /// </summary>
        public const long ISOLATEDSTORAGEFILE_SIZE = 20971520;
    }
}
