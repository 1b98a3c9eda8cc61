using System;
using System.IO;
using Xunit;

namespace DA_CharGenMorphCompiler.Tests
{
    public class GenerateDefaultTests
    {
        [Fact]
        public void GenerateDefault_WritesTheGamesDefaultFileOfTheMode()
        {
            Driver.Reset();
            foreach (var mode in new[] {DA_Mode.DAO, DA_Mode.DA2})
            {
                var s_target = Path.Combine(Driver.s_home, mode + ".xml");
                using (new Answerer {SaveAs = s_target})
                using (var form = Driver.Start(mode))
                {
                    Driver.Click(form, "button_GenerateDefaultXML");
                }
                // Each mode writes its own embedded default file unchanged to the path given to
                // Answerer as SaveAs.
                var s_resource = mode == DA_Mode.DAO ? "chargenmorphcfg.xml" : "chargenmorphcfgDA2.xml";
                using (var reader = new StreamReader(typeof(FrmMain).Assembly.GetManifestResourceStream("DA_CharGenMorphCompiler." + s_resource)))
                {
                    Assert.Equal(reader.ReadToEnd(), File.ReadAllText(s_target));
                }
            }
        }
    }
}
