using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SyroLor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyroLor.Tests
{
    // Reaches the program's private members and answers its modal boxes, as a user would.
    static class UI
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, All).GetValue(owner);

        public static void Set(object owner, string name, object value) =>
            owner.GetType().GetField(name, All).SetValue(owner, value);

        public static object Call(object owner, string name, params object[] args) =>
            owner.GetType().GetMethod(name, All).Invoke(owner, args);

        public static void Click(object owner, string handler) => Call(owner, handler, null, EventArgs.Empty);

        public static void Pump(Func<bool> until, int milliseconds = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public static Form1 ShowMain()
        {
            var form = new Form1();
            form.Show();
            Pump(() => false, 300);
            return form;
        }

        // Runs action; the first box it opens of type T (any box when T is Form) is handed to answer.
        public static void Answer<T>(Action action, Action<T> answer) where T : Form
        {
            int before = Application.OpenForms.Count;
            Exception failure = null;
            T answered = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().Skip(before).OfType<T>().LastOrDefault();
                if (box == null || !box.Visible) return;
                timer.Stop();
                answered = box;
                try { answer(box); }
                catch (Exception ex) { failure = ex; box.Close(); }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
            // Mono finalizes an undisposed dialog by touching its owner, which a test has closed by then.
            answered?.Dispose();
            if (failure != null) throw failure;
        }

        // Runs action and closes the message box it shows; returns the box's text (null if none showed).
        public static string Message(Action action)
        {
            string text = null;
            Answer<Form>(action, box =>
            {
                var field = box.GetType().GetField("msgbox_text", All);
                text = field != null ? (string)field.GetValue(box) : box.Text;
                box.Close();
            });
            return text;
        }

        public static ListViewItem Row(params string[] cells) => new ListViewItem(cells);
    }
}
