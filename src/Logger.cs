/*
 * Sends messages at or above a chosen level to the Unity console and to a text file. Init sets the
 * threshold and file location, and the methods that check isInited do nothing until it has run.
 * Format overloads build the text and pass it to plain overloads, which filter by level and call
 * WriteToFile.
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;

namespace Log
{
    public class Logger
    {

        /// <summary>
        /// A message is kept when the configured level is at or below its own. With Warning (1),
        /// Info (0) is dropped while Warning and Error (2) pass. Exception (3) and None (4) drop
        /// all three.
        /// </summary>
        public enum LogType
        {
            Info,
            Warning,
            Error,
            Exception = 3,
            None = 4
        }

        private static string path;

        /// <summary>
        /// This stays true until the first write, which deletes the previous file so each launch
        /// starts a fresh log.
        /// </summary>
        private static bool launch = true;
        private static LogType mLogType = LogType.None;

        private static string fileName = "Log.txt";

        public static bool isInited = false;

        public static void Init(LogType logType)
        {
            Logger.mLogType = logType;
            Logger.path = Logger.FilePath;
            Logger.isInited = true;
        }

        /// <summary>
        /// In the Windows editor the file sits one level above the Assets folder, and elsewhere it
        /// goes under persistentDataPath.
        /// </summary>
        private static string FilePath
        {
            get
            {
                if (Application.platform == RuntimePlatform.WindowsEditor)
                {
                    return Application.dataPath + "/../" + Logger.fileName;
                }
                else
                {
                    return Application.persistentDataPath + "/" + Logger.fileName;
                }
            }
        }

        public static void Error(string msg)
        {
            if (isInited == true)
            {
                if (Logger.mLogType <= Logger.LogType.Error)
                {
                    Debug.LogError(msg);
                    Logger.WriteToFile(msg, LogType.Error);
                }
            }
        }
        /// <summary>
        /// A null or empty format is dropped. The text is formatted before the level check, so a
        /// malformed format throws even when errors are filtered out.
        /// </summary>
        public static void Error(string format, params object[] args)
        {
            if (isInited == true)
                if (!string.IsNullOrEmpty(format))
                {
                    Logger.Error(string.Format(format, args));
                }
        }

        public static void Info(string msg)
        {
            if (isInited == true)
            {
                if (Logger.mLogType <= Logger.LogType.Info)
                {
                    Debug.Log(msg);
                    Logger.WriteToFile(msg);
                }
            }
        }
        public static void Info(string format, params object[] args)
        {
            if (isInited == true)
                if (!string.IsNullOrEmpty(format))
                {
                    Logger.Info(string.Format(format, args));
                }
        }

        protected static void ResetFile()
        {
            if (isInited == true)
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
        }

        public static void Warning(string msg)
        {
            if (isInited == true)
            {
                if (Logger.mLogType <= Logger.LogType.Warning)
                {
                    Debug.LogWarning(msg);
                    Logger.WriteToFile(msg, LogType.Warning);
                }
            }
        }
        /// <summary>
        /// The isInited check happens in Warning(string), after the text has been formatted.
        /// </summary>
        public static void Warning(string format, params object[] args)
        {
            if (!string.IsNullOrEmpty(format))
            {
                Logger.Warning(string.Format(format, args));
            }
        }

        /// <summary>
        /// This lock serialises appends and the first-write reset across threads.
        /// </summary>
        private static object writeLock = new object();

        protected static void WriteToFile(string msg, Logger.LogType type = Logger.LogType.Info)
        {
            lock (writeLock)
            {
                if (Logger.launch)
                {
                    Logger.ResetFile();
                    Logger.launch = false;
                }
                String time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // path stays null until Init runs.
                if (!string.IsNullOrEmpty(Logger.path))
                {
                    using (StreamWriter sw = new StreamWriter(Logger.path, true, Encoding.UTF8))
                    {
                        // Each entry holds the level name, the message and a time to the second.
                        // The extra \r\n plus WriteLine's own line ending leaves a blank line
                        // after every entry.
                        sw.WriteLine(type.ToString() + ": " + msg + "  " + time + "\r\n");
                    }
                }
            }
        }
    }
}
