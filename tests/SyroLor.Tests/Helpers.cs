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

        /// <summary>
        /// Private fields of a base type are not returned for the derived type, so the lookup
        /// climbs BaseType; a name found nowhere ends in an exception.
        /// </summary>
        static FieldInfo Field(Type type, string name) =>
            type.GetField(name, All) ?? Field(type.BaseType, name);

        public static T Get<T>(object owner, string name) => (T)Field(owner.GetType(), name).GetValue(owner);

        public static void Set(object owner, string name, object value) => Field(owner.GetType(), name).SetValue(owner, value);

        public static object Call(object owner, string name, params object[] args) =>
            owner.GetType().GetMethod(name, All).Invoke(owner, args);

        /// <summary>
        /// Handlers are called directly with a null sender, not through the control.
        /// </summary>
        public static void Click(object owner, string handler) => Call(owner, handler, null, EventArgs.Empty);

        /// <summary>
        /// Runs the message loop on the test thread so events, timers and posted calls happen;
        /// returns when until holds or time runs out and never fails itself, so callers assert
        /// after it. With () =&gt; false it is a fixed wait.
        /// </summary>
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
            // 300 ms lets Load and the first layout run.
            Pump(() => false, 300);
            return form;
        }

        // Runs action; each box it opens, newest first, is handed to the next answer in turn.
        public static void Answer(Action action, params Action<Form>[] answers)
        {
            // Windows open before action are never answered.
            var before = Application.OpenForms.Cast<Form>().ToList();
            var answered = new System.Collections.Generic.List<Form>();
            Exception failure = null;
            // A Forms timer ticks on this thread inside the modal loop that action starts, which
            // is how a box is answered while action is still blocked.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !before.Contains(f) && !answered.Contains(f));
                if (box == null) return;
                // Stopped while an answer runs, so a tick inside the answer's own modal loops
                // cannot take its boxes.
                timer.Stop();
                answered.Add(box);
                try { answers[answered.Count - 1](box); }
                catch (Exception ex) { failure = failure ?? ex; box.Close(); }
                // Once every answer is used, later boxes are left to action.
                if (answered.Count < answers.Length) timer.Start();
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
            // Mono finalizes an undisposed dialog by touching its owner, which a test has closed by then.
            answered.ForEach(box => box.Dispose());
            // Rethrown only after the timer and boxes are disposed.
            if (failure != null) throw failure;
        }

        public static void Answer<T>(Action action, Action<T> answer) where T : Form => Answer(action, box => answer((T)box));

        public static string MessageText(Form box)
        {
            // Mono's message box keeps its text in msgbox_text; any other form gives its title.
            var field = box.GetType().GetField("msgbox_text", All);
            return field != null ? (string)field.GetValue(box) : box.Text;
        }

        // Answers Mono's file dialog with a path, as a user types it and presses the dialog's button.
        public static Action<Form> FileDialog(string path) => box =>
        {
            var dialog = Get<CommonDialog>(box, "owner");
            Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
            Get<Button>(dialog, "openSaveButton").PerformClick();
        };

        // Runs action and closes the message box it shows; returns the box's text (null if none showed).
        public static string Message(Action action)
        {
            string text = null;
            Answer(action, box => { text = MessageText(box); box.Close(); });
            return text;
        }

    }
}
