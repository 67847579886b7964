/*
 * Runs the cleanup against a temporary tab-separated library file named by ITUNES_LIBRARY, then
 * checks the form's log and what stays in the file. CloseOpenForms starts a UI timer that closes
 * matching forms so that the blocking message loop and dialogs return, and each test disposes it
 * through using.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iTunesDeleteDead;
using Xunit;

namespace iTunesDeleteDead.Tests
{
    public class CleanUpTests
    {
        // The message boxes and windows that a job opens block until closed: close them once shown.
        private static Timer CloseOpenForms(Func<Form, bool> which)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // ToList copies the matches first, because closing a form removes it from
                // OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(which).ToList())
                    f.Close();
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void StartOpensTheMainWindow()
        {
            string shown = null;
            // Closes any window that has a name and records that name, and Main returns once its
            // main window closes.
            using (CloseOpenForms(f => (shown = f.Name) != null))
                typeof(frmCleanUpItunes).Assembly.EntryPoint.Invoke(null, null);
            Assert.Equal("frmCleanUpItunes", shown);
        }

        [Fact]
        public void CleanUpDeletesOnlyFileTracksWhoseFileIsGone()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string live = Path.Combine(dir, "live.mp3");
            // An empty file is enough for this track's location to exist.
            File.WriteAllText(live, "");
            string[] kept = {
                "File\tLive\tAlice\t" + live,
                "CD\tDisc\tCarol\t" + Path.Combine(dir, "disc.cda"),
                "URL\tRadio\tDan\thttp://radio.invalid/stream",
            };
            string library = Path.Combine(dir, "library.txt");
            // The gone track sits between kept ones, so the rewritten file must keep the others in
            // order.
            File.WriteAllLines(library, new[] { kept[0], "File\tGone\tBob\t" + Path.Combine(dir, "gone.mp3"), kept[1], kept[2] });
            Environment.SetEnvironmentVariable("ITUNES_LIBRARY", library);

            using (var form = new frmCleanUpItunes())
            using (CloseOpenForms(f => f != form))
            {
                form.Show();
                ((Button)form.Controls["button_CleanUp"]).PerformClick();
                var log = ((ListBox)form.Controls.Find("listBox_DeletedItems", true)[0]).Items.Cast<string>().ToList();

                Assert.Equal(new[] { "Track Name: Gone Artist: Bob" }, log.Where(l => l.StartsWith("Track Name:")));
                Assert.Equal("Done. 1 tracks were Deleted.", log.Last());
            }
            Assert.Equal(kept, File.ReadAllLines(library));
            Directory.Delete(dir, true);
        }
    }
}
