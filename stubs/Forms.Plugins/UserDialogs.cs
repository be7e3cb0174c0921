// Stand-in for Acr.UserDialogs: alerts, confirms, prompts, action sheets and date prompts open through the one dialog mechanism (Xamarin.Forms.Stubs.Dialogs) and wait for the person's answer; toasts and loading are recorded there.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Stubs;

namespace Acr.UserDialogs
{
    public enum InputType
    {
        Default,
        Email,
        Name,
        Number,
        DecimalNumber,
        Password,
        NumericPassword,
        Phone,
        Url
    }

    public class AlertConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; } = "Ok";
    }

    public class ConfirmConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
    }

    public class PromptConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
        public string Placeholder { get; set; }
        public InputType InputType { get; set; }
    }

    public class DatePromptConfig
    {
        public string Title { get; set; }
        public DateTime? SelectedDate { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
        public bool IsCancellable { get; set; } = true;
    }

    public class PromptResult
    {
        public PromptResult(bool ok, string text)
        {
            Ok = ok;
            Text = text;
        }

        public bool Ok { get; }
        public string Text { get; }
        public string Value => Text;
    }

    public class DatePromptResult
    {
        public DatePromptResult(bool ok, DateTime selectedDate)
        {
            Ok = ok;
            SelectedDate = selectedDate;
        }

        public bool Ok { get; }
        public DateTime SelectedDate { get; }
    }

    public interface IUserDialogs
    {
        IDisposable Alert(string message, string title = null, string okText = null);
        IDisposable Alert(AlertConfig config);
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null);
        Task<bool> ConfirmAsync(ConfirmConfig config);
        Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default);
        Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons);
        Task<DatePromptResult> DatePromptAsync(DatePromptConfig config);
        IDisposable Toast(string message, TimeSpan? dismissTimer = null);
        void ShowLoading(string title = null);
        void HideLoading();
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new DialogsUserDialogs();

        /// <summary>
        /// Init ignores the factory in this stub; on Android, Acr.UserDialogs keeps it to find the
        /// activity that hosts its dialogs.
        /// </summary>
        public static void Init<TActivity>(Func<TActivity> topActivityFactory)
        {
        }
    }

    sealed class DialogsUserDialogs : IUserDialogs
    {
        sealed class Closer : IDisposable
        {
            readonly Dialog _dialog;

            public Closer(Dialog dialog)
            {
                _dialog = dialog;
            }

            public void Dispose()
            {
                if (_dialog != null && !_dialog.IsAnswered)
                    _dialog.Dismiss();
            }
        }

        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            return Alert(new AlertConfig { Message = message, Title = title, OkText = okText ?? "Ok" });
        }

        public IDisposable Alert(AlertConfig config)
        {
            return new Closer(Dialogs.Show("Alert", config.Title, config.Message, new[] { config.OkText }, config));
        }

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null)
        {
            return ConfirmAsync(new ConfirmConfig { Message = message, Title = title, OkText = okText ?? "Ok", CancelText = cancelText ?? "Cancel" });
        }

        public async Task<bool> ConfirmAsync(ConfirmConfig config)
        {
            var dialog = await Dialogs.Show("Confirm", config.Title, config.Message, new[] { config.OkText, config.CancelText }, config).Answered;
            return dialog.Choice == config.OkText;
        }

        public async Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default)
        {
            var config = new PromptConfig { Message = message, Title = title, OkText = okText ?? "Ok", CancelText = cancelText ?? "Cancel", Placeholder = placeholder, InputType = inputType };
            var dialog = await Dialogs.Show("Prompt", config.Title, config.Message, new[] { config.OkText, config.CancelText }, config).Answered;
            return new PromptResult(dialog.Choice == config.OkText, dialog.Text ?? string.Empty);
        }

        /// <summary>
        /// This stub ignores cancelToken, while Acr.UserDialogs closes the sheet when the token is
        /// cancelled; destructive and cancel are always appended after the other buttons, and when
        /// no choice comes back the cancel text is returned.
        /// </summary>
        public async Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
        {
            var all = new List<string>(buttons ?? new string[0]) { destructive, cancel };
            var dialog = await Dialogs.Show("ActionSheet", title, null, all, null).Answered;
            return dialog.Choice ?? cancel;
        }

        public async Task<DatePromptResult> DatePromptAsync(DatePromptConfig config)
        {
            var selected = config.SelectedDate ?? DateTime.Today;
            var buttons = config.IsCancellable ? new[] { config.OkText, config.CancelText } : new[] { config.OkText };
            var dialog = await Dialogs.Show("DatePrompt", config.Title, null, buttons, config, selected.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)).Answered;
            var ok = dialog.Choice == config.OkText;
            if (ok && !string.IsNullOrEmpty(dialog.Text))
                selected = DateTime.Parse(dialog.Text, CultureInfo.InvariantCulture);
            return new DatePromptResult(ok, selected);
        }

        /// <summary>
        /// dismissTimer is ignored in this stub, unlike Acr.UserDialogs, where it sets how long the
        /// toast stays up; the returned object wraps no dialog, so disposing it does nothing.
        /// </summary>
        public IDisposable Toast(string message, TimeSpan? dismissTimer = null)
        {
            Dialogs.Toast(message);
            return new Closer(null);
        }

        public void ShowLoading(string title = null)
        {
            Dialogs.ShowLoading(title ?? "Loading");
        }

        public void HideLoading()
        {
            Dialogs.HideLoading();
        }
    }
}
