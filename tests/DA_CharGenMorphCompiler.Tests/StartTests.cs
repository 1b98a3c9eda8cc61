/*
 * Starts the program through its entry point with the argument da2 and checks that the window it
 * shows has a title ending in DA2 Mode and five tabs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DA_CharGenMorphCompiler.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_OpensTheWindowInTheModeOfTheFirstArgument()
        {
            Driver.Reset();
            String s_title = null;
            var i_tabs = 0;
            using (new Answerer())
            using (var timer = new Timer {Interval = 50})
            {
                // While the entry point runs, the timer looks for a visible FrmMain every 50 ms;
                // once it finds one, it stops, records the title and tab count, and closes the
                // window.
                timer.Tick += (sender, e) =>
                {
                    var form = Application.OpenForms.OfType<FrmMain>().FirstOrDefault(f => f.Visible);
                    if (form != null)
                    {
                        timer.Stop();
                        s_title = form.Text;
                        i_tabs = Driver.Get<TabControl>(form, "tabControl1").TabCount;
                        form.Close();
                    }
                };
                timer.Start();
                typeof(FrmMain).Assembly.EntryPoint.Invoke(null, new object[] {new[] {"da2"}});
            }
            Assert.EndsWith(" - DA2 Mode", s_title);
            Assert.Equal(5, i_tabs);
        }
    }
}
