using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms share one display, and the tests change the working directory and user settings.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Launchers.Tests
{
    /// <summary>What the tests do to a window the way a user would.</summary>
    static class Ui
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Show(Form form)
        {
            form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the action and clicks the named button of the modal box or dialog it opens, after
        /// fill has set its fields. Returns the caption of that window, or null when none opened.
        /// </summary>
        public static string Answer(string button, Action action, Action<Form> fill = null)
        {
            string caption = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (modal == null) return;
                timer.Stop();
                caption = modal.Text;
                fill?.Invoke(modal);
                modal.Controls.Cast<Control>().OfType<Button>().Single(b => b.Text == button).PerformClick();
            };
            timer.Start();
            action();
            timer.Stop();
            timer.Dispose();
            return caption;
        }

        public static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "launchers-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A harmless program start: it only creates the marker file.</summary>
        public const string Touch = "/usr/bin/touch";

        public static void WaitFor(Func<bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(30), "timed out");
                Thread.Sleep(100);
            }
        }
    }
}
