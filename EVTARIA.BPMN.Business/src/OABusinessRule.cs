/*
 * Holds static form-validation rules that share one signature: each reads submitted field values
 * from the object array stored under "Values", runs a parameterized count query through the
 * Entities context, and returns a user-facing message when the check fails or an empty string when
 * it passes. The meeting-room rule rejects overlapping bookings of the same room, and the book
 * rule rejects unavailable books.
 */
using System.Collections.Generic;
using System.Linq;
using EVTARIA.BPMN.Web.DataModel;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Data.SqlClient;

namespace EVTARIA.BPMN.Business
{
    /// <summary>
    /// 通用业务相关的业务问
    /// </summary>
    public class OABusinessRule
    {
        // *************会议室预定会议登记*********************

        #region 避免出现时间段冲突
        /// <summary>
        /// 避免出现时间段冲突
        /// </summary>
        public static string CheckMeetingTimeSpan(Entities objContext, int bizId, Dictionary<string, object> o)
        {
            // The dictionary must hold an object array under "Values"; a missing key or a value of
            // another type throws.
            object[] param = (object[])o["Values"];
            var beginTime = CommonUtil.GetFieldDateTimeValue(param, "BeginTime");
            var endTime = CommonUtil.GetFieldDateTimeValue(param, "EndTime");
            var roomID = CommonUtil.GetFieldIntValue(param, "RoomID");
            // If any of the three fields is missing, the query is skipped and the check passes.
            if (beginTime.HasValue && endTime.HasValue && roomID.HasValue)
            {
                //验证是否同一间会议室，可重叠的时间预定时间段的会议申请
                var sql = "select count(ID) from OA_ReserveRoom where ID != @id and RoomID=@rid and ((BeginTime > @bt and BeginTime < @et) or (EndTime > @bt and EndTime < @et) or (BeginTime <= @bt and EndTime >= @et))";
                // The current record (bizId) is excluded; ends touch without conflict, e.g.
                // existing 9:00–10:00 against new 10:00–11:00 counts 0, but against 9:30–10:30
                // counts 1.
                var count = objContext.ExecuteStoreQuery<int>(sql, new SqlParameter("@id", bizId), new SqlParameter("@rid", roomID.Value), 
                    new SqlParameter("@bt", beginTime.Value), new SqlParameter("@et", endTime.Value)).First();
                if (count > 0)
                {
                    return "该会议室在你选定的时间段内已被其他人预定，请重新设置会议时间段";
                }
            }
            return string.Empty;
        }
        #endregion

        #region 判断所借图书数量是否大于0和可用
        /// <summary>
        /// 判断所借图书数量是否大于0和可用
        /// </summary>
        public static string CheckBookAvailable(Entities objContext, int bizId, Dictionary<string, object> o)
        {
            // Only new records (bizId 0) are checked.
            if (bizId == 0)
            {
                object[] param = (object[])o["Values"];
                var id = CommonUtil.GetFieldIntValue(param, "BookID");
                if (id.HasValue)
                {
                    // Amount 5 with HasBorrowCount 5 counts 0 and fails; a null HasBorrowCount
                    // passes if Amount is above 0 and the book is not forbidden.
                    var sql = "select count(ID) from OA_Book where ID = @id and Amount > 0 and Forbidden=0 and (HasBorrowCount is null or Amount > HasBorrowCount)";
                    var count = objContext.ExecuteStoreQuery<int>(sql, new SqlParameter("@id", id)).First();
                    if (count == 0)
                    {
                        return "你所选图书可借数量为0或者不外借，请重新选择";
                    }
                }
            }
            return string.Empty;
        }

        #endregion

        
    }

}
