using System.IO;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace EVTARIA.IM.UtilClass
{
    /// <summary>
    /// Files, images and start-up for the IM client.
    /// </summary>
    public static class CommonHelper
    {
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>An image from its bytes (photos, flow icons).</summary>
        public static BitmapImage LoadImg(byte[] data)
        {
            BitmapImage img = new BitmapImage();
            img.BeginInit();
            img.CacheOption = BitmapCacheOption.OnLoad;
            img.StreamSource = new MemoryStream(data);
            img.EndInit();
            img.Freeze();
            return img;
        }

        public static byte[] ReadFile(string file)
        {
            return File.ReadAllBytes(file);
        }

        public static void SaveFile(string file, byte[] data)
        {
            File.WriteAllBytes(file, data);
        }

        /// <summary>Starts the program with Windows (the current user's Run key) or stops doing so.</summary>
        public static void RunWhenStart(bool started, string name, string path)
        {
            using (RegistryKey run = Registry.CurrentUser.CreateSubKey(RunKey))
            {
                if (started)
                {
                    run.SetValue(name, path);
                }
                else if (run.GetValue(name) != null)
                {
                    run.DeleteValue(name);
                }
            }
        }

        /// <summary>A picture of the chat as PNG bytes, to send it in ChatMessage.Blob.</summary>
        public static byte[] BitmapSourceToArray(BitmapSource source)
        {
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(source));
            using (MemoryStream ms = new MemoryStream())
            {
                encoder.Save(ms);
                return ms.ToArray();
            }
        }

        public static BitmapSource ArrayToBitmapSource(byte[] data)
        {
            return LoadImg(data);
        }
    }
}
