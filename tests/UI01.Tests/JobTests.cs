using System;
using System.Linq;
using System.Windows.Forms;
using UI01;
using Xunit;

namespace UI01.Tests
{
    public class JobTests
    {
        [Fact]
        public void J01_Start_ShowsFiveTabsTitleAndReady()
        {
            using (Ui ui = new Ui())
            {
                TabControl tabs = ui.Get<TabControl>("tabControlMain");
                Assert.Equal(new[] { "Monitor", "Output", "Setting", "Interpolation", "Information" },
                             ui.Do(() => tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray()));
                Assert.StartsWith("renleTo", ui.Do(() => ui.Form.Text));
                Assert.Equal("Ready", ui.Do(() => ui.Form.MainMenuStrip.Parent.Controls.OfType<StatusStrip>().Single().Items[0].Text));
            }
        }

        [Fact]
        public void J02_Connect_ReadsStationOutputsAndTotalizer()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ui.Until(() => ui.Form.Text.EndsWith("Station 1*"));
                Assert.Equal(1, Ctrl_Profile.ctrl.serialStationID);
                Assert.Contains("Totalizer", ui.Do(() => ui.Get<TabControl>("tabControlMain").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray()));
                Assert.Equal("Cl&ose", ui.Menu("openToolStripMenuItem").Text);
                ui.Click("openToolStripMenuItem");
                Assert.False(Ctrl_Profile.ctrl.portOpen);
                Assert.Equal("&Open", ui.Menu("openToolStripMenuItem").Text);
            }
        }
    }
}
