/*
 * Forwards per-module log calls to Logger and filters them by module. A scene component makes
 * itself the shared instance and initialises Logger. The static methods log only while that
 * instance exists and Logger is ready. A model whose type equals curState is logged as given, and
 * when curState is 1 any other model is logged with a prefix.
 */
using UnityEngine;
using System;

namespace Log
{
    /// <summary>
    /// GetNameType is compared with curState. GetName and OutPutModel fill the prefix that is added
    /// when curState is 1.
    /// </summary>
    public interface IModel
    {
        string OutPutModel();
        int GetNameType();
        string GetName();
    }

    public class LogAgent : MonoBehaviour
    {
        public static LogAgent instance;
        /// <summary>
        /// A model whose GetNameType equals this value logs plainly. The value 1 also lets every
        /// other model through with a prefix, and any other mismatch is dropped.
        /// </summary>
        [SerializeField] public int curState = 0;
        public Logger.LogType logLevel = Logger.LogType.None;
        /// <summary>
        /// This initialises Logger with the level chosen on the component. Messages sent before
        /// this runs are dropped, because instance is still null and Logger's isInited is false.
        /// </summary>
        void Awake()
        {
            LogAgent.instance = this;
            Logger.Init(logLevel);
        }

        /// <summary>
        /// The argument is ignored and the result is Logger.isInited, so instance.Equals(null)
        /// below works as an is-initialised check.
        /// </summary>
        public override bool Equals(object o)
        {
            if (Logger.isInited)
                return true;
            return false;
        }

        public static void Info(IModel _model, string format, params object[] args)
        {
            if (LogAgent.instance != null && LogAgent.instance.Equals(null))
            {
                // When curState is 1 and also equals the model's type, this branch is taken and no
                // prefix is added.
                if (LogAgent.instance.curState == _model.GetNameType())
                {
                    Logger.Info(format, args);
                }
                else if (LogAgent.instance.curState == 1)
                {
                    string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                    // Braces in the prefix are doubled so that string.Format prints them
                    // literally. For example, an output of {x} becomes {{x}} and is logged as
                    // [time][name][{x}] before the formatted text.
                    Logger.Info(("[" + time + "][" + _model.GetName() + "][" + _model.OutPutModel() + "]").Replace("{", "{{").Replace("}", "}}") + format, args);
                }
            }
        }

        public static void Warnning(IModel _model, string format, params object[] args)
        {
            if (LogAgent.instance != null && LogAgent.instance.Equals(null))
            {
                if (LogAgent.instance.curState == _model.GetNameType())
                {
                    Logger.Warning(format, args);
                }
                else if (LogAgent.instance.curState == 1)
                {
                    string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                    Logger.Warning(("[" + time + "][" + _model.GetName() + "][" + _model.OutPutModel() + "]").Replace("{", "{{").Replace("}", "}}") + format, args);
                }
            }
        }

        public static void Error(IModel _model, string format, params object[] args)
        {
            if (LogAgent.instance != null && LogAgent.instance.Equals(null))
            {
                if (LogAgent.instance.curState == _model.GetNameType())
                {
                    Logger.Error(format, args);
                }
                else if (LogAgent.instance.curState == 1)
                {
                    string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                    Logger.Error(("[" + time + "][" + _model.GetName() + "][" + _model.OutPutModel() + "]").Replace("{", "{{").Replace("}", "}}") + format, args);
                }
            }
        }
    }
}
