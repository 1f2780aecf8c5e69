/*
 * Checks the refusal codes of LicenseMan.VL: -1 when the licence file is missing and -2 when its
 * data has no matching signature, once through the file path and once through the dongle path. LM
 * is static and is set to null before each call, so no call sees a licence held from an earlier
 * one.
 */
using System.IO;
using EVTARIA.Common;
using Xunit;

namespace EVTARIA.Common.Tests
{
    public class LicenseManTests
    {
        [Fact]
        public void RefusesMissingAndUnsignedLicence()
        {
            int trial, product, active;
            LicenseMan.LM = null;
            var missing = Path.Combine(Path.GetTempPath(), "no-such-license.qfl");
            Assert.Equal(-1, LicenseMan.VL(missing, false, out trial, out product, out active));

            // Encrypted licence data without a signature, as LicenseMan.Create writes it.
            var unsigned = Path.GetTempFileName();
            // The data Create(false) writes is put into a temporary file, so VL reads real
            // encrypted content that has nothing appended to check it against.
            File.WriteAllBytes(unsigned, new LicenseMan { Company = "C", CPU = "x", DisckC = "y" }.Create(false));
            LicenseMan.LM = null;
            Assert.Equal(-2, LicenseMan.VL(unsigned, false, out trial, out product, out active));

            // A separator followed by a signature that does not match the data.
            File.WriteAllBytes(unsigned, new byte[] { 1, 2, 3, 12, 11, 9, 13, 10, 9, 9, 9 });
            LicenseMan.LM = null;
            Assert.Equal(-2, LicenseMan.VL(unsigned, false, out trial, out product, out active));
        }

        [Fact]
        public void DongleStandInFindsNoDongleAndFallsBackToTheFile()
        {
            int trial, product, active;
            LicenseMan.LM = null;
            // DogData is cleared so the test can see what VL leaves in it. No dongle answers, so
            // it ends empty, and the missing file then gives -1.
            LicenseMan.DogData = null;
            var missing = Path.Combine(Path.GetTempPath(), "no-such-license.qfl");
            Assert.Equal(-1, LicenseMan.VL(missing, true, out trial, out product, out active));
            Assert.Empty(LicenseMan.DogData);
        }
    }
}
