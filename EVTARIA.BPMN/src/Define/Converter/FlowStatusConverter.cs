using System;
using System.Windows.Data;
using EVTARIA.BPMN.Web.Enum;

namespace EVTARIA.BPMN.Define.Converter
{
    /// <summary>
    /// Shows a flow or step instance's state (InstanceStatus) by its name.
    /// </summary>
    public class FlowStatusConverter : IValueConverter
    {
        /// <summary>
        /// Unlisted values show their enum name, or the number when it is not a defined member.
        /// </summary>
        public static string ConverterFlowStatus(InstanceStatus status)
        {
            switch (status)
            {
                case InstanceStatus.NotStart:
                    return "未开始";
                case InstanceStatus.Ongoing:
                    return "进行中";
                case InstanceStatus.Skip:
                    return "已跳过";
                case InstanceStatus.Terminated:
                    return "已终止";
                case InstanceStatus.Finished:
                    return "已完成";
                case InstanceStatus.Pending:
                    return "已挂起";
                case InstanceStatus.Rejected:
                    return "已拒绝";
                case InstanceStatus.Wait:
                    return "等待中";
                case InstanceStatus.Rollback:
                    return "已退回";
                default:
                    return status.ToString();
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value shows as empty text.
            if (value == null) return string.Empty;
            // ToInt32 accepts a boxed int or an enum value alike. A non-numeric string throws.
            return ConverterFlowStatus((InstanceStatus)System.Convert.ToInt32(value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only. Status text is never turned back into a value.
            throw new NotSupportedException();
        }
    }
}
