using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DA_CharGenMorphCompiler.Tests
{
    /// <summary>
    ///     Runs FrmMain as a user would: shown, its buttons clicked, its message boxes answered.
    ///     The tests' home folder is set in tests.runsettings; config.ini, the compiled file, the
    ///     backups and the log go next to the test host, as they go next to the program.
    /// </summary>
    internal static class Driver
    {
        public static readonly String s_home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        public static readonly String s_daoOverride = Path.Combine(s_home, "BioWare", "Dragon Age", "packages", "core", "override");
        public static readonly String s_da2Override = Path.Combine(s_home, "BioWare", "Dragon Age 2", "packages", "core", "override");
        public static readonly String s_addins = Path.Combine(s_home, "BioWare", "Dragon Age", "Addins");

        public static String Beside(String s_name)
        {
            return Path.Combine(Application.StartupPath, s_name);
        }

        /// <summary>
        ///     Empties the home folder and removes what the program wrote, then writes a config.ini
        ///     of a later run, its paths on the usual override folders.
        /// </summary>
        public static void Reset()
        {
            // The home folder comes from tests.runsettings; a real one is never emptied.
            Assert.EndsWith(Path.Combine("DA_CharGenMorphCompiler.Tests", "home"), s_home);
            if (Directory.Exists(s_home))
            {
                Directory.Delete(s_home, true);
            }
            Directory.CreateDirectory(s_home);
            foreach (var s_name in new[] {"config.ini", "chargenmorphcfg.xml", "CharGenMorphCompiler.log"})
            {
                File.Delete(Beside(s_name));
            }
            if (Directory.Exists(Beside("backup")))
            {
                Directory.Delete(Beside("backup"), true);
            }
            File.WriteAllText(Beside("config.ini"),
                "[Paths]\nOverrideDir=" + s_daoOverride + "\nDA2OverrideDir=" + s_da2Override +
                "\n[InitialSetup]\nFirstRun=0\n[Config]\nBackupXML=0\nDoNotPopulatePreview=0\nWriteToLog=0\n");
        }

        public static FrmMain Start(DA_Mode mode)
        {
            var form = new FrmMain(mode);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(FrmMain form, String s_field)
        {
            return (T)typeof(FrmMain).GetField(s_field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        ///     Opens the tab that holds the button, as a user must, and clicks the button.
        /// </summary>
        public static void Click(FrmMain form, String s_button)
        {
            var button = Get<Button>(form, s_button);
            var page = button.Parent;
            while (!(page is TabPage))
            {
                page = page.Parent;
            }
            Get<TabControl>(form, "tabControl1").SelectedTab = (TabPage)page;
            button.PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        ///     Writes a chargenmorphcfg.xml with the given lists, each "list=name,name".
        /// </summary>
        public static String WriteMod(String s_folder, params String[] lists)
        {
            var sb = new StringBuilder("<morph_config>");
            foreach (var s_list in lists)
            {
                var parts = s_list.Split('=');
                var path = parts[0].Split('/');
                var s_items = String.Concat(parts[1].Split(',').Select(s => "<resource name=\"" + s + "\"/>"));
                sb.Append(path.Length == 2
                    ? "<" + path[0] + "><" + path[1] + ">" + s_items + "</" + path[1] + "></" + path[0] + ">"
                    : "<" + path[0] + ">" + s_items + "</" + path[0] + ">");
            }
            Directory.CreateDirectory(s_folder);
            var s_file = Path.Combine(s_folder, "chargenmorphcfg.xml");
            File.WriteAllText(s_file, sb + "</morph_config>");
            return s_file;
        }

        /// <summary>
        ///     Writes an ERF archive holding empty entries of the given names, in the V2.0 layout or,
        ///     when encrypted, the V2.2 layout.
        /// </summary>
        public static void WriteErf(String s_file, bool encrypted, params String[] names)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(s_file));
            using (var writer = new BinaryWriter(File.Create(s_file)))
            {
                writer.Write(Encoding.Unicode.GetBytes(encrypted ? "ERF V2.2" : "ERF V2.0"));
                writer.Write(names.Length);
                writer.Write(new byte[(encrypted ? 0x38 : 0x20) - 20]);
                foreach (var s_name in names)
                {
                    writer.Write(Encoding.Unicode.GetBytes(s_name.PadRight(32, '\0')));
                    writer.Write(new byte[encrypted ? 12 : 8]);
                }
            }
        }
    }

    /// <summary>
    ///     Answers every message box that opens while it lives, and keeps their texts.
    /// </summary>
    internal sealed class Answerer : IDisposable
    {
        public readonly List<String> Messages = new List<String>();
        public DialogResult Answer = DialogResult.Yes;
        // The name typed into a file dialog before Save is pressed.
        public String SaveAs;
        private readonly Timer timer = new Timer {Interval = 20};

        public Answerer()
        {
            timer.Tick += (sender, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name == "MessageBoxForm" && form.Visible && form.DialogResult == DialogResult.None)
                    {
                        Messages.Add((String)Field(form.GetType(), "msgbox_text").GetValue(form));
                        form.DialogResult = Answer;
                    }
                    if (form.GetType().Name == "DialogForm" && form.Visible && SaveAs != null)
                    {
                        var dialog = Field(form.GetType(), "owner").GetValue(form);
                        ((ComboBox)Field(typeof(FileDialog), "fileNameComboBox").GetValue(dialog)).Text = SaveAs;
                        ((Button)Field(typeof(FileDialog), "openSaveButton").GetValue(dialog)).PerformClick();
                    }
                }
            };
            timer.Start();
        }

        private static FieldInfo Field(Type type, String s_name)
        {
            return type.GetField(s_name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
