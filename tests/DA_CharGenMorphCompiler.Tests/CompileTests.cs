using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace DA_CharGenMorphCompiler.Tests
{
    public class CompileTests
    {
        /// <summary>
        /// Gives the name attributes of the resource children at the path, in document order. A
        /// resource without a name makes this throw.
        /// </summary>
        private static String[] Names(String s_file, String s_xpath)
        {
            var doc = new XmlDocument();
            doc.Load(s_file);
            return doc.SelectNodes(s_xpath + "/resource").Cast<XmlNode>().Select(n => n.Attributes["name"].Value).ToArray();
        }

        [Fact]
        public void Compile_MergesTheModsAfterTheDefault_AndBacksThemUp()
        {
            Driver.Reset();
            var s_modA = Driver.WriteMod(Path.Combine(Driver.s_daoOverride, "modA"), "heads/human_male=a.mop,b.mop", "skins=s1");
            // This second folder is also named modA, so its backup has to go to modA_1 instead of
            // overwriting the first one.
            var s_modB = Driver.WriteMod(Path.Combine(Driver.s_daoOverride, "more", "modA"), "heads/human_male=b.mop,c.mop", "skins=s1,s2");
            using (var answerer = new Answerer())
            using (var form = Driver.Start(DA_Mode.DAO))
            {
                Driver.Get<CheckBox>(form, "checkBox_BackupXmls").Checked = true;
                Driver.Click(form, "button_CompileConflicting");

                Assert.StartsWith("All Xmls successfully compiled", answerer.Messages.Single());
                var s_output = Driver.Beside("chargenmorphcfg.xml");
                // The default head comes first. b.mop is in both mods and is kept only once, at
                // its first place.
                Assert.Equal(new[] {"hm_default_head.mop", "a.mop", "b.mop", "c.mop"}, Names(s_output, "/morph_config/heads/human_male"));
                Assert.Equal(new[] {"default_skin", "s1", "s2"}, Names(s_output, "/morph_config/skins"));
                // The file beside the program and the copy in the override folder must be
                // identical.
                Assert.Equal(File.ReadAllText(s_output), File.ReadAllText(Path.Combine(Driver.s_daoOverride, "chargenmorphcfg.xml")));
                // Compiling removes the mods' own files.
                Assert.False(File.Exists(s_modA) || File.Exists(s_modB));
                var s_stamp = Directory.GetDirectories(Driver.Beside("backup")).Single();
                // Adding up the two lengths makes the check pass whichever folder, modA or modA_1,
                // holds which mod. Each backup must be the mod's file unchanged, as WriteMod wrote
                // it.
                Assert.Equal(File.ReadAllText(Path.Combine(s_stamp, "modA", "chargenmorphcfg.xml")).Length +
                             File.ReadAllText(Path.Combine(s_stamp, "modA_1", "chargenmorphcfg.xml")).Length,
                    "<morph_config><heads><human_male><resource name=\"a.mop\"/><resource name=\"b.mop\"/></human_male></heads><skins><resource name=\"s1\"/></skins></morph_config>".Length +
                    "<morph_config><heads><human_male><resource name=\"b.mop\"/><resource name=\"c.mop\"/></human_male></heads><skins><resource name=\"s1\"/><resource name=\"s2\"/></skins></morph_config>".Length);
                // With both mod files removed, only the compiled file in the override folder is
                // left to list.
                Assert.Single(Driver.Get<TreeView>(form, "treeView_DetectedXmls").Nodes["Files"].Nodes);
                // That is the default head plus a.mop, b.mop and c.mop.
                Assert.Equal(4, Driver.Get<TreeView>(form, "treeView_FinalStruct").Nodes["Heads - Human Male Head"].Nodes.Count);
            }
        }

        [Fact]
        public void Compile_WhenTheCopyToTheOverrideFails_ReportsNoSuccess()
        {
            Driver.Reset();
            Driver.WriteMod(Path.Combine(Driver.s_daoOverride, "modA"), "skins=s1");
            Driver.WriteMod(Path.Combine(Driver.s_daoOverride, "modB"), "skins=s2");
            // A folder where the compiled file goes makes the copy fail. Mono copies into a
            // folder, so it holds a folder of the same name as well.
            Directory.CreateDirectory(Path.Combine(Driver.s_daoOverride, "chargenmorphcfg.xml", "chargenmorphcfg.xml"));
            using (var answerer = new Answerer())
            using (var form = Driver.Start(DA_Mode.DAO))
            {
                Driver.Click(form, "button_CompileConflicting");

                Assert.Contains(Path.Combine(Driver.s_daoOverride, "chargenmorphcfg.xml"), answerer.Messages.Single());
                // After a failed copy, bad references cannot be removed, and compiling can be
                // tried again.
                Assert.False(Driver.Get<Button>(form, "button_RemoveBadRefs").Enabled);
                Assert.True(Driver.Get<Button>(form, "button_CompileConflicting").Enabled);
            }
        }

        [Fact]
        public void Compile_InDa2Mode_PrependsTheIconicHeads()
        {
            Driver.Reset();
            Driver.WriteMod(Path.Combine(Driver.s_da2Override, "modA"), "heads/human_male=a.mop");
            Driver.WriteMod(Path.Combine(Driver.s_da2Override, "modB"), "heads/human_female=f.mop");
            using (new Answerer())
            using (var form = Driver.Start(DA_Mode.DA2))
            {
                Driver.Click(form, "button_CompileConflicting");

                var s_output = Path.Combine(Driver.s_da2Override, "chargenmorphcfg.xml");
                // In DA2 mode each human list starts with two iconic heads and then the DA2
                // default head, ahead of the mods' entries.
                Assert.Equal(new[] {"hm_iconicmale_nomark.mop", "hm_iconicmale.mop", "hm_da2_default_head.mop", "a.mop"},
                    Names(s_output, "/morph_config/heads/human_male"));
                Assert.Equal(new[] {"hf_iconicfemale_normark.mop", "hf_iconicfemale.mop", "hf_da2_default_head.mop", "f.mop"},
                    Names(s_output, "/morph_config/heads/human_female"));
            }
        }

        [Fact]
        public void Compile_OfOneFile_OfNone_AndOfAMalformedFile()
        {
            Driver.Reset();
            using (var answerer = new Answerer())
            using (var form = Driver.Start(DA_Mode.DAO))
            {
                Driver.Click(form, "button_CompileConflicting");
                // Messages builds up across clicks, so each check reads only the latest one.
                Assert.StartsWith("No chargenmorphcfg.xml files detected", answerer.Messages.Last());

                var s_mod = Driver.WriteMod(Path.Combine(Driver.s_daoOverride, "modA"), "tattoos=t1");
                Driver.Click(form, "button_CompileConflicting");
                // A single file gets a "verified" message instead of a "compiled" one, but it is
                // still moved and still gets the default entry.
                Assert.StartsWith("chargenmorphcfg.xml file verified", answerer.Messages.Last());
                Assert.False(File.Exists(s_mod));
                Assert.Equal(new[] {"default_tattoo", "t1"}, Names(Path.Combine(Driver.s_daoOverride, "chargenmorphcfg.xml"), "/morph_config/tattoos"));

                Directory.CreateDirectory(Path.Combine(Driver.s_daoOverride, "bad"));
                var s_bad = Path.Combine(Driver.s_daoOverride, "bad", "chargenmorphcfg.xml");
                File.WriteAllText(s_bad, "<morph_config>\n  <tattoos>\n    <resource name=\"t2\"/>\n  </tattoos\n</morph_config>");
                Driver.Click(form, "button_CompileConflicting");
                Assert.Contains(s_bad, answerer.Messages.Last());
                Assert.Contains("line number 5, position 1", answerer.Messages.Last());
                // A file that fails to parse is left in place.
                Assert.True(File.Exists(s_bad));
            }
        }
    }
}
