/*
 * Drives the main form through its settings handling: creating config.ini on first start, and
 * turning a path typed into the Path Configuration grid into the active path. It also covers
 * scanning that path for XML files, saving checkbox and path state on close and restoring it on
 * the next start, writing the log only while its box is checked, and the expand and collapse menus
 * of two trees. Each test begins with Driver.Reset and reads config.ini back through IniFile to
 * see what the form saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DA_CharGenMorphCompiler.Tests
{
    public class SettingsTests
    {
        private static IniFile Ini()
        {
            // Loads a fresh copy of config.ini from beside the program, so each call sees what the
            // form last saved.
            var ini = new IniFile(Driver.Beside("config.ini"));
            ini.Load();
            return ini;
        }

        private static int Listed(FrmMain form)
        {
            // Counts the entries under the Files node of the detected-XML tree, one per XML file
            // found.
            return Driver.Get<TreeView>(form, "treeView_DetectedXmls").Nodes["Files"].Nodes.Count;
        }

        /// <summary>
        ///     Opens Path Configuration, selects the row, types the text into it and presses Enter.
        /// </summary>
        private static void TypePath(FrmMain form, String s_row, String s_text)
        {
            var tabs = Driver.Get<TabControl>(form, "tabControl1");
            // Selecting the tab and pumping events lets the grid build its rows before they are
            // searched.
            tabs.SelectedTab = tabs.TabPages["tabPage2"];
            Application.DoEvents();
            var grid = Driver.Get<PropertyGrid>(form, "propertyGridEx1");
            var root = grid.SelectedGridItem;
            // Walks up from whatever row is selected to the grid's root item.
            while (root.Parent != null)
            {
                root = root.Parent;
            }
            // Rows sit one level below the root's category items; Single throws if no row, or more
            // than one, has this label.
            grid.SelectedGridItem = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).Single(g => g.Label == s_row);
            Application.DoEvents();
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            // The edit box is reached through private fields of the PropertyGrid in use; if any
            // field name is absent, GetField returns null and the following call throws.
            var view = typeof(PropertyGrid).GetField("property_grid_view", Private).GetValue(grid);
            var box = view.GetType().GetField("grid_textbox", Private).GetValue(view);
            var textBox = (TextBox)box.GetType().GetField("textbox", Private).GetValue(box);
            textBox.Text = s_text;
            // Invoking the protected ProcessDialogKey with Enter commits the typed text as
            // pressing Enter in the box would.
            typeof(Control).GetMethod("ProcessDialogKey", Private).Invoke(textBox, new object[] {Keys.Enter});
            Application.DoEvents();
        }

        [Fact]
        public void FirstStart_WritesConfig_AsksOnce_AndOpensPathConfiguration()
        {
            Driver.Reset();
            // Removing config.ini makes this start a first run.
            File.Delete(Driver.Beside("config.ini"));
            Driver.WriteMod(Path.Combine(Driver.s_daoOverride, "modA"), "tattoos=t1");
            using (var answerer = new Answerer())
            {
                using (var form = Driver.Start(DA_Mode.DAO))
                {
                    // Exactly one message is shown, and the form opens on the Path Configuration
                    // tab.
                    Assert.StartsWith("Since this is your first time", answerer.Messages.Single());
                    Assert.Equal("tabPage2", Driver.Get<TabControl>(form, "tabControl1").SelectedTab.Name);
                    Assert.Equal(1, Listed(form));
                    form.Close();
                }
                var ini = Ini();
                // Both default override paths are built under Driver.s_home, and FirstRun is
                // stored as 0 so the first-run prompt is not repeated.
                Assert.Equal(Driver.s_home + @"\BioWare\Dragon Age\packages\core\override", ini["Paths"]["OverrideDir"]);
                Assert.Equal(Driver.s_home + @"\BioWare\Dragon Age 2\packages\core\override", ini["Paths"]["DA2OverrideDir"]);
                Assert.Equal("0", ini["InitialSetup"]["FirstRun"]);
                // The Config section holds exactly these three keys, in this order.
                Assert.Equal(new[] {"BackupXML", "DoNotPopulatePreview", "WriteToLog"}, ini["Config"].Keys.ToArray());

                using (Driver.Start(DA_Mode.DAO))
                {
                    // The second start adds no message to the one from the first start.
                    Assert.Single(answerer.Messages);
                }
            }
        }

        [Fact]
        public void PathConfiguration_TypedPathBecomesTheActivePath_AndIsSaved()
        {
            Driver.Reset();
            var s_elsewhere = Path.Combine(Driver.s_home, "elsewhere");
            Driver.WriteMod(Path.Combine(s_elsewhere, "modA"), "tattoos=t1");
            using (new Answerer())
            using (var form = Driver.Start(DA_Mode.DA2))
            {
                // Typing into the DA2 row changes only DA2OverrideDir; OverrideDir keeps its
                // earlier value.
                TypePath(form, "My Documents Dragon Age 2 Override Path", s_elsewhere);

                Assert.Equal(s_elsewhere, Ini()["Paths"]["DA2OverrideDir"]);
                Assert.Equal(Driver.s_daoOverride, Ini()["Paths"]["OverrideDir"]);
                // button3 rescans and must find the one mod placed at the typed path.
                Driver.Click(form, "button3");
                Assert.Equal(1, Listed(form));
            }
        }

        [Fact]
        public void Scan_ListsEveryFileBelowTheActivePath_AndNoneForAMissingPath()
        {
            Driver.Reset();
            // Mods at the override root, one level down and two levels down must all be found.
            Driver.WriteMod(Driver.s_daoOverride, "tattoos=t1");
            Driver.WriteMod(Path.Combine(Driver.s_daoOverride, "a"), "tattoos=t2");
            Driver.WriteMod(Path.Combine(Driver.s_daoOverride, "b", "c"), "tattoos=t3");
            using (new Answerer())
            using (var form = Driver.Start(DA_Mode.DAO))
            {
                Driver.Click(form, "button3");
                Assert.Equal(3, Listed(form));
                Assert.Equal("Total: 3 xml files detected.", Driver.Get<Label>(form, "label_TotalXmls").Text);

                // With the active path deleted, a rescan lists nothing instead of failing.
                Directory.Delete(Driver.s_daoOverride, true);
                Driver.Click(form, "button3");
                Assert.Equal(0, Listed(form));
            }
        }

        [Fact]
        public void Closing_SavesTheCheckBoxesAndPaths_AndTheNextStartRestoresThem()
        {
            Driver.Reset();
            var boxes = new[] {"checkBox_BackupXmls", "check_PreviewXMLStruct", "checkBox_Log"};
            using (new Answerer())
            {
                using (var form = Driver.Start(DA_Mode.DAO))
                {
                    foreach (var s_box in boxes)
                    {
                        Driver.Get<CheckBox>(form, s_box).Checked = true;
                    }
                    // Item[1] is the DA2 path row, as the saved DA2OverrideDir shows; its value is
                    // set on the grid item directly, without typing.
                    Driver.Get<PropertyGridEx.PropertyGridEx>(form, "propertyGridEx1").Item[1].Value = "/elsewhere";
                    form.Close();
                }
                // The boxes and paths reach config.ini when the form closes.
                Assert.Equal("/elsewhere", Ini()["Paths"]["DA2OverrideDir"]);
                using (var form = Driver.Start(DA_Mode.DA2))
                {
                    Assert.All(boxes, s_box => Assert.True(Driver.Get<CheckBox>(form, s_box).Checked));
                    // In DA2 mode the saved DA2 path becomes the form's OverridePath.
                    Assert.Equal("/elsewhere", Driver.Get<String>(form, "OverridePath"));
                    Driver.Get<CheckBox>(form, "checkBox_Log").Checked = false;
                }
            }
        }

        [Fact]
        public void GenerateLog_WritesTheStatusMessagesOnlyWhileChecked()
        {
            Driver.Reset();
            var s_log = Driver.Beside("CharGenMorphCompiler.log");
            using (new Answerer())
            using (var form = Driver.Start(DA_Mode.DAO))
            {
                Driver.Get<CheckBox>(form, "checkBox_Log").Checked = true;
                Driver.Click(form, "button3");
                // With logging on, the scan's status message naming the searched path lands in the
                // log file beside the program.
                Assert.Contains("Searching " + Driver.s_daoOverride, File.ReadAllText(s_log));

                Driver.Get<CheckBox>(form, "checkBox_Log").Checked = false;
                File.Delete(s_log);
                Driver.Click(form, "button3");
                // With logging off, the same scan must not recreate the deleted log.
                Assert.False(File.Exists(s_log));
            }
        }

        [Fact]
        public void TreeMenus_ExpandAndCollapseTheReferencesAndFinalStructureTrees()
        {
            Driver.Reset();
            Driver.WriteMod(Driver.s_daoOverride, "tattoos=t1");
            using (new Answerer())
            using (var form = Driver.Start(DA_Mode.DAO))
            {
                Driver.Click(form, "button_CompileConflicting");
                // Each row names a tree, then its expand-all, collapse-all, expand-selected and
                // collapse-selected menu items, in that order.
                foreach (var menu in new[]
                {
                    new[] {"treeView_References", "toolStripMenuItem_ExpandAll", "toolStripMenuItem_CollapseAll", "expandToolStripMenuItem", "collapseSelectedToolStripMenuItem"},
                    new[] {"treeView_FinalStruct", "toolStripMenuItem1", "toolStripMenuItem2", "exToolStripMenuItem", "collapseSelectedToolStripMenuItem1"}
                })
                {
                    var tree = Driver.Get<TreeView>(form, menu[0]);
                    Driver.Get<ToolStripMenuItem>(form, menu[1]).PerformClick();
                    Assert.All(tree.Nodes.Cast<TreeNode>(), n => Assert.True(n.IsExpanded));
                    Driver.Get<ToolStripMenuItem>(form, menu[2]).PerformClick();
                    Assert.All(tree.Nodes.Cast<TreeNode>(), n => Assert.False(n.IsExpanded));
                    // Expanding the selected Tattoos node must leave its sibling Skins collapsed.
                    tree.SelectedNode = tree.Nodes["Tattoos"];
                    Driver.Get<ToolStripMenuItem>(form, menu[3]).PerformClick();
                    Assert.True(tree.Nodes["Tattoos"].IsExpanded);
                    Assert.False(tree.Nodes["Skins"].IsExpanded);
                    Driver.Get<ToolStripMenuItem>(form, menu[4]).PerformClick();
                    Assert.False(tree.Nodes["Tattoos"].IsExpanded);
                }
            }
        }
    }
}
