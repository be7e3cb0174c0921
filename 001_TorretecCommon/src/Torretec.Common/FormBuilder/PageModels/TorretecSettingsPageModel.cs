/*
 * Settings editor that turns every row of the MDBTorretecSettings table into a form control and
 * moves values between those rows and the form. Init loads the rows into CurrentItem, builds
 * TorretecControls, and either builds the form into MainStack or raises ControlsLoaded. MapValues
 * then copies between ControlValues, keyed by control id text, and the rows, keyed by the same
 * Guid. The add command writes the form into the rows, saves them and broadcasts the list. The
 * cancel command writes the form into the rows and asks for confirmation when the repository
 * reports changes.
 */
using FreshMvvm;
using Torretec.Common.FormBuilder.Interfaces;
using Torretec.Common.FormBuilder.Models;
using Torretec.Common.Helpers;
using Torretec.Common.MessagingCenterMessages;
using Torretec.Common.Models;
using Torretec.Interfaces;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows.Input;
using Xamarin.Forms;

namespace Torretec.Common.FormBuilder.PageModels
{
    public class TorretecSettingsPageModel : FreshBasePageModel, ITorretecFormBuilderContext
    {
        IRepoService<SQLiteAsyncConnection> _repo;

        /// <summary>
        /// The repository is injected and used for loading, change checks and saving.
        /// </summary>
        public TorretecSettingsPageModel(IRepoService<SQLiteAsyncConnection> repo)
        {
            _repo = repo;
        }

        StackLayout mainStack;
        public StackLayout MainStack
        {
            get { return mainStack; }
            set
            {
                if (Equals(mainStack, value)) return;
                mainStack = value;
                RaisePropertyChanged(nameof(MainStack));
            }
        }
        Action cancelCommand;

        /// <summary>
        /// Because this is async void, it returns to the caller at the first await, before the rows
        /// or controls exist.
        /// </summary>
        public override async void Init(object initData)
        {
            base.Init(initData);
            CurrentItem = await _repo.Database.Table<MDBTorretecSettings>().ToListAsync();
            // Each row's Id becomes ControlId and its Key becomes the control text, so MapValues
            // can later pair controls and rows by Guid.
            TorretecControls = ((List<MDBTorretecSettings>)CurrentItem)
            .Select(o => new TorretecControl()
            {
                ControlId = o.Id,
                ControlType = GetTorretecControlType(o),
                Text = o.Key,
                ValueType = GetValueType(o),
            }).ToList();
            // An existing dictionary is kept, so values already in it survive a second Init.
            if (ControlValues == null)
                ControlValues = new ObservableDictionary<string, object>();
            IsControlsLoaded = true;
            // When no layout is attached yet, no form is built here and only ControlsLoaded is
            // raised.
            if (MainStack != null)
            {
                // Clearing first keeps a repeated Init from stacking a second copy of the form.
                MainStack.Children.Clear();
                var builder = new FormBuilder(MainStack, this);
                builder.BuildForm(TorretecControls);
                FormBuilder = builder;
                // Runs after FormBuilder is assigned, because MapValues reads
                // FormBuilder.Controls.
                MapValues();
            }
            else
                ControlsLoaded?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// BitValue is checked first, so a row that has both a bit and an int value is treated as
        /// Bool; a row with neither is String.
        /// </summary>
        private TorretecValueType GetValueType(MDBTorretecSettings o)
        {
            if (o.BitValue.HasValue)
                return TorretecValueType.Bool;
            if (o.IntValue.HasValue)
                return TorretecValueType.Int;
            return TorretecValueType.String;
        }

        /// <summary>
        /// Follows the same order as GetValueType: a bit value gives a switch, while int and string
        /// rows both use an entry.
        /// </summary>
        private TorretecControlType GetTorretecControlType(MDBTorretecSettings o)
        {
            if (o.BitValue.HasValue)
                return TorretecControlType.CustomSwitch;
            if (o.IntValue.HasValue)
                return TorretecControlType.Entry;
            return TorretecControlType.Entry;
        }
        bool isControlsLoaded;
        public bool IsControlsLoaded
        {
            get { return isControlsLoaded; }
            set
            {
                if (isControlsLoaded == value) return;
                isControlsLoaded = value;
                RaisePropertyChanged(nameof(IsControlsLoaded));
            }
        }
        public event EventHandler ControlsLoaded;


        FormBuilder formBuilder;
        public FormBuilder FormBuilder
        {
            get { return formBuilder; }
            set
            {
                if (Equals(formBuilder, value)) return;
                formBuilder = value;
                RaisePropertyChanged(nameof(FormBuilder));
            }
        }

        ObservableDictionary<string, object> controlValue;
        public ObservableDictionary<string, object> ControlValues
        {
            get { return controlValue; }
            set
            {
                if (Equals(controlValue, value)) return;
                controlValue = value;
                RaisePropertyChanged(nameof(ControlValues));
            }
        }
        ObservableDictionary<string, bool> controlVisibilty;
        public ObservableDictionary<string, bool> ControlVisibility
        {
            get { return controlVisibilty; }
            set
            {
                if (Equals(controlVisibilty, value)) return;
                controlVisibilty = value;
                RaisePropertyChanged(nameof(ControlVisibility));
            }
        }

        object currentItem;
        public object CurrentItem
        {
            get { return currentItem; }
            set
            {
                if (Equals(currentItem, value)) return;
                currentItem = value;
                RaisePropertyChanged(nameof(CurrentItem));
            }
        }

        /// <summary>
        /// Filled by Init and handed to the form builder; it is a plain field, so the view is not
        /// notified when it is replaced.
        /// </summary>
        public List<TorretecControl> TorretecControls;

        ICommand _cancelItem;
        public ICommand CancelCommand
        {
            get
            {
                // The command is created on first access and cached, unlike AddNewItemCommand,
                // which is rebuilt on every get.
                return _cancelItem ?? (
                       _cancelItem = new Command(async () =>
                       {
                           // Copies the form values into the in-memory rows first, so
                           // AnyNewChanges compares the edited values against what is stored.
                           MapValues(true);
                           bool dirty = false;
                           foreach (var item in (List<MDBTorretecSettings>)CurrentItem)
                           {
                               // Checks rows one at a time and stops at the first row with
                               // changes.
                               if (await _repo.AnyNewChanges(item))
                               {
                                   dirty = true;
                                   break;
                               }
                           }
                           var confirm = true;
                           if (dirty)
                               confirm = await Acr.UserDialogs.UserDialogs.Instance.ConfirmAsync(new Acr.UserDialogs.ConfirmConfig
                               {
                                   Title = "Unsaved changes",
                                   Message = "Are you sure you want to cancel?",
                                   CancelText = "No",
                                   OkText = "Yes"
                               });
                       }));
            }
        }

        public ICommand AddNewItemCommand
        {
            get
            {
                // A new Command is returned on each access.
                return new Command(async () =>
                 {
                     // Form values are written into the rows before saving, then each row is saved
                     // in turn, and a failed save stops the rest.
                     MapValues(true);
                     foreach (var item in (List<MDBTorretecSettings>)CurrentItem)
                         await _repo.InsertOrUpdate(item);
                     Acr.UserDialogs.UserDialogs.Instance.Toast("Settings Updated");
                     // Sends the updated row list, with the same constant used as both sender and
                     // message name.
                     MessagingCenter.Send(MessagingCenterMessages.MessagingCenterMessages.TorretecSettingsPageUpdated, MessagingCenterMessages.MessagingCenterMessages.TorretecSettingsPageUpdated, (List<MDBTorretecSettings>)CurrentItem);
                 });
            }
        }

        /// <summary>
        /// Needs Init to have set CurrentItem and FormBuilder. Only keys already in ControlValues
        /// are visited, so rows without an entry are neither read nor written. Each key must be a
        /// Guid string that matches both a row and a control. A missing match throws
        /// KeyNotFoundException, a bad format throws FormatException, and duplicate ids make
        /// ToDictionary throw.
        /// </summary>
        public void MapValues(bool setValues = false)
        {
            Dictionary<Guid, MDBTorretecSettings> itemValues = ((List<MDBTorretecSettings>)CurrentItem).ToDictionary(o => o.Id, i => i);
            Dictionary<Guid, TorretecControl> controls = this.FormBuilder.Controls.ToDictionary(o => o.ControlId, i => i);
            // Iterates over a copy because GetValue writes into ControlValues inside this loop.
            foreach (var item in ControlValues.ToList())
            {
                Guid id = new Guid(item.Key);
                var propertyItem = itemValues[id];
                if (setValues)
                    SetValue(propertyItem, controls[id], item.Value);
                else
                    GetValue(propertyItem, controls[id]);
            }
        }

        /// <summary>
        /// Failed parses clear the field rather than keep the old value. For example, "42" sets
        /// IntValue to 42, while "abc" or null sets it to null. For Bool, "true" or "False" parse,
        /// but "1" gives null.
        /// </summary>
        private void SetValue(MDBTorretecSettings personMedicalHistoryPropertyItem, TorretecControl control, object value)
        {
            switch (control.ValueType)
            {
                case TorretecValueType.Int:
                    if (value != null && int.TryParse(value.ToString(), out int intValue))
                        personMedicalHistoryPropertyItem.IntValue = intValue;
                    else
                        personMedicalHistoryPropertyItem.IntValue = null;
                    break;
                case TorretecValueType.Bool:
                    if (value != null && bool.TryParse(value.ToString(), out bool boolValue))
                        personMedicalHistoryPropertyItem.BitValue = boolValue;
                    else
                        personMedicalHistoryPropertyItem.BitValue = null;
                    break;
                default:
                    personMedicalHistoryPropertyItem.StringValue = value?.ToString();
                    break;
            }
        }

        private void GetValue(MDBTorretecSettings personMedicalHistoryPropertyItem, TorretecControl control)
        {
            object valueToSet = null;
            switch (control.ValueType)
            {
                case TorretecValueType.Int:
                    valueToSet = personMedicalHistoryPropertyItem.IntValue;
                    break;
                case TorretecValueType.Bool:
                    valueToSet = personMedicalHistoryPropertyItem.BitValue;
                    break;
                default:
                    valueToSet = personMedicalHistoryPropertyItem.StringValue;
                    break;
            }
            // A null stored value leaves any existing ControlValues entry unchanged instead of
            // clearing it.
            if (valueToSet != null)
                ControlValues[control.ControlId.ToString()] = valueToSet;
        }

        Guid? currentModalControlId;
        public Guid? CurrentModalControlId
        {
            get { return currentModalControlId; }
            set
            {
                if (Equals(currentModalControlId, value)) return;
                currentModalControlId = value;
                RaisePropertyChanged(nameof(CurrentModalControlId));
            }
        }

        public event EventHandler<ReverseInitArgs> OnReverseInit;

        /// <summary>
        /// Passes the data returned from a popped page on to whoever subscribes to OnReverseInit.
        /// </summary>
        public override void ReverseInit(object returnedData)
        {
            base.ReverseInit(returnedData);
            OnReverseInit?.Invoke(this, new ReverseInitArgs { ReturnedData = returnedData });
        }
    }
}
