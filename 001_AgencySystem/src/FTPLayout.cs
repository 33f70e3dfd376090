/*
 * Stores files on one FTP server and reads images back from it as bitmaps. Uploads use the write
 * account and put a timestamped name in an allowed folder, and they return a server-relative path.
 * FTPRead later joins that path to the same base URL. Reads use the read account: a probe request
 * decides whether the file is there, then the bytes are downloaded and turned into a Bitmap. All
 * settings are static fields shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Drawing;

namespace AgencySystem
{
    public class FTPLayout
    {
        #region Variables

        private static string ftpURL = "ftp://127.0.0.1/";

        private static string ftpUsernameWrite = "ftpWriter";
        private static string ftpPasswordWrite = "<FTP_PASSWORD>";

        /// <summary>
        /// FTPUpload accepts only these folder names and sends any other value, including null, to
        /// "notSorted".
        /// </summary>
        private static string[] enabledFTPFolders = new string[] { "restaurants", "notSorted" };

        private static string ftpUsernameRead = "ftpReader";
        private static string ftpPasswordRead = "<FTP_PASSWORD>";
        #endregion
        /// <summary>
        /// Uploading a file with a string path to a specific folder.
        /// </summary>
        public static string FTPUpload(string source, string folderName)
        {
            string fileName = "";
            string fileExtension = "";
            string targetPath = "";
            try
            {
                fileExtension = Path.GetExtension(source);
                // The extension is cut off before taking the name, so "C:\img\menu.png" gives
                // ".png" and "menu". A source with no extension gets "" and keeps its full name.
                fileName = Path.GetFileName(source.Remove(source.Length - fileExtension.Length));

                if (!enabledFTPFolders.Contains(folderName))
                {
                    folderName = "notSorted";
                }

                // The local time is added in yyyyMMdd-HHmmss form, so two uploads of the same file
                // name in the same second target the same path.
                targetPath = folderName + "/" + fileName + '_' + DateTime.Now.ToString("yyyyMMdd-HHmmss") + fileExtension;
                String ftpFilePath = ftpURL + targetPath;

                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpFilePath);
                request.Credentials = new NetworkCredential(ftpUsernameWrite, ftpPasswordWrite);
                request.KeepAlive = true;
                request.UseBinary = true;
                request.Method = WebRequestMethods.Ftp.UploadFile;


                // The whole file is loaded into one buffer before the request stream is opened.
                FileStream stream = File.OpenRead(source);
                byte[] buffer = new byte[stream.Length];
                stream.Read(buffer, 0, buffer.Length);
                stream.Close();

                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(buffer, 0, buffer.Length);
                    reqStream.Close();
                }
                // The upload is only complete once the response is fetched, and a server-side FTP
                // error surfaces here as an exception that the catch rethrows.
                request.GetResponse().Close();

            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The path has no base URL, which is the form FTPRead expects.
            return targetPath;
        }

        public static Bitmap FTPRead(string filePath)
        {
            String ftpFilePath = ftpURL + filePath;
            // Any exception in the probe counts as missing, so server or login failures also make
            // this return null.
            if (checkFTPExists(ftpFilePath))
            {
                byte[] imgByte = GetImgByte(ftpFilePath);

                Bitmap image = ByteToImage(imgByte);
                return image;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A download request is opened and closed at once only to see whether the server answers
        /// it without error.
        /// </summary>
        private static bool checkFTPExists(string ftpFilePath)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpFilePath);
            request.Credentials = new NetworkCredential(ftpUsernameRead, ftpPasswordRead);
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            try
            {
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                response.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        private static byte[] GetImgByte(string ftpFilePath)
        {
            WebClient request = new WebClient();
            request.Credentials = new NetworkCredential(ftpUsernameRead, ftpPasswordRead);
            byte[] newImage = request.DownloadData(ftpFilePath);
            return newImage;
        }
        private static Bitmap ByteToImage(byte[] blob)
        {
            MemoryStream mStream = new MemoryStream();
            mStream.Write(blob, 0, blob.Length);
            // A bitmap read from a stream needs that stream for its whole life, so a copy that
            // doesn't is returned and the stream can go.
            Bitmap bm;
            using (Bitmap streamed = new Bitmap(mStream, false))
            {
                bm = new Bitmap(streamed);
            }
            mStream.Dispose();
            return bm;
        }

        /// <summary>
        /// Nothing is sent here. The size arrives only after the caller calls GetResponse, in the
        /// response's ContentLength.
        /// </summary>
        private static FtpWebRequest GetRequest(string uriString)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uriString);
            request.Credentials = new NetworkCredential(ftpUsernameRead, ftpPasswordRead);

            // The ContentLength property of the FtpWebRequest object doesn't get the file size.
            // A request has to be issued to the server requesting the file size.
            request.Method = WebRequestMethods.Ftp.GetFileSize;
            return request;
        }
    }
}
