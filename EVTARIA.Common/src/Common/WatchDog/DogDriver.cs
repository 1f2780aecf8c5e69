/*
 * Installs, removes, or checks the version of the hardware key driver by creating a fresh GrandDog
 * object for each call. Each method returns that object's uint result unchanged. The option and
 * ref status arguments are passed straight through, so GrandDog defines their meaning.
 */
namespace EVTARIA.Common.WatchDog
{
    /// <summary>
    /// 加密钥匙驱动操作
    /// </summary>
    public static class DogDriver
    {
        /// <summary>
        /// 安装加密钥匙所需要的驱动
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        public static uint Install(int option)
        {
            var keyCenterObj = new GrandDog();
            return keyCenterObj.InstallDriver(option);
        }

        /// <summary>
        /// 卸载加密钥匙所需要的驱动
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        public static uint UnInstall(int option)
        {
            var keyCenterObj = new GrandDog();
            return keyCenterObj.UnInstallDriver(option);
        }

        public static uint CheckVersion(bool bShowMessageBox, ref int piUsbVerStatus, ref int piParVerStatus)
        {
            var keyCenterObj = new GrandDog();
            return keyCenterObj.CheckDriverVersion(bShowMessageBox, ref piUsbVerStatus, ref piParVerStatus);
        }
    }
}
