/*
 * Saves a UI element or an Image to a PNG file chosen in a save dialog. Each public entry shows
 * the dialog first and does nothing when it is cancelled. It then turns the source into a
 * WriteableBitmap: by rendering the element, or by copying the image's BitmapImage. The bitmap's
 * pixels are copied one by one into an EditableImage, whose PNG stream is written to the chosen
 * file.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System;
using System.IO;

namespace EVTARIA.BPMN.Util
{
    public class ElementToPNG
    {
        public static void SaveAsPNG(UIElement elementToExport)
        {
            SaveFileDialog sfd = ShowSaveDialog();
            if (sfd != null)
                SaveAsPNG(sfd, elementToExport);
        }

        public static void SaveAsPNG(Image img)
        {
            SaveFileDialog sfd = ShowSaveDialog();
            if (sfd != null)
                SaveAsPNG(sfd, img);
        }

        private static SaveFileDialog ShowSaveDialog()
        {
            //create a save file dialog with some default values
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = "png";
            sfd.Filter = "Png files (*.png)|*.png|All files (*.*)|*.*";
            sfd.FilterIndex = 1;

            //show the save file dialog
            if (sfd.ShowDialog() == true)
                return sfd;
            else
                return null;
        }

        private static void SaveAsPNG(SaveFileDialog sfd, Image img)
        {
            // Only works when img.Source is a BitmapImage; any other source type fails the cast.
            WriteableBitmap wbm = new System.Windows.Media.Imaging.WriteableBitmap((BitmapImage)img.Source);
            SaveAsPNG(sfd, wbm);
        }

        private static void SaveAsPNG(SaveFileDialog sfd, UIElement elementToExport)
        {
            // An identity TranslateTransform renders the element at its own origin, without
            // offset.
            WriteableBitmap wbm = WriteableBitmap.FromElement(elementToExport, new TranslateTransform());
            SaveAsPNG(sfd, wbm);
        }

        private static void SaveAsPNG(SaveFileDialog sfd, WriteableBitmap bitmap)
        {
            EditableImage eImage = new EditableImage(bitmap.PixelWidth, bitmap.PixelHeight);

            try
            {
                for (int pixelRow = 0; pixelRow < bitmap.PixelHeight; pixelRow++)
                {
                    for (int pixelColumn = 0; pixelColumn < bitmap.PixelWidth; pixelColumn++)
                    {
                        // Pixels are stored row by row, so with width 100 the pixel at row 2,
                        // column 5 is at index 205. Each int holds alpha, red, green and blue from
                        // high byte to low, which the shifts split into the red, green, blue,
                        // alpha order SetPixel takes.
                        int pixel = bitmap.Pixels[bitmap.PixelWidth * pixelRow + pixelColumn];
                        eImage.SetPixel(pixelColumn, pixelRow, (byte)(pixel >> 16 & 0xff), (byte)(pixel >> 8 & 0xff), (byte)(pixel & 0xff), (byte)(pixel >> 24 & 0xff));
                    }
                }
            }
            catch (System.Security.SecurityException)
            {
                // Reading pixels of content from another domain raises SecurityException, which is
                // turned into this general exception with a readable message.
                throw new Exception("Cannot print images from other domains");
            }
            //copy to a stream
            Stream imageStream = eImage.GetStream();
            // The whole PNG stream is copied into one buffer with a single Read before the file is
            // opened.
            byte[] byteStream = new byte[imageStream.Length];
            imageStream.Read(byteStream, 0, (int)imageStream.Length);

            //open the dialog showing the selected file
            Stream dialogStream = sfd.OpenFile();
            //write to the file
            dialogStream.Write(byteStream, 0, byteStream.Length);
            // Closing the dialog's stream completes the file; nothing is written if an exception
            // occurred earlier.
            dialogStream.Close();
        }
    }


}
