// Stand-in for the GrandDog USB licence dongle's API, as Dog.cs and DogDriver.cs call it.
// A device can't be had here: every call answers that no dongle is present.
using System.Collections;

namespace EVTARIA.Common.WatchDog
{
    public class GrandDog
    {
        /// <summary>Status code for "no dongle found".</summary>
        public const uint NoDongle = 0xFF;

        public Hashtable DogError = new Hashtable { { "FF", "未找到加密狗" } };

        public uint OpenDog(string nd) { return NoDongle; }

        public uint VerifyPassword(int level, string password) { return NoDongle; }

        public uint CloseDog() { return 0; }

        public uint ReadFile(ushort folderId, ushort fileId, int offset, uint length, out byte[] data)
        {
            data = new byte[0];
            return NoDongle;
        }

        public uint InstallDriver(int option) { return NoDongle; }

        public uint UnInstallDriver(int option) { return NoDongle; }

        public uint CheckDriverVersion(bool showMessageBox, ref int usbVerStatus, ref int parVerStatus)
        {
            usbVerStatus = 0;
            parVerStatus = 0;
            return NoDongle;
        }
    }
}
