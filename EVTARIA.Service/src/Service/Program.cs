/*
 * Hands the process to the Windows service control manager, running a single QFService instance as
 * the hosted service.
 */
using System.ServiceProcess;

namespace EVTARIA.Service
{
    class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] { new QFService() };
            ServiceBase.Run(ServicesToRun);
        }
    }
}
