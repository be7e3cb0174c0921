// Stand-in for a person's answers to the dialogs a phone shows (not part of Xamarin.Forms): open dialogs wait for the driver's answer; toasts and loading indicators are recorded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Forms.Stubs
{
    public sealed class Dialog
    {
        readonly TaskCompletionSource<Dialog> _answered = new TaskCompletionSource<Dialog>();

        internal Dialog(string kind, string title, string message, IEnumerable<string> buttons, object config)
        {
            Kind = kind;
            Title = title;
            Message = message;
            Buttons = (buttons ?? Enumerable.Empty<string>()).Where(b => b != null).ToList();
            Config = config;
        }

        public string Kind { get; }
        public string Title { get; }
        public string Message { get; }
        public IReadOnlyList<string> Buttons { get; }
        public object Config { get; }
        public string Choice { get; private set; }
        public string Text { get; set; }
        public bool IsAnswered => _answered.Task.IsCompleted;
        public Task<Dialog> Answered => _answered.Task;

        public void Answer(string choice, string text = null)
        {
            if (choice != null && Buttons.Count > 0 && !Buttons.Contains(choice))
                throw new ArgumentException($"\"{choice}\" is not one of the dialog's buttons: {string.Join(", ", Buttons)}", nameof(choice));
            Complete(choice, text ?? Text);
        }

        public void Dismiss()
        {
            Complete(null, Text);
        }

        void Complete(string choice, string text)
        {
            lock (Dialogs.Gate)
            {
                if (IsAnswered)
                    throw new InvalidOperationException("The dialog has already been answered");
                Choice = choice;
                Text = text;
                Dialogs.OpenList.Remove(this);
            }
            _answered.SetResult(this);
        }

        public override string ToString()
        {
            return $"{Kind}: {Title} | {Message} [{string.Join(", ", Buttons)}]";
        }
    }

    public static class Dialogs
    {
        internal static readonly object Gate = new object();
        internal static readonly List<Dialog> OpenList = new List<Dialog>();
        static readonly List<Dialog> _history = new List<Dialog>();
        static readonly List<string> _toasts = new List<string>();

        public static event Action<Dialog> Opened;

        public static IReadOnlyList<Dialog> Open
        {
            get
            {
                lock (Gate)
                    return OpenList.ToList();
            }
        }

        public static IReadOnlyList<Dialog> History
        {
            get
            {
                lock (Gate)
                    return _history.ToList();
            }
        }

        public static IReadOnlyList<string> Toasts
        {
            get
            {
                lock (Gate)
                    return _toasts.ToList();
            }
        }

        public static string Loading { get; private set; }
        public static bool IsLoading { get; private set; }

        public static Dialog Show(string kind, string title, string message, IEnumerable<string> buttons, object config, string text = null)
        {
            var dialog = new Dialog(kind, title, message, buttons, config) { Text = text };
            lock (Gate)
            {
                OpenList.Add(dialog);
                _history.Add(dialog);
                Monitor.PulseAll(Gate);
            }
            Opened?.Invoke(dialog);
            return dialog;
        }

        public static Dialog Next(TimeSpan timeout, Func<Dialog, bool> match = null)
        {
            var end = DateTime.UtcNow + timeout;
            lock (Gate)
            {
                while (true)
                {
                    var dialog = OpenList.FirstOrDefault(d => match == null || match(d));
                    if (dialog != null)
                        return dialog;
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                        throw new TimeoutException("No dialog opened within " + timeout);
                    Monitor.Wait(Gate, left);
                }
            }
        }

        public static Task<Dialog> NextAsync(TimeSpan timeout, Func<Dialog, bool> match = null)
        {
            return Task.Run(() => Next(timeout, match));
        }

        public static Dialog AnswerNext(string choice, TimeSpan timeout, string text = null)
        {
            var dialog = Next(timeout);
            dialog.Answer(choice, text);
            return dialog;
        }

        public static void Toast(string message)
        {
            lock (Gate)
                _toasts.Add(message);
        }

        public static void ShowLoading(string title)
        {
            lock (Gate)
            {
                Loading = title;
                IsLoading = true;
            }
        }

        public static void HideLoading()
        {
            lock (Gate)
                IsLoading = false;
        }

        public static void Reset()
        {
            lock (Gate)
            {
                foreach (var dialog in OpenList.ToList())
                    dialog.Dismiss();
                OpenList.Clear();
                _history.Clear();
                _toasts.Clear();
                Loading = null;
                IsLoading = false;
            }
        }
    }
}
