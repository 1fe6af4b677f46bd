/*
 * Checks Logger and LogAgent by reading back the Log.txt they write. Each test first calls
 * NewFolder to point persistentDataPath at a fresh temporary folder, then sets logging up and
 * reads the file's lines. Static state is reset where a test needs a fresh start: the launch field
 * before Init, and LogAgent.instance before Awake.
 */
using System;
using System.IO;
using System.Reflection;
using Log;
using UnityEngine;
using Xunit;

namespace Log.Tests
{
    /// <summary>
    /// Logger and LogAgent hold static state, so every test sits in this one class and uses a
    /// folder of its own.
    /// </summary>
    public class LogTests
    {
        private class TestModel : IModel
        {
            public string OutPutModel()
            {
                return "{Model}";
            }

            public int GetNameType()
            {
                return 2;
            }

            public string GetName()
            {
                return "Test";
            }
        }

        /// <summary>
        /// The folder name is a GUID in "N" format, 32 hex digits with no hyphens. Platform goes
        /// back to LinuxPlayer because another test switches it to WindowsEditor, and the static
        /// value would carry over.
        /// </summary>
        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.persistentDataPath = folder;
            return folder;
        }

        [Fact]
        public void LevelFiltersMessagesAndEachRunStartsTheFileAfresh()
        {
            string log = Path.Combine(NewFolder(), "Log.txt");
            File.WriteAllText(log, "previous run\n");
            // With launch set to true, the assertions below expect Init to drop the earlier
            // "previous run" line.
            typeof(Logger).GetField("launch", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
            Logger.Init(Logger.LogType.Warning);

            Logger.Info("dropped");
            Logger.Warning("warned {0}", 7);
            Logger.Error("", 0);
            Logger.Error("failed");

            string[] lines = File.ReadAllLines(log);
            // Info falls below Warning and the empty-format Error leaves no line. That leaves four
            // lines: each written message followed by an empty line.
            Assert.Equal(4, lines.Length);
            Assert.Matches(@"^Warning: warned 7  \d{4}-\d\d-\d\d \d\d:\d\d:\d\d$", lines[0]);
            Assert.Equal("", lines[1]);
            Assert.StartsWith("Error: failed  ", lines[2]);
            Assert.Equal("", lines[3]);

            // Level None is expected to silence even Error, so the count stays at four.
            Logger.Init(Logger.LogType.None);
            Logger.Error("silenced");
            Assert.Equal(4, File.ReadAllLines(log).Length);
        }

        [Fact]
        public void WindowsEditorWritesNextToTheAssetsFolder()
        {
            string project = Path.Combine(NewFolder(), "Project");
            Directory.CreateDirectory(project + "/Assets");
            // On WindowsEditor the file is expected in the parent of dataPath, here Project,
            // rather than in persistentDataPath.
            Application.platform = RuntimePlatform.WindowsEditor;
            Application.dataPath = project + "/Assets";
            Logger.Init(Logger.LogType.Info);

            Logger.Info("editor");

            Assert.StartsWith("Info: editor  ", File.ReadAllLines(Path.Combine(project, "Log.txt"))[0]);
        }

        [Fact]
        public void AgentRoutesByCurState()
        {
            string log = Path.Combine(NewFolder(), "Log.txt");
            // With instance cleared, the call made before Awake is expected to write nothing.
            LogAgent.instance = null;
            LogAgent.Info(new TestModel(), "before Awake");
            LogAgent agent = new LogAgent();
            agent.logLevel = Logger.LogType.Info;
            typeof(LogAgent).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(agent, null);
            TestModel model = new TestModel();

            // curState 2 gives the plain format. 1 adds a millisecond timestamp plus name and
            // model prefixes. 3 is expected to write nothing.
            agent.curState = 2;
            LogAgent.Info(model, "plain {0}", 1);
            agent.curState = 1;
            LogAgent.Warnning(model, "prefixed");
            agent.curState = 3;
            LogAgent.Error(model, "skipped");

            string[] lines = File.ReadAllLines(log);
            Assert.Equal(4, lines.Length);
            Assert.StartsWith("Info: plain 1  ", lines[0]);
            Assert.Matches(@"^Warning: \[\d{4}-\d\d-\d\d \d\d:\d\d:\d\d:\d{3}\]\[Test\]\[\{Model\}\]prefixed  ", lines[2]);
        }
    }
}
