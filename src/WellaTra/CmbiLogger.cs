/*
 * Builds positional text records for analytics log files, writes them as .log files under
 * CmbiConfig.LOG_PATH, zips them for upload, and then moves the zip aside. Most records start with
 * BaseFileContent and append event-specific fields plus a numeric code, with every field separated
 * by the string c. Device facts are read once into static fields when the class is first used, so
 * later changes such as a new screen size or network are not reflected. UploadTask drives the
 * usual order: WriteLog, GetFilesCount, GetZipFileName, CompressLog, then MoveZipFile on success.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using Ionic.Zip;

namespace WellaTra
{
    class CmbiLogger
    {
        /// <summary>
        /// Separator placed between every field of every record; built once from a one-byte array
        /// with ASCII.
        /// </summary>
        private static string c = Encoding.ASCII.GetString(new byte[] { 1 });
        private static string macAddress = WindowsUtils.GetMacAddress();
        private static string operationSystem = SystemInfo.operatingSystem;
        private static string deviceModel = SystemInfo.deviceModel;
        /// <summary>
        /// Width and height joined by "*", so 1920 and 1080 give "1920*1080", captured at first use
        /// of the class.
        /// </summary>
        private static string screen = Screen.width + "*" + Screen.height;
        private static string networkType = WindowsUtils.GetNetWorkType();
        private static string deviceName = SystemInfo.deviceName;
        private static string memoryTotal = SystemInfo.systemMemorySize.ToString();

        /// <summary>
        /// Common head of ten fields joined by c, ending with a literal 0. It reads DateTime.Now
        /// separately for the debug line and the record.
        /// </summary>
        public static string BaseFileContent()
        {
            StringBuilder sb = new StringBuilder();
            CYLog.DebugLog("当前时间：" + DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss"));
            sb.Append(DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss")).Append(c)
                .Append(macAddress).Append(c)
                .Append("YOUR_CMBI_APP_ID").Append(c)
                .Append(ClientGameInfo.version != string.Empty ? ClientGameInfo.version : "null").Append(c)
                .Append("PC").Append(c)
                .Append(operationSystem).Append(c)
                .Append(deviceModel).Append(c)
                .Append(screen).Append(c)
                .Append(networkType).Append(c)
                .Append("0");//isJailBroken

            return sb.ToString();
        }

        /// <summary>
        /// Fields carry no names, so their order and the code string make up the format; reordering
        /// changes what each position means.
        /// </summary>
        public static string ActiveLog()
        {
            string baseFileContent = BaseFileContent();
            StringBuilder sb = new StringBuilder();
            sb.Append(baseFileContent).Append(c)
                .Append("1001").Append(c)
                .Append("v2.1");
            return sb.ToString();
        }

        private static string RegisterButLog()
        {
            string baseFileContent = BaseFileContent();
            StringBuilder sb = new StringBuilder();
            sb.Append(baseFileContent).Append(c)
                .Append("1015").Append(c)
                .Append("v2.1");
            return sb.ToString();
        }

        private static string RegisterLog(string userId)
        {
            string baseFileContent = BaseFileContent();
            StringBuilder sb = new StringBuilder();
            sb.Append(baseFileContent).Append(c)
                .Append(userId).Append(c)
                .Append("1045").Append(c)
                .Append("v2.1");
            return sb.ToString();
        }

        public static string LoginButLog()
        {
            string baseFileContent = BaseFileContent();
            StringBuilder sb = new StringBuilder();
            sb.Append(baseFileContent).Append(c)
                .Append("2015").Append(c)
                .Append("v2.1");
            return sb.ToString();
        }

        /// <summary>
        /// userId appears twice, around serverId: user u1 on server s9 adds u1, s9, u1, 2060 and
        /// v2.1 after the head, each separated by c.
        /// </summary>
        public static string LoginLog(string userId, string serverId)
        {
            string baseFileContent = BaseFileContent();
            StringBuilder sb = new StringBuilder();
            sb.Append(baseFileContent).Append(c)
                .Append(userId).Append(c)
                .Append(serverId).Append(c)
                .Append(userId).Append(c)
                .Append("2060").Append(c)
                .Append("v2.1");
            return sb.ToString();
        }

        /// <summary>
        /// Beyond code and version, this record adds the device name, total memory and three fields
        /// that are always the text null (channel, ad_id, memoryUsed).
        /// </summary>
        public static string OnlineLog(string serverId, string userId)
        {
            string channel = "null";
            string ad_id = "null";
            string memoryUsed = "null";
            StringBuilder sb = new StringBuilder();
            sb.Append(BaseFileContent()).Append(c)
                .Append(serverId).Append(c)
                .Append(userId).Append(c)
                .Append("9950").Append(c)
                .Append("v2.1").Append(c)
                .Append(deviceName).Append(c)
                .Append(channel).Append(c)
                .Append(ad_id).Append(c)
                .Append(memoryTotal).Append(c)
                .Append(memoryUsed);
            return sb.ToString();
        }

        public static string RechargeButLog(string serverId, string level, string userId, string roldId)
        {
            string baseFileContent = BaseFileContent();
            StringBuilder sb = new StringBuilder();
            sb.Append(baseFileContent).Append(c)
                .Append(serverId).Append(c)
                .Append(level).Append(c)
                .Append(userId).Append(c)
                .Append(roldId).Append(c)
                .Append("5005").Append(c)
                .Append("v2.1");
            return sb.ToString();
        }

        /// <summary>
        /// StartLog and SdkStartLog differ only in their code; both end with an extra null field.
        /// </summary>
        public static string StartLog()
        {
            string baseFileContent = BaseFileContent();
            StringBuilder sb = new StringBuilder();
            sb.Append(baseFileContent).Append(c)
                .Append("1000").Append(c)
                .Append("v2.1")
                .Append(c).Append("null");
            return sb.ToString();
        }

        public static string SdkStartLog()
        {
            string baseFileContent = BaseFileContent();
            StringBuilder sb = new StringBuilder();
            sb.Append(baseFileContent).Append(c)
                .Append("1003").Append(c)
                .Append("v2.1")
                .Append(c).Append("null");
            return sb.ToString();
        }

        /// <summary>
        /// Uses its own layout instead of BaseFileContent, opening with the timestamp, app key and
        /// fixed version text. ClientGameInfo.version is appended here without the empty check.
        /// </summary>
        public static string GameEventNewLog(string userId, string eventCode)
        {

            string baseFileContent = DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss").ToString();
            StringBuilder sb = new StringBuilder();
            sb.Append(baseFileContent).Append(c)
                .Append("YOUR_APP_KEY").Append(c)
                .Append("1.3").Append(c)
                .Append(operationSystem).Append(c)
                .Append("YOUR_CMBI_APP_ID").Append(c)
                .Append(macAddress).Append(c)
                .Append(userId).Append(c)
                .Append(ClientGameInfo.version).Append(c)
                .Append(eventCode).Append(c)
                .Append(deviceName).Append(c)
                .Append("null").Append(c)
                .Append("null").Append(c)
                .Append(memoryTotal).Append(c)
                .Append("null");
            return sb.ToString();
        }

        public static void WriteLog(string msg, string logFileName)
        {
            WriteLog(new string[] { msg }, logFileName);

        }

        /// <summary>
        /// LOG_PATH is joined to file names by plain concatenation, so it must end with a path
        /// separator. File.CreateText overwrites an existing file of the same name, so each call
        /// replaces that log rather than appending. After active.log is first written, an active
        /// marker holding the write time is created under APP_PATH, and later calls for active.log
        /// return early while the marker exists.
        /// </summary>
        public static void WriteLog(string[] message, string logFileName)
        {
            if (!Directory.Exists(CmbiConfig.LOG_PATH))
            {
                Directory.CreateDirectory(CmbiConfig.LOG_PATH);
            }
            if (logFileName == "active.log" && File.Exists(CmbiConfig.APP_PATH + @"\active"))
            {
                CYLog.DebugLog("已经激活过了");
                return;
            }
            CYLog.DebugLog("创建文件:" + CmbiConfig.LOG_PATH + logFileName);
            using (StreamWriter sw = File.CreateText(CmbiConfig.LOG_PATH + logFileName))
            {
                foreach (string msg in message)
                {
                    sw.WriteLine(msg);
                }
            }
            CYLog.DebugLog(CmbiConfig.LOG_PATH + logFileName + " 创建成功");
            if (logFileName == "active.log")
            {
                using (StreamWriter sw = File.CreateText(CmbiConfig.APP_PATH + @"\active"))
                {
                    sw.WriteLine(DateTime.Now.ToString(@"yyyyMMddHHmmss"));
                }
            }
        }

        /// <summary>
        /// Zips every *.log file in LOG_PATH and saves the zip into the same folder. Because only
        /// .log files are picked up, earlier zips are never added. Errors are logged and the method
        /// returns normally, and the completion message is logged in both cases.
        /// </summary>
        public static void CompressLog(string zipFileName)
        {
            CYLog.DebugLog("开始压缩文件" + zipFileName);
            try
            {
                if (Directory.Exists(CmbiConfig.LOG_PATH))
                {
                    string[] filepaths = Directory.GetFiles(CmbiConfig.LOG_PATH, "*.log");
                    using (ZipFile zip = new ZipFile(Encoding.UTF8))
                    {
                        foreach (string filepath in filepaths)
                        {
                            // An empty directory path in AddFile puts the entry at the root of the
                            // archive.
                            if (File.Exists(filepath))
                                zip.AddFile(filepath, string.Empty);

                        }
                        zip.Save(CmbiConfig.LOG_PATH + zipFileName);
                    }
                }
            }
            catch (Exception e)
            {
                CYLog.LogError(zipFileName + "压缩错误\n" + e.Message);
            }
            CYLog.DebugLog("压缩完成");
        }

        /// <summary>
        /// Deletes every file in LOG_PATH, zips included. The first failing delete ends the loop
        /// and leaves the remaining files in place.
        /// </summary>
        public static void DeleteLog()
        {
            CYLog.DebugLog("开始删除cmbilog文件");
            if (Directory.Exists(CmbiConfig.LOG_PATH))
            {
                DirectoryInfo folder_info = new DirectoryInfo(CmbiConfig.LOG_PATH);
                FileInfo[] file_infos = folder_info.GetFiles();
                CYLog.DebugLog("共有文件：" + file_infos.Length);
                try
                {
                    foreach (FileInfo file in file_infos)
                    {
                        CYLog.DebugLog(file.FullName + "删除");
                        File.Delete(file.FullName);
                    }
                }
                catch (Exception e)
                {
                    CYLog.LogError("删除文件错误\n" + e.Message);
                }
            }
        }

        /// <summary>
        /// Produces MBI001_ + app key + _ + local time as yyyyMMddHHmmss + _1.3.zip; two calls
        /// within the same second produce the same name.
        /// </summary>
        public static string GetZipFileName()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("MBI001").Append("_")
                .Append("YOUR_APP_KEY").Append("_")
                .Append(DateTime.Now.ToString(@"yyyyMMddHHmmss")).Append("_")
                .Append("1.3").Append(".zip");
            return sb.ToString();
        }

        /// <summary>
        /// Creates cmbilogbak under APP_PATH if needed. File.Move throws if a file of the same name
        /// already exists there.
        /// </summary>
        public static void MoveZipFile(string file)
        {
            CYLog.DebugLog("开始移动文件");
            string bakDir = CmbiConfig.APP_PATH + @"\cmbilogbak\";
            Debug.Log(bakDir);
            if (!Directory.Exists(bakDir))
            {
                Directory.CreateDirectory(bakDir);
            }
            File.Move(CmbiConfig.LOG_PATH + @file, bakDir + @file);
            CYLog.DebugLog("移动完成");
        }

        /// <summary>
        /// Counts only *.log files, so leftover zips do not trigger an upload; returns 0 when the
        /// folder is missing.
        /// </summary>
        public static int GetFilesCount()
        {
            if (Directory.Exists(CmbiConfig.LOG_PATH))
            {
                string[] filepaths = Directory.GetFiles(CmbiConfig.LOG_PATH, "*.log");
                return filepaths.Length;
            }
            return 0;
        }
    }
}
