// Stand-in for the phone's dialogs: page alerts and action sheets (and, through the host, the plug-ins'
// alerts, toasts, loading indicator and confirmations) shown on the console and answered by the user.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    /// <summary>A dialog waiting for the user: ok / cancel, or one of its options (pick N).</summary>
    public sealed class Question
    {
        public string Text;
        public string OkText, CancelText;
        public IList<string> Options = new List<string>();
        public Action<bool> Answer;
        public Action<string> Choose;
    }

    public sealed class Dialogs
    {
        readonly Handset phone;
        readonly List<Question> questions = new List<Question>();

        public Dialogs(Handset phone) { this.phone = phone; }

        /// <summary>Text of the loading indicator while it shows, else null.</summary>
        public string Loading { get; set; }

        public Question Pending { get { lock (questions) return questions.LastOrDefault(); } }

        IList<Question> Snapshot() { lock (questions) return questions.ToList(); }

        public void Subscribe()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) =>
            {
                // An alert with no accept button completes its task with false at once and never
                // waits for the user here, whereas on a device the task of DisplayAlert finishes
                // only when the user dismisses the alert.
                if (args.Accept == null)
                {
                    Alert(args.Title, args.Message, args.Cancel);
                    args.SetResult(false);
                }
                else
                    Ask(Join(args.Title, args.Message), args.Accept, args.Cancel, args.SetResult);
            });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) =>
            {
                var options = new List<string>();
                if (args.Destruction != null)
                    options.Add(args.Destruction);
                options.AddRange(args.Buttons ?? Enumerable.Empty<string>());
                var question = new Question { Text = args.Title ?? "", CancelText = args.Cancel, Options = options };
                question.Answer = ok => args.SetResult(ok ? null : args.Cancel);
                question.Choose = args.SetResult;
                lock (questions) questions.Add(question);
            });
        }

        public void Unsubscribe()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
        }

        static string Join(string title, string message) =>
            string.Join(": ", new[] { title, message }.Where(s => !string.IsNullOrEmpty(s)));

        /// <summary>A one-button alert: shown with the next screen and dismissed with its button.</summary>
        public void Alert(string title, string message, string okText) =>
            phone.Note("Alert: " + Join(title, message) + (string.IsNullOrEmpty(okText) ? "" : " [" + okText + "]"));

        public void Toast(string message) => phone.Note("Toast: " + message);

        /// <summary>A question that waits for ok / cancel.</summary>
        public void Ask(string text, string okText, string cancelText, Action<bool> answer)
        {
            lock (questions) questions.Add(new Question { Text = text, OkText = okText, CancelText = cancelText, Answer = answer });
        }

        public string Answer(bool ok)
        {
            var question = Pending;
            if (question == null)
                return "nothing to answer";
            if (ok && question.OkText == null)
                return "no ok here: pick N" + (question.CancelText != null ? " or cancel" : "");
            lock (questions) questions.Remove(question);
            question.Answer(ok);
            return null;
        }

        public string Choose(int n)
        {
            var question = Pending;
            if (question == null || question.Options.Count == 0)
                return "no choice to make";
            if (n < 1 || n > question.Options.Count)
                return "no option " + n + " (1-" + question.Options.Count + ")";
            lock (questions) questions.Remove(question);
            question.Choose(question.Options[n - 1]);
            return null;
        }

        public void Describe(System.Text.StringBuilder text)
        {
            if (Loading != null)
                text.AppendLine("Loading: " + Loading);
            foreach (var q in Snapshot())
            {
                text.Append("Question: " + q.Text);
                for (int i = 0; i < q.Options.Count; i++)
                    text.Append(" (" + (i + 1) + ") " + q.Options[i]);
                var keys = new List<string>();
                if (q.OkText != null) keys.Add("ok: " + q.OkText);
                if (q.CancelText != null) keys.Add("cancel: " + q.CancelText);
                if (q.Options.Count > 0) keys.Add("pick N");
                text.AppendLine(" [" + string.Join(", ", keys) + "]");
            }
        }
    }
}
