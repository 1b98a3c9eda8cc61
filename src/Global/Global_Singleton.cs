using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace DA_CharGenMorphCompiler.Global
{
    /// <summary>
    ///     State shared by the whole application: its version and the log.
    /// </summary>
    public sealed class Global_Singleton
    {
        public static readonly Global_Singleton Instance = new Global_Singleton();

        public String currVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

        // Set by the Generate Log check box; nothing is written while it is false.
        public bool bLoggingEnabled;

        private Global_Singleton()
        {
        }

        /// <summary>
        ///     Appends a time-stamped line to the log file next to the executable.
        /// </summary>
        public void Log(String s_message)
        {
            if (bLoggingEnabled)
            {
                File.AppendAllText(Path.Combine(Application.StartupPath, "CharGenMorphCompiler.log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + s_message + Environment.NewLine);
            }
        }
    }
}
