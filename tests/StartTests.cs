using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ListLeaker.Tests
{
    public class StartTests
    {
        [Fact]
        public void HostShowsTheListLeakerGroupOnTheMailTab()
        {
            var group = (MenuStrip)AddIn.Host.Ribbon.TabPages["TabMail"].Controls["List Leaker"];
            var shown = group.Items.OfType<ToolStripMenuItem>().Where(item => item.Available).Select(item => item.Text);
            Assert.Equal(new[] { "List Leaker", "Opt-In/Out", "Bounces", "Follow-up", "File Prep", "Shorten Url" }, shown);
            Assert.False(group.Items["btnAddCSV"].Available);

            var filePrep = (ToolStripMenuItem)group.Items["menu1"];
            Assert.Equal(new[] { "Email Texting" }, filePrep.DropDownItems.OfType<ToolStripItem>().Where(item => item.Available).Select(item => item.Text));
            Assert.False(filePrep.DropDownItems["btnFilePrep"].Available);
        }

        [Fact]
        public void LoggerAppendsTheTimeAndTheException()
        {
            var marker = Guid.NewGuid().ToString("N");
            SingletonBase<Logger>.Instance.LogError(new InvalidOperationException(marker + " first"));
            SingletonBase<Logger>.Instance.LogError(new InvalidOperationException(marker + " second"));

            var lines = File.ReadAllLines(Logger.LogPath).Where(line => line.Contains(marker)).ToList();
            Assert.Equal(2, lines.Count);
            var logged = lines[1].Split(new[] { ": System.InvalidOperationException: " }, StringSplitOptions.None);
            Assert.Equal(marker + " second", logged[1]);
            Assert.InRange(DateTime.Parse(logged[0]), DateTime.Now.AddMinutes(-1), DateTime.Now);
        }
    }
}
