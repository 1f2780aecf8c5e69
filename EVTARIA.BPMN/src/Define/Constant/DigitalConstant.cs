namespace EVTARIA.BPMN.Define.Constant
{
    /// <summary>
    /// 数值常量类
    /// </summary>
    public class DigitalConstant
    {
        /// <summary>
        /// 计算自动编号时，填充字符串的长度
        /// </summary>
        public const int ZERO_LENGTH = 8;
        /// <summary>
        /// 基本字段类型的最大值，某些特殊字段需要排除下
        /// </summary>
        public const int MAX_BASIC_FIELD_TYPE_VALUE = 10;
        /// <summary>
        /// 联席会议（实体表）
        /// </summary>
        public const int JOINT_HEARING_ENTITY_ID = 71;

        /// <summary>
        ///  联席会议分表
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
        /// 在线列表的每次刷新时间间隔
        /// </summary>
        public const int STATE_REFRESH_INTERVAL = 1;
        /// <summary>
        /// 列表分页时，每页条数
        /// </summary>
        public const int PAGE_SIZE = 10;
        /// <summary>
        /// 发送文件时,每次分割数据的长度
        /// </summary>
        public const int SEND_SIZE = 20480;
        //返回错误代码时的错误标志。
        public const int ERR_CODE = -1001;
        /// <summary>
        /// 当使用独立存储文件下载记事本时，分配独立存储空间的最大值
        /// </summary>
        public const long ISOLATEDSTORAGEFILE_SIZE = 1024 * 1024 * 20;
    }
}
