using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;

namespace clsWEB
{
    /// <summary>
    /// Requests to the registration and update servers. WebRequest is used so that the proxy of
    /// the configuration file applies.
    /// </summary>
    public class clsWEB
    {
        public static bool IsConnectedToWEB()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>Posts the form-encoded szPostData (UTF-8) and returns the answer in szResult.</summary>
        public static bool GetDataFromWEB(string szURL, string szPostData, int dwTimeOut, ref string szResult, ref string szError)
        {
            szResult = "";
            szError = "";
            try
            {
                byte[] pPostData = Encoding.UTF8.GetBytes(szPostData);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(szURL);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
                request.ContentLength = pPostData.Length;
                request.Timeout = dwTimeOut;
                request.ReadWriteTimeout = dwTimeOut;

                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(pPostData, 0, pPostData.Length);
                }

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    szResult = reader.ReadToEnd();
                }
                return true;
            }
            catch (Exception ex)
            {
                szError = string.Format(clsLang.clsLang.msg_com_error_01, ex.Message);
                clsLog.main.WriteLogFile(string.Format("Exception on GetDataFromWEB. URL={0} Error={1}", szURL, ex.Message), clsLog.main.LogType.Error);
                return false;
            }
        }

        /// <summary>Saves szURL as szLocalFile; progress, when given, is told 100 at the end.</summary>
        public static bool downloadFile(string szURL, string szLocalFile, int dwTimeOutSec, IProgress<int> progress)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(szLocalFile));

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(szURL);
                request.Timeout = dwTimeOutSec * 1000;
                request.ReadWriteTimeout = dwTimeOutSec * 1000;

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream respStream = response.GetResponseStream())
                using (FileStream fs = new FileStream(szLocalFile, FileMode.Create, FileAccess.Write))
                {
                    respStream.CopyTo(fs);
                }

                if (progress != null) progress.Report(100);
                return true;
            }
            catch (Exception ex)
            {
                clsLog.main.WriteLogFile(string.Format("Exception on downloadFile. URL={0} Error={1}", szURL, ex.Message), clsLog.main.LogType.Error);
                return false;
            }
        }
    }
}
