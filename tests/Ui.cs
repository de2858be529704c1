using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace C4D_App.Tests
{
    /// <summary>
    /// Drives Form1 as a user would: finds controls by name, clicks them, pumps messages, and
    /// answers the modal windows that a click opens.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Mono's file dialogs open in the folder kept in ~/.mono/mwf_config and, once that folder
        /// is gone, refuse even a full path with a message box; each run starts without it.
        /// </summary>
        static Ui()
        {
            File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono", "mwf_config"));
        }

        public static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static ToolStripMenuItem Menu(Form form, string name)
        {
            foreach (ToolStripMenuItem top in form.MainMenuStrip.Items)
            {
                foreach (ToolStripItem item in top.DropDownItems)
                {
                    if (item.Name == name)
                    {
                        return (ToolStripMenuItem)item;
                    }
                }
            }
            throw new ArgumentException("No menu item " + name);
        }

        public static bool PumpUntil(Func<bool> done, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.ElapsedMilliseconds > ms)
                {
                    return false;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        public static void Pump(int ms)
        {
            PumpUntil(() => false, ms);
        }

        /// <summary>
        /// Runs open, and hands answer the first modal window that opens meanwhile, on that window's
        /// own thread. Returns the window, or null if none opened within ms.
        /// </summary>
        public static Form Answer(Action open, Action<Form> answer, int ms = 5000)
        {
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Form found = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            Stopwatch sw = Stopwatch.StartNew();
            timer.Tick += delegate
            {
                found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible && f.Modal);
                if (found != null || sw.ElapsedMilliseconds > ms)
                {
                    timer.Stop();
                    if (found != null)
                    {
                        Form f = found;
                        f.BeginInvoke(new Action(() => answer(f)));
                    }
                }
            };
            timer.Start();
            open();
            PumpUntil(() => !timer.Enabled, ms);
            timer.Dispose();
            return found;
        }

        public static void Click(Form dialog, string text)
        {
            foreach (Button b in All(dialog).OfType<Button>())
            {
                if (b.Text.Replace("&", "") == text)
                {
                    b.PerformClick();
                    return;
                }
            }
            throw new InvalidOperationException("No button " + text);
        }

        /// <summary>
        /// Types a full path into a file dialog and presses its Save or Open button.
        /// </summary>
        public static void ChooseFile(Form dialog, string path, string button)
        {
            All(dialog).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Click(dialog, button);
        }

        /// <summary>
        /// The text of a message box, read from Mono's own message box form.
        /// </summary>
        public static string MessageText(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                {
                    yield return d;
                }
            }
        }
    }
}
