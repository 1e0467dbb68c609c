using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUAVIVIA.Tests
{
    /// <summary>
    /// Answers the dialogs that the code under test opens: a Windows Forms timer on the test's thread runs inside
    /// the dialog's own message loop and hands each new visible form, in turn, to the next step.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        /// <summary>
        /// Each 150 ms tick runs on the test's thread inside whichever modal loop is active, so
        /// steps run while ShowDialog blocks the test.
        /// </summary>
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 150 };
        readonly Queue<Action<Form>> steps;
        readonly HashSet<Form> handled;
        public readonly List<string> texts = new List<string>();
        readonly List<Exception> failures = new List<Exception>();

        public Ui(params Action<Form>[] steps)
        {
            this.steps = new Queue<Action<Form>>(steps);
            // Forms already open when the Ui is created are never answered.
            handled = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            timer.Tick += (sender, e) =>
            {
                // Forms that have been hidden are released, so a form shown again counts as a new
                // dialog.
                handled.RemoveWhere(f => !f.Visible);
                // The last visible modal form is taken as the innermost one. Once the steps are
                // used up, any further dialog stays open.
                Form? form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !handled.Contains(f));
                if (form == null || this.steps.Count == 0) return;
                handled.Add(form);
                form.FormClosed += (s, a) => handled.Remove(form);   // Mono keeps a closed dialog visible: shown again, it is a new step
                texts.Add(Text(form));
                try { this.steps.Dequeue()(form); }
                catch (Exception failure) { failures.Add(failure); form.Close(); }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
            // Because of this throw, a failed step fails the test when its using block ends, even
            // if every assert passed.
            if (failures.Count > 0) throw new AggregateException("a dialog step failed", failures);
        }

        /// <summary>the visible texts of a form, white space made single spaces (QUAVIVIA's MessageBox breaks long lines)</summary>
        public static string Text(Form form) => Flat(string.Join(" | ", All<Control>(form).Where(c => (c is Label || c is TextBox) && c.Visible).Select(c => c.Text)));

        public static string Flat(string text) => System.Text.RegularExpressions.Regex.Replace(text, @"\s+", " ").Trim();

        public static IEnumerable<T> All<T>(Control parent) where T : Control =>
            parent.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(All<T>(c)));

        /// <summary>
        /// The search covers all descendants, and Single throws unless exactly one control has that
        /// name.
        /// </summary>
        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>clicks the visible button with that text (or that name)</summary>
        public static Action<Form> Click(string textOrName) => form =>
            All<Button>(form).First(b => b.Visible && (b.Text == textOrName || b.Name == textOrName)).PerformClick();

        /// <summary>clicks the first button of QUAVIVIA's MessageBox (OK, Yes, ...)</summary>
        public static Action<Form> Ok => Click("button1");

        /// <summary>answers a FolderBrowserDialog (Mono's dialog form) with that folder</summary>
        public static Action<Form> ChooseFolder(string folder) => form =>
        {
            object dialog = form.GetType().GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!.GetValue(form)!;
            dialog.GetType().GetField("selectedPath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!.SetValue(dialog, folder);
            form.DialogResult = DialogResult.OK;
        };
    }
}
