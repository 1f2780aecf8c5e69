/*
 * Holds license terms and decides how many users the product is licensed for. Create formats the
 * fields into a small XML document and encrypts it with RSA, and Parse reverses that, optionally
 * after checking a signature on the file. VL is the entry point: it may clear two static caches,
 * LM for the parsed file and DogData for the hardware key bytes. DVL then tries the hardware key
 * first and falls back to the license file, returning a user count or a negative code that says
 * why validation failed. The caches are plain static fields shared by all callers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using EVTARIA.Common.Security;
using EVTARIA.Common.WatchDog;

namespace EVTARIA.Common
{
    [DataContract]
    public class LicenseMan
    {
        /// <summary>
        /// Cached parse of the license file. It is filled on the first successful DVL and reused
        /// until ResetValidationData clears it, and a failed parse stays null so the next call
        /// retries.
        /// </summary>
        public static LicenseMan LM;
        /// <summary>
        /// Cached bytes read from the hardware key. Once read, even an empty array stays cached
        /// until the reset window.
        /// </summary>
        public static byte[] DogData;

        [Required]
        [Key]
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string Contact { get; set; }

        [DataMember]
        public string Phone { get; set; }

        [DataMember]
        public DateTime PurchaseDate { get; set; }

        [DataMember]
        public int Amount { get; set; }

        [DataMember]
        public int ActiveAmount { get; set; }

        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public string CPU { get; set; }

        [DataMember]
        public string DisckC { get; set; }

        [DataMember]
        public bool IsTry { get; set; }

        [DataMember]
        public int ProductID { get; set; }

        static LicenseMan()
        {
        }

        /// <summary>
        /// 重置授权验证信息
        /// </summary>
        private static void ResetValidationData()
        {
            // During that hour every call clears both caches, so each validation rereads the key
            // and the file. For example, at 11:30 on the 9th both are cleared, but on the 10th
            // they are not.
            var now = DateTime.Now;
            // 日期能被 3 整除的日子里 11 点 清空数据
            if (now.Hour == 11 && now.Day % 3 == 0)
            {
                DogData = null;
                LM = null;
            }
        }

        /// <summary>
        /// With onlyCreate true, the CPU and disk fields are overwritten from this machine before
        /// encoding. With false, the values already set are kept.
        /// </summary>
        public byte[] Create(bool onlyCreate = true)
        {
            if (onlyCreate)
            {
                var moc = Hardware.GetMoc();
                // First and Skip(1).First throw InvalidOperationException if GetMoc found fewer
                // than two identifiers.
                CPU = moc.First();
                DisckC = moc.Skip(1).First();
            }

            var doc = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<Data>" +
                           "\r\n  <Company>{0}</Company>" +
                           "\r\n  <Address>{1}</Address>" +
                           "\r\n  <Contact>{2}</Contact>" +
                           "\r\n  <Product>{12}</Product>" +
                           "\r\n  <Phone>{3}</Phone>" +
                           "\r\n  <PDate>{4}</PDate>" +
                           "\r\n  <LAmount>{5}</LAmount>" +
                           "\r\n  <ActiveAmount>{6}</ActiveAmount>" +
                           "\r\n  <BeginDate>{7}</BeginDate>" +
                           "\r\n  <EndDate>{8}</EndDate>" +
                           "\r\n  <CPU>{9}</CPU>" +
                           "\r\n  <DiskC>{10}</DiskC>" +
                           "\r\n  <IsTry>{11}</IsTry>" +
                           "\r\n</Data>";

            // Placeholders follow argument order, so ProductID is {12} even though the Product
            // element comes fourth. Values are inserted without XML escaping, so they must not
            // contain markup characters if Parse is to load the result. Dates are written as
            // yyyy-MM-dd.
            var xml = string.Format(doc,
                                    Company, Address, Contact, Phone,
                                    PurchaseDate.ToString("yyyy-MM-dd"),
                                    Amount, ActiveAmount,
                                    FromDate.ToString("yyyy-MM-dd"),
                                    EndDate.ToString("yyyy-MM-dd"),
                                    CPU, DisckC, IsTry, ProductID);

            // Encrypted with the embedded public key, so only code holding the matching private
            // key can read the result back through Parse.
            return RSA.Encrypt(xml, false);
        }

        public void Create(string fileName, bool onlyCreate = true)
        {
            File.WriteAllBytes(fileName, Create(onlyCreate));
        }

        /// <summary>
        /// With isLicense true, the file must carry a valid signature after a separator, and only
        /// the part before it is decrypted. With false, the whole file is treated as ciphertext.
        /// </summary>
        public static LicenseMan Parse(string fileName, bool isLicense)
        {
            byte[] data;
            if (isLicense)
            {
                if (!RSA.CheckSign(fileName, out data))
                {
                    return null;
                }
            }
            else
            {
                data = File.ReadAllBytes(fileName);
            }

            var xml = RSA.Decrypt(data, false);

            var doc = new XmlDocument();
            // With XmlResolver null, LoadXml does not fetch external entities or DTDs.
            doc.XmlResolver = null;
            doc.LoadXml(xml);

            var man = new LicenseMan();
            // Required elements are read without null checks, so a missing Company, Phone, date,
            // LAmount, IsTry, CPU or DiskC node throws NullReferenceException. Product and
            // ActiveAmount are optional and default to 0.
            man.Company = doc.DocumentElement.SelectSingleNode("Company").InnerText;
            man.Address = doc.DocumentElement.SelectSingleNode("Address").InnerText;
            man.Contact = doc.DocumentElement.SelectSingleNode("Contact").InnerText;
            var productNode = doc.DocumentElement.SelectSingleNode("Product");
            man.ProductID = productNode == null ? 0 : Int32.Parse(productNode.InnerText);
            man.Phone = doc.DocumentElement.SelectSingleNode("Phone").InnerText;
            man.PurchaseDate = DateTime.Parse(doc.DocumentElement.SelectSingleNode("PDate").InnerText);
            man.FromDate = DateTime.Parse(doc.DocumentElement.SelectSingleNode("BeginDate").InnerText);
            man.EndDate = DateTime.Parse(doc.DocumentElement.SelectSingleNode("EndDate").InnerText);
            man.Amount = Int32.Parse(doc.DocumentElement.SelectSingleNode("LAmount").InnerText);

            var activeA = doc.DocumentElement.SelectSingleNode("ActiveAmount");
            if (activeA != null) man.ActiveAmount = Int32.Parse(activeA.InnerText);

            man.IsTry = Boolean.Parse(doc.DocumentElement.SelectSingleNode("IsTry").InnerText);
            man.CPU = doc.DocumentElement.SelectSingleNode("CPU").InnerText;
            man.DisckC = doc.DocumentElement.SelectSingleNode("DiskC").InnerText;
            return man;
        }

        /// <summary>
        /// Returns a user count from the key or file, or -1 for no file, -2 for an unreadable file,
        /// -3 for not yet valid, -4 for expired and -5 for a hardware mismatch.
        /// </summary>
        public static int VL(string fileName, bool useWD,
            out int trialDayLeft, out int productType,
            out int activeAmount)
        {
            ResetValidationData();
            return DVL(fileName, useWD, out trialDayLeft, out productType, out activeAmount);
        }

        /// <summary>
        /// 从加密狗中读取授权数据
        /// </summary>
        /// <param name="productType">产品类型</param>
        /// <returns>授权用户数</returns>
        public static int ReadDogUser(out int productType)
        {
            // Returns the count from the key, 0 when the key data is not exactly 20 bytes, or -7
            // when the fixed marker bytes do not match.
            productType = 0;
            var amount = 0;
            if (DogData == null)
            {
                // An empty array from a failed key open is cached too, so later calls skip the key
                // until the cache is cleared.
                DogData = Dog.ReadDATAFile();
            }

            if (DogData.Length == 20)
            {
                // 验证数据
                if (DogData[0] != 0x46
                    || DogData[7] != 9
                    || DogData[11] != 0x42
                    || DogData[12] != 2
                    || DogData[16] != 5
                    || DogData[19] != 0x45)
                {
                    amount = -7;
                }
                else
                {
                    // 授权用户数
                    byte[] bUser = { DogData[4], DogData[13], DogData[18] };
                    productType = DogData[8];
                    // The bytes at positions 4, 13 and 18 are combined in that order. Values 1, 2
                    // and 3 give a count of 4611.
                    amount = ConvertByteArrayToInt32(bUser);
                }
            }

            return amount;
        }

        /// <summary>
        /// 把byte数组转换成Int32类型的数字（16进制转10进制）
        /// </summary>
        /// <param name="bData">byte数组</param>
        /// <returns>转换后的Int32类型的数字</returns>
        public static int ConvertByteArrayToInt32(byte[] bData)
        {
            // Each byte except the last is multiplied by 16 raised to (length minus index), and
            // the last byte is added as is. For {1, 2, 3} that is 1*4096 + 2*256 + 3 = 4611. An
            // empty array throws IndexOutOfRangeException when the last byte is read.
            var iRet = 0;
            var iLen = bData.Length;
            for (var i = 0; i < iLen - 1; i++)
            {
                iRet += bData[i] * (int)Math.Pow(16, iLen - i);
            }

            iRet += bData[iLen - 1];
            return iRet;
        }

        private static int DVL(string fileName, bool useWD, out int trialDayLeft, out int productType, out int activeAmount)
        {
            // trialDayLeft changes only for trial licenses, and productType and activeAmount stay
            // 0 unless a source supplies them.
            trialDayLeft = 1;
            productType = 0;
            activeAmount = 0;
            var localAmount = 0;

            if (useWD)
            {
                // 从加密狗中读取授权用户数
                localAmount = ReadDogUser(out productType);
            }

            // The file is checked only when the key gave no positive count, so a key result of 0
            // or -7 is replaced by the file's outcome.
            if (localAmount <= 0)
            {
                // 尝试读取授权文件
                if (File.Exists(fileName))
                {
                    if (LM == null)
                    {
                        try
                        {
                            // Any exception from the signature check, decryption or XML reading is
                            // swallowed here and reported as -2.
                            LM = Parse(fileName, true);
                        }
                        catch 
                        {
                            LM = null;
                        }
                    }

                    if (LM == null)
                    {
                        localAmount = -2;
                    }
                    else
                    {
                        // Dates are compared with today at midnight, so a license whose EndDate is
                        // today stays valid for the whole day.
                        if (LM.FromDate > DateTime.Today)
                        {
                            // 授权时间尚未开始
                            localAmount = -3;
                        }
                        else if (LM.EndDate < DateTime.Today)
                        {
                            // 已经超过授权时间
                            localAmount = -4;
                        }
                        else
                        {
                            if (LM.IsTry)
                            {
                                // Trial licenses skip the hardware check and do not report
                                // ProductID or ActiveAmount.
                                localAmount = LM.Amount;
                                // EndDate is today or later in this branch, so the result is zero
                                // or negative. For example, an EndDate five days away gives -500.
                                trialDayLeft = (DateTime.Today - LM.EndDate).Days * 100;
                            }
                            else
                            {
                                // 进一步验证硬件码
                                var moc = Hardware.GetMoc();
                                // Compares this machine's first two identifiers with those
                                // recorded in the file.
                                if (moc.First() == LM.CPU && moc.Skip(1).First() == LM.DisckC)
                                {
                                    productType = LM.ProductID;
                                    localAmount = LM.Amount;
                                    activeAmount = LM.ActiveAmount;
                                }
                                else
                                {
                                    localAmount = -5;
                                }
                            }
                        }
                    }
                }
                else
                {
                    localAmount = -1;
                }
            }

            return localAmount;
        }
    }
}
