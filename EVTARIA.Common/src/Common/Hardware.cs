/*
 * Collects machine identifiers through WMI: the ProcessorId of the first processor instance
 * returned, then the volume serial number of logical disk C:. LicenseMan reads the list by
 * position, CPU first and disk second.
 */
using System.Collections.Generic;
using System.Management;

namespace EVTARIA.Common
{
    /// <summary>
    /// 硬件工具类（获取硬件码）
    /// </summary>
    public static class Hardware
    {
        public static List<string> GetMoc()
        {
            var result = new List<string>();
            var mc = new ManagementClass("win32_Processor");
            var moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                //'选择ProcessorId属性作为该CPU的唯一标识   
                result.Add(mo["ProcessorId"].ToString());
                break;
            }

            var disckC = new ManagementClass("win32_logicaldisk");
            var disck = disckC.GetInstances();
            foreach (ManagementObject disk in disck)
            {
                if (disk["VolumeSerialNumber"] != null)
                {
                    //选择硬盘的卷标作为唯一标识   
                    if (disk["DeviceID"].ToString() == "C:")
                    {
                        result.Add(disk["VolumeSerialNumber"].ToString());
                        // If C: is absent or has no serial number, nothing is added, so the list
                        // can hold fewer than two entries.
                        break;
                    }
                }
            }

            return result;
        }
    }
}
