/*
 * Compiles a mod whose heads and skins sit in four kinds of places: loose in the mod folder,
 * inside an ERF, inside an ERF written with the other layout flag, or nowhere. It then checks how
 * the References tree marks each entry and what removing bad references reports and writes,
 * including when the copy to the override fails. A last test reads names back from ERFs of both
 * layouts.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DA_CharGenMorphCompiler.ERF;
using Xunit;

namespace DA_CharGenMorphCompiler.Tests
{
    public class ReferenceTests
    {
        /// <summary>
        ///     Lays out a mod whose heads and skins are found in every place the check looks, or
        ///     nowhere, and compiles it.
        /// </summary>
        private static FrmMain CompileModWithBadReferences()
        {
            Driver.Reset();
            var s_mod = Path.Combine(Driver.s_daoOverride, "modA");
            // Of the four heads and two skins named here, loose.mop and skinloose_d.dds are
            // created in the mod folder, inerf.mop and inprc.mop go into ERFs, and gone.mop and
            // skingone exist nowhere.
            Driver.WriteMod(s_mod, "heads/human_male=loose.mop,inerf.mop,inprc.mop,gone.mop", "skins=skinloose,skingone");
            File.WriteAllText(Path.Combine(s_mod, "loose.mop"), "");
            File.WriteAllText(Path.Combine(s_mod, "skinloose_d.dds"), "");
            Driver.WriteErf(Path.Combine(Driver.s_addins, "addon", "module", "data", "addon.erf"), false, "inerf.mop");
            Driver.WriteErf(Path.Combine(Driver.s_addins, "dao_prc_one", "module", "data", "prc.erf"), true, "inprc.mop");
            var form = Driver.Start(DA_Mode.DAO);
            Driver.Click(form, "button_CompileConflicting");
            return form;
        }

        /// <summary>
        /// Collects the image index of each child of the named top-level References node, in tree
        /// order.
        /// </summary>
        private static int[] Images(FrmMain form, String s_category)
        {
            return Driver.Get<TreeView>(form, "treeView_References").Nodes[s_category].Nodes.Cast<TreeNode>().Select(n => n.ImageIndex).ToArray();
        }

        [Fact]
        public void ReferenceCheck_MarksWhatIsFoundAndWhatIsNot()
        {
            using (new Answerer())
            using (var form = CompileModWithBadReferences())
            {
                // Each category has one more node than the entries its line names, and in both the
                // only node with image 2 is the last one.
                Assert.Equal(new[] {1, 1, 1, 1, 2}, Images(form, "Heads - Human Male Head"));
                Assert.Equal(new[] {1, 1, 2}, Images(form, "Skins"));
            }
        }

        [Fact]
        public void RemoveBadReferences_RemovesTheMissingEntries_AndSaysWhenThereAreNone()
        {
            using (var answerer = new Answerer())
            using (var form = CompileModWithBadReferences())
            {
                Driver.Click(form, "button_RemoveBadRefs");

                // Only gone.mop and skingone are missing, so two removals are reported.
                Assert.Contains("Total of 2 references were removed.", answerer.Messages.Last());
                var s_output = File.ReadAllText(Driver.Beside("chargenmorphcfg.xml"));
                Assert.DoesNotContain("gone", s_output);
                Assert.Contains("\"skinloose\"", s_output);
                Assert.Contains("\"inprc.mop\"", s_output);
                // The XML written beside the program must also be copied unchanged over the one in
                // the override folder.
                Assert.Equal(s_output, File.ReadAllText(Path.Combine(Driver.s_daoOverride, "chargenmorphcfg.xml")));

                Driver.Click(form, "button_CompileConflicting");
                Driver.Click(form, "button_RemoveBadRefs");
                Assert.StartsWith("No bad references found", answerer.Messages.Last());
            }
        }

        [Fact]
        public void RemoveBadReferences_WhenTheCopyToTheOverrideFails_ReportsNoSuccess()
        {
            using (var answerer = new Answerer())
            using (var form = CompileModWithBadReferences())
            {
                var s_target = Path.Combine(Driver.s_daoOverride, "chargenmorphcfg.xml");
                File.Delete(s_target);
                // Creating a directory inside the target path makes that path a directory, so the
                // copy into the override fails.
                Directory.CreateDirectory(Path.Combine(s_target, "chargenmorphcfg.xml"));
                Driver.Click(form, "button_RemoveBadRefs");

                Assert.Contains(s_target, answerer.Messages.Last());
                Assert.DoesNotContain(answerer.Messages, s => s.StartsWith("All bad references removed"));
            }
        }

        [Fact]
        public void GetERFStrings_ReadsTheNamesOfBothLayouts()
        {
            var s_file = Path.Combine(Path.GetTempPath(), "DA_CharGenMorphCompiler.Tests.erf");
            // The second name is exactly 32 characters long, so a name of that length must come
            // back whole.
            Driver.WriteErf(s_file, false, "a.mop", "hair_with_a_name_of_32_chars.mmh");
            Assert.Equal(new[] {"a.mop", "hair_with_a_name_of_32_chars.mmh"}, ERF_Functions.GetERFStrings(s_file, false));
            Driver.WriteErf(s_file, true, "b.mop", "c.dds");
            Assert.Equal(new[] {"b.mop", "c.dds"}, ERF_Functions.GetERFStrings(s_file, true));
            // The temporary ERF is deleted only if every assert above passes.
            File.Delete(s_file);
        }
    }
}
