/*
 * Periodically packages and uploads analytics logs. TaskInit must run before TaskStart so that
 * user and the event list are set. Each 10-second tick writes an online record when a GameUid is
 * known, dumps the pending game events to gameevent_new.log and, if any .log files exist, zips and
 * posts them. After a successful upload the zip is moved to the backup folder and the sent events
 * are removed from the list. On failure the zip is deleted and the events stay for the next tick.
 * TaskStop disables the timer and runs one final write-and-upload pass.
 */
using System;
using System.Timers;
using UnityEngine;
using LitJson;
using WellaTra;

namespace WellaTra
{
    class UploadTask
    {
        /// <summary>
        /// Replaced by each TaskStart; TaskStop acts on the most recent one.
        /// </summary>
        private static Timer timer;
        private static CyUserInfo user;
        private static System.Collections.Generic.List<string> gameEvent;
        /// <summary>
        /// The lock object Monitor.TryEnter uses in RunExclusive.
        /// </summary>
        private static readonly object runLock = new object();

        public static void TaskInit(CyUserInfo userInfo,System.Collections.Generic.List<string> gameEventList)
        {
            // Both are stored as references, so the caller's list object is the one read and
            // trimmed here.
            user = userInfo;
            gameEvent = gameEventList;
        }
        public static void TaskStart()
        {
            timer = new Timer();
            // The interval is in milliseconds. System.Timers raises Elapsed on a pool thread, not
            // on Unity's main thread; a tick that fires while an upload is still running is skipped.
            timer.Interval = 10000;
            timer.Enabled = true;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(RunExclusive);

            CYLog.Log("upload task start");
        }

        private static void RunExclusive(object sender, ElapsedEventArgs e)
        {
            // The finally block releases the lock even when Run throws.
            if (!System.Threading.Monitor.TryEnter(runLock)) return;
            try { Run(sender, e); }
            finally { System.Threading.Monitor.Exit(runLock); }
        }

        private static void Run(object sender, ElapsedEventArgs e)
        {
            // Without a user or GameUid no online record is written, but the event dump and upload
            // still run.
            if(user == null || string.IsNullOrEmpty(user.GameUid))
            {
                CYLog.DebugLog("不输出online日志");
            }
            else
            {
                CYLog.DebugLog("输出online日志");

                // A missing ServerId is written as the text null: an empty ServerId with GameUid
                // 42 gives OnlineLog("null", "42").
                string serverId = string.IsNullOrEmpty(user.ServerId) ? "null" : user.ServerId;
                CmbiLogger.WriteLog(CmbiLogger.OnlineLog(serverId, user.GameUid), "online.log");
            }
            CYLog.DebugLog("GameEvent Count:" + gameEvent.Count.ToString());
            int sent = 0;
            if(gameEvent.Count!=0)
            {
                // gameevent_new.log is overwritten with the entire list on each tick. The list is
                // trimmed of the written events only after a successful upload, so until then each
                // tick rewrites all events so far.
                string[] events;
                lock (gameEvent) events = gameEvent.ToArray();
                // Only the copied count is trimmed later. If 5 are copied and 2 are added during
                // the upload, RemoveRange(0, 5) leaves those 2 for the next tick.
                sent = events.Length;
                CmbiLogger.WriteLog(events, "gameevent_new.log");
            }
            // Only .log files are counted, so a zip left over from an earlier tick does not
            // trigger an upload.
            if (CmbiLogger.GetFilesCount() != 0)
            {
                string zipFileName = CmbiLogger.GetZipFileName();
                CmbiLogger.CompressLog(zipFileName);
                string res = string.Empty;
                bool success = false;
                try
                {
                    res = UploadFile.PostLogFile(ServerHostConfig.Url("http://logs.example:81/AppServer/UploadFileServlet"), zipFileName);
                    JsonData json = JsonMapper.ToObject(res);
                    // Non-JSON text or a reply without a boolean success field throws inside the
                    // try, leaving success false.
                    success = (bool)json["success"];
                }
                catch (Exception ex)
                {
                    CYLog.LogError(ex);
                }

                if (!success)
                {
                    CYLog.LogError("上传日志失败" + res);
                    // Only the zip is removed; the .log files and the event list are left as they
                    // were.
                    System.IO.File.Delete(CmbiConfig.LOG_PATH + @zipFileName);
                }
                else
                {
                    CYLog.DebugLog(zipFileName + "文件上传成功");
                    // Moving the zip takes it out of LOG_PATH into the backup folder.
                    CmbiLogger.MoveZipFile(zipFileName);
                    lock (gameEvent) gameEvent.RemoveRange(0, sent);
                }
            }
        }

        public static void TaskStop()
        {
            
            // timer must exist, so TaskStop requires an earlier TaskStart.
            if (timer.Enabled)
            {
                timer.Enabled = false;
                CYLog.Log("upload task stop");
            }

            // Final pass: on success the whole list is cleared, not just a counted prefix.
            CYLog.DebugLog("GameEvent Count:" + gameEvent.Count.ToString());
            if (gameEvent.Count != 0)
            {
                CmbiLogger.WriteLog(gameEvent.ToArray(), "gameevent_new.log");
            }


            if (CmbiLogger.GetFilesCount() != 0)
            {
                string zipFileName = CmbiLogger.GetZipFileName();
                CmbiLogger.CompressLog(zipFileName);
                string res = string.Empty;
                bool success = false;
                try
                {
                    res = UploadFile.PostLogFile(ServerHostConfig.Url("http://logs.example:81/AppServer/UploadFileServlet"), zipFileName);
                    JsonData json = JsonMapper.ToObject(res);
                    success = (bool)json["success"];
                }
                catch (Exception ex)
                {
                    CYLog.LogError(ex);
                }

                if (!success)
                {
                    CYLog.LogError("上传日志失败" + res);
                    System.IO.File.Delete(CmbiConfig.LOG_PATH + @zipFileName);
                }
                else
                {
                    CYLog.DebugLog(zipFileName + "文件上传成功");
                    CmbiLogger.MoveZipFile(zipFileName);
                    gameEvent.Clear();
                }
            }
        }
    }
}
