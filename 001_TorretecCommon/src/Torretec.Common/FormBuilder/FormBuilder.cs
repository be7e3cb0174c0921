/*
 * Turns a list of TorretecControl definitions into a Xamarin.Forms layout and keeps a shared value
 * store and visibility store in sync with it. BuildForm first seeds MainContext.ControlValues and
 * ControlVisibility for every control, taking initial values from a dotted view-model property
 * path read by reflection when one is set. It then renders the top-level views in parallel and
 * places them in order, grouping them into frames. It also records which controls' visibility
 * depends on which values and evaluates those rules once. After that, each change to ControlValues
 * marks the form dirty, writes the value back to the bound property and re-evaluates dependent
 * visibility. GetValue and SetValue separately copy a control value from and to a list of metadata
 * item values.
 */
using Torretec.Common.FormBuilder.Interfaces;
using Torretec.Common.FormBuilder.Models;
using Xamarin.Forms;
using System.Collections.Generic;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Torretec.Interfaces;
using System.Linq;
using System.IO;

namespace Torretec.Common.FormBuilder
{
    public class FormBuilder
    {
        /// <summary>
        /// Root layout; grouped controls go inside Frames appended here, ungrouped controls are
        /// appended directly.
        /// </summary>
        public StackLayout MainStack;
        /// <summary>
        /// Shared state: ControlValues and ControlVisibility are keyed by ControlId.ToString(), and
        /// this object is also the root for reflection-based property paths.
        /// </summary>
        public ITorretecFormBuilderContext MainContext;
        /// <summary>
        /// Keyed by the id of the control whose value is watched; each entry's ControlId is the
        /// control whose visibility depends on that value, with the condition Type and Value to
        /// test.
        /// </summary>
        public Dictionary<Guid, List<ControlVisibilityDependent>> ControlVisibilityDependents;
        /// <summary>
        /// Set at the end of BuildForm and holds only the top-level list, so lookups in the change
        /// handler and in GetMissingRequiredFields never see inner controls.
        /// </summary>
        public List<TorretecControl> Controls;
        /// <summary>
        /// Rendered view per top-level ControlId; Dictionary.Add throws on a repeated id, so each
        /// id may be placed only once per builder.
        /// </summary>
        public Dictionary<Guid, View> ViewControls;
        /// <summary>
        /// Cleared by BuildForm and set by any ControlValues change after the handler is attached.
        /// </summary>
        public bool IsDirty;

        /// <summary>
        /// Leaves every field null; the other constructor must be used before BuildForm, which
        /// reads MainContext and ControlVisibilityDependents.
        /// </summary>
        public FormBuilder()
        {

        }

        public FormBuilder(StackLayout mainStack, ITorretecFormBuilderContext context)
        {
            MainStack = mainStack;
            MainContext = context;
            ControlVisibilityDependents = new Dictionary<Guid, List<ControlVisibilityDependent>>();
            ViewControls = new Dictionary<Guid, View>();
        }

        /// <summary>
        /// Seeds visibility to true unless an entry already exists. The initial value is chosen in
        /// order: the bound property value, then DefaultValue, then the type default for
        /// ControlType. ControlValues gets the entry by Add, not by indexer, so it must not hold
        /// this id yet.
        /// </summary>
        public void AddControlToContext(TorretecControl control)
        {
            if (!MainContext.ControlVisibility.ContainsKey(control.ControlId.ToString()))
            {
                MainContext.ControlVisibility.Add(control.ControlId.ToString(), true);
            }
            if (!string.IsNullOrEmpty(control.PropertyName))
            {
                // GetProperty resolves PropertyName against MainContext itself, so the path must
                // start from a property of the context object.
                MainContext.ControlValues.Add(control.ControlId.ToString(), GetProperty(control, this.MainContext) ?? control.DefaultValue ?? ControlFactory.GetFormControlTypeDefault(control.ControlType));
            }
            else
            {
                MainContext.ControlValues.Add(control.ControlId.ToString(), (control.DefaultValue ?? ControlFactory.GetFormControlTypeDefault(control.ControlType)));
            }
            if (!string.IsNullOrEmpty(control.PropertyName))
            {
                // Marks the control as backed by a view-model property; the change handler also
                // checks PropertyName directly.
                control.IsViewModelProperty = true;
            }
        }

        /// <summary>
        /// Throttles task creation: Select is lazy, so a new task starts only when the loop asks
        /// for it. Once maxDegreeOfConcurrency tasks are in the list it waits for any one to finish
        /// and drops all completed ones. For example, with limit 2 and five items, at most two
        /// tasks are running at any time.
        /// </summary>
        private static async Task RunWithMaxDegreeOfConcurrency<T>(int maxDegreeOfConcurrency, IEnumerable<T> collection, Func<T, Task> taskFactory)
        {
            var activeTasks = new List<Task>(maxDegreeOfConcurrency);
            foreach (var task in collection.Select(taskFactory))
            {
                activeTasks.Add(task);
                if (activeTasks.Count == maxDegreeOfConcurrency)
                {
                    await Task.WhenAny(activeTasks.ToArray());
                    activeTasks.RemoveAll(t => t.IsCompleted);
                }
            }
            // The empty ContinueWith completes once all remaining tasks finish, whether they
            // succeed or fault, so awaiting it does not rethrow task exceptions.
            await Task.WhenAll(activeTasks.ToArray()).ContinueWith(t =>
            {
            });
        }

        /// <summary>
        /// Order matters: all values must be seeded before views are created, because views are
        /// built from MainContext. Views must exist before layout. Visibility is evaluated once
        /// everything is registered, and the change handler is attached last so that loading values
        /// does not set IsDirty.
        /// </summary>
        public void BuildForm(List<TorretecControl> controls)
        {
            IsDirty = false;
            if (MainContext.ControlValues == null)
            {
                MainContext.ControlValues = new ObservableDictionary<string, object>();
            }
            if (MainContext.ControlVisibility == null)
            {
                MainContext.ControlVisibility = new ObservableDictionary<string, bool>();
            }
            StackLayout currentGroupFrameStack = null;
            // Running group state (current group name, current frame stack) threaded through every
            // ProcessControl call; it starts with no group.
            Tuple<string, StackLayout> groupItem = new Tuple<string, StackLayout>(null, currentGroupFrameStack);
            foreach (var control in controls)
            {
                if (control.InnerControls != null)
                {
                    // Inner controls are seeded before their parent so that their values exist
                    // when the parent's view is created.
                    foreach (var innerControl in control.InnerControls)
                    {
                        AddControlToContext(innerControl);
                    }
                }
                AddControlToContext(control);
            }

            var viees = new ConcurrentDictionary<Guid, View>();
            // Only top-level controls get a view here. The degree is ceil(ProcessorCount × 0.75),
            // for example 8 cores → 6, 4 cores → 3, 1 core → 1.
            Parallel.ForEach(controls,
                           new ParallelOptions() { MaxDegreeOfParallelism = Convert.ToInt32(Math.Ceiling(Environment.ProcessorCount * 0.75 * 1.0)) },
                           control =>
                           {
                               var view = ControlFactory.GetFormControl(control, this.MainContext);
                               // ConcurrentDictionary is needed because several worker threads add
                               // at once; TryAdd keeps the first view if an id repeats.
                               viees.TryAdd(control.ControlId, view);
                           }
                       );
            // Layout runs sequentially in list order so that frames and children appear in the
            // declared order.
            foreach (var control in controls)
            {
                if (control.InnerControls != null)
                {
                    foreach (var innerControl in control.InnerControls)
                    {
                        // Inner controls pass addControlToView false: they get no view and leave
                        // the group state unchanged, but their visibility dependencies are still
                        // registered.
                        groupItem = ProcessControl(innerControl, groupItem.Item1, groupItem.Item2, false,null);
                    }
                }
                groupItem = ProcessControl(control, groupItem.Item1, groupItem.Item2,true, viees[control.ControlId]);
            }
            // Initial pass applies every dependency rule to the just-seeded values before the user
            // can change anything.
            foreach (var keyValuePair in ControlVisibilityDependents)
            {
                List<ControlVisibilityDependent> dependents = keyValuePair.Value;
                SetVisibility(dependents, keyValuePair.Key.ToString());
            }
            MainContext.ControlValues.PropertyChanged += ControlValues_PropertyChanged;

            this.Controls = controls;
        }

        /// <summary>
        /// Returns the updated group state for the next call. Controls with the same GroupName
        /// share one Frame only while they arrive consecutively within the grouped run. For
        /// example, groups A, A, B, A produce three frames: A, B and A. An ungrouped control does
        /// not reset the state, so A, (none), A places both A controls in the first frame, and the
        /// ungrouped control appears below that frame.
        /// </summary>
        private Tuple<string, StackLayout> ProcessControl(TorretecControl control,
            string currentGroupName,
            StackLayout currentGroupFrameStack,
            bool addControlToView =true, View rendered=null)
        {
            // The non-short-circuit & evaluates both operands. This seeding runs only for a
            // control that should be shown but was not pre-rendered; BuildForm always supplies a
            // view for top-level controls, so from there this block is skipped.
            if(rendered==null & addControlToView)
            {
                if (!MainContext.ControlVisibility.ContainsKey(control.ControlId.ToString()))
                {
                    MainContext.ControlVisibility.Add(control.ControlId.ToString(), true);
                }
                if (!string.IsNullOrEmpty(control.PropertyName))
                {
                    MainContext.ControlValues.Add(control.ControlId.ToString(), GetProperty(control, this.MainContext) ?? control.DefaultValue ?? ControlFactory.GetFormControlTypeDefault(control.ControlType));
                }
                else
                {
                    MainContext.ControlValues.Add(control.ControlId.ToString(), (control.DefaultValue ?? ControlFactory.GetFormControlTypeDefault(control.ControlType)));
                }
                if (!string.IsNullOrEmpty(control.PropertyName))
                {
                    control.IsViewModelProperty = true;
                }
            }
            if (addControlToView)
            {
                View renderedControl = null;
                // Renders on the spot when no pre-built view is supplied.
                if (rendered == null)
                {
                    renderedControl = ControlFactory.GetFormControl(control, this.MainContext);
                }
                else
                {
                    renderedControl = rendered;
                }
                ViewControls.Add(control.ControlId, renderedControl);

                if (!string.IsNullOrEmpty(control.GroupName))
                {
                    // A new frame starts when no group is open or the name differs from the open
                    // group. It gets a bold, centred title label and is appended to MainStack
                    // right away.
                    if (currentGroupFrameStack == null || currentGroupName != control.GroupName)
                    {
                        Frame frame = new Frame();
                        frame.BackgroundColor = Color.White;
                        frame.HasShadow = true;
                        currentGroupFrameStack = new StackLayout();
                        currentGroupFrameStack.Children.Add(new Label { Text = control.GroupName, FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)), HorizontalOptions = LayoutOptions.Center, TextColor = Color.Black, FontAttributes = FontAttributes.Bold });
                        frame.Content = currentGroupFrameStack;
                        currentGroupName = control.GroupName;
                        MainStack.Children.Add(frame);
                    }
                    currentGroupFrameStack.Children.Add(renderedControl);
                }
                else
                {
                    MainStack.Children.Add(renderedControl);
                }
            }
                // Inverts the control's own list: each condition naming control Y is stored under
                // Y's id, with this control's id as the one to show or hide. This lets a change to
                // Y find every control that depends on it.
                if (control.ControlVisibilityDependents != null && control.ControlVisibilityDependents.Count > 0)
                {
                    foreach (var dependent in control.ControlVisibilityDependents)
                    {
                        if (!ControlVisibilityDependents.ContainsKey(dependent.ControlId))
                        {
                            ControlVisibilityDependents.Add(dependent.ControlId, new List<ControlVisibilityDependent>());
                        }
                        ControlVisibilityDependents[dependent.ControlId].Add(new ControlVisibilityDependent() { ControlId = control.ControlId, Type = dependent.Type, Value = dependent.Value });
                    }

                }
            return new Tuple<string, StackLayout>(currentGroupName, currentGroupFrameStack);
        }

        /// <summary>
        /// Assumes the event's PropertyName has the form Item[&lt;guid&gt;]. Dropping the last
        /// character and removing "Item[" leaves the guid text. Any other PropertyName makes new
        /// Guid throw.
        /// </summary>
        private void ControlValues_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            IsDirty = true;
            string key = e.PropertyName.Substring(0, e.PropertyName.Length - 1).Replace("Item[", "");
            var control = this.Controls.FirstOrDefault(o => o.ControlId == new Guid(key));
            // Only top-level controls with a PropertyName are written back, via SetProperty, to
            // the bound view-model property.
            if (control != null && !string.IsNullOrEmpty(control.PropertyName))
            {
                SetProperty(control, this.MainContext, this.MainContext.ControlValues[key]);
            }
            // Recomputes visibility only for controls that depend on the changed value.
            if (ControlVisibilityDependents.ContainsKey(new Guid(key)))
            {
                List<ControlVisibilityDependent> dependents = this.ControlVisibilityDependents[new Guid(key)];
                SetVisibility(dependents, key);
            }
        }

        /// <summary>
        /// A required top-level control counts as missing when its value is null, an empty string,
        /// or the string form of Guid.Empty (all zeros). That last case covers a picker with
        /// nothing chosen, since picker values are stored as Guid strings.
        /// </summary>
        public List<TorretecControl> GetMissingRequiredFields()
        {
            List<TorretecControl> requiredFields = new List<TorretecControl>();
            foreach (TorretecControl control in this.Controls.Where(o => o.IsRequired.GetValueOrDefault()))
            {
                if (this.MainContext.ControlValues[control.ControlId.ToString()] == null
                    || this.MainContext.ControlValues[control.ControlId.ToString()].ToString() == ""
                    || this.MainContext.ControlValues[control.ControlId.ToString()].ToString() == Guid.Empty.ToString())

                {
                    requiredFields.Add(control);
                }
            }
            return requiredFields;
        }

        /// <summary>
        /// Prepares a control value for writing to propertyToSet. For a BindablePicker bound to a
        /// Guid or Guid? property, null or empty text becomes null; any other text is parsed, and
        /// text that fails to parse yields Guid.Empty because TryParse sets its out value to the
        /// default. A BindablePicker bound to any other type passes the value through unchanged.
        /// All other controls go through Convert.ChangeType.
        /// </summary>
        private object ConvertToCorrectType(TorretecControl control, object vy, System.Reflection.PropertyInfo propertyToSet)
        {
            object result = vy;

            if (control.ControlType == TorretecControlType.BindablePicker)
            {
                if (propertyToSet.PropertyType == typeof(Guid) || propertyToSet.PropertyType == typeof(Guid?))
                {
                    if (vy == null || string.IsNullOrEmpty(vy.ToString()))
                    {
                        result = null;
                    }
                    else {
                        Guid idValue;
                        Guid.TryParse(vy.ToString(), out idValue);
                        // Both branches assign the same parsed Guid.
                        if (propertyToSet.PropertyType == typeof(Guid?))
                        {
                            result = idValue;
                        }
                        else
                        {
                            result = idValue;
                        }
                    }
                }
            }
            else
            {
                result = TryConvertToDefaultTypes(result, propertyToSet.PropertyType);
            }
            return result;
        }
        /// <summary>
        /// For a Nullable&lt;T&gt; target, null stays null and anything else is converted to T, for
        /// example "12" to int? gives 12. For a non-nullable target, Convert.ChangeType is used
        /// directly, which throws for null with a value type or for a value that does not implement
        /// IConvertible; SetProperty catches those exceptions.
        /// </summary>
        private object TryConvertToDefaultTypes(object value, Type t)
        {

            Type undelyingType = Nullable.GetUnderlyingType(t);
            if (undelyingType != null)
            {
                if (value != null)
                {
                    return Convert.ChangeType(value, undelyingType);
                }
                return null;
            }
            else
            {
                return Convert.ChangeType(value, t);
            }
        }
        /// <summary>
        /// Reverse direction for reading: a BindablePicker value is turned into its string form, so
        /// a Guid property is held as text in ControlValues; other values are returned as read.
        /// </summary>
        private object ConvertToCorrectTypeInverse(TorretecControl control, object vy, System.Reflection.PropertyInfo propertyToSet)
        {
            object result = vy;
            if (control.ControlType == TorretecControlType.BindablePicker && vy != null)
            {
                return vy.ToString();
            }
            return result;
        }

        /// <summary>
        /// For each control affected by the key that changed, visibility is the AND of every
        /// condition on that control, across all watched controls, not just the changed one.
        /// Evaluation stops calling IsDependentSatisfied after the first false. A control with no
        /// failing condition stays visible. ControlVisibility is written only when the result
        /// differs, which avoids raising needless change notifications.
        /// </summary>
        private void SetVisibility(List<ControlVisibilityDependent> dependents, string key)
        {
            foreach (ControlVisibilityDependent dependent in dependents)
            {
                bool isAnyDependingContorlVisible = true;
                foreach (KeyValuePair<Guid, List<ControlVisibilityDependent>> checkOtherControlDependents in ControlVisibilityDependents.Where(o => o.Value.Any(i => i.ControlId == dependent.ControlId)))
                {

                    foreach (ControlVisibilityDependent chDependent in checkOtherControlDependents.Value.Where(o => o.ControlId == dependent.ControlId).ToList())
                    {

                        if (isAnyDependingContorlVisible)
                        {
                            isAnyDependingContorlVisible = IsDependentSatisfied(chDependent, checkOtherControlDependents.Key.ToString());
                        }
                    }
                }

                // Reads the entry by indexer, so the dependent control must already have been
                // seeded into ControlVisibility.
                if (this.MainContext.ControlVisibility[dependent.ControlId.ToString()] != isAnyDependingContorlVisible)
                {
                    this.MainContext.ControlVisibility[dependent.ControlId.ToString()] = isAnyDependingContorlVisible;
                }
            }

        }

        /// <summary>
        /// Tests one condition against the current value of the watched control controlValId.
        /// Equals and NotEquals call Value.Equals on the stored object, so both type and content
        /// must match; for example, a boxed int 5 does not equal the string "5". The numeric cases
        /// return false when the value is null or does not parse as float. They compare the
        /// condition's Value on the left: GreaterThan with Value 10 and a stored "4" gives 10 &gt;
        /// 4, which is true. An unknown Type returns false.
        /// </summary>
        private bool IsDependentSatisfied(ControlVisibilityDependent dependent, string controlValId)
        {
            try
            {
                switch (dependent.Type)
                {
                    case VisibilityDependentType.Equals:
                        return dependent.Value.Equals(this.MainContext.ControlValues[controlValId]);
                    case VisibilityDependentType.GreaterThan:
                        {
                            if (this.MainContext.ControlValues[controlValId] == null)
                            {
                                return false;
                            }
                            float num;
                            if (float.TryParse(this.MainContext.ControlValues[controlValId].ToString(), out num))
                            {
                                return ((float)dependent.Value) > num;
                            }
                        }
                        break;
                    case VisibilityDependentType.LessThan:
                        {
                            if (this.MainContext.ControlValues[controlValId] == null)
                            {
                                return false;
                            }
                            float num;
                            if (Single.TryParse(this.MainContext.ControlValues[controlValId].ToString(), out num))
                            {
                                return ((float)dependent.Value) < num;
                            }
                        }
                        break;
                    case VisibilityDependentType.GreaterThanOrEquals:
                        {
                            if (this.MainContext.ControlValues[controlValId] == null)
                            {
                                return false;
                            }
                            float num;
                            if (Single.TryParse(this.MainContext.ControlValues[controlValId].ToString(), out num))
                            {
                                return ((float)dependent.Value) >= num;
                            }
                        }
                        break;
                    case VisibilityDependentType.LessThanOrEquals:
                        {
                            if (this.MainContext.ControlValues[controlValId] == null)
                            {
                                return false;
                            }
                            float num;
                            if (Single.TryParse(this.MainContext.ControlValues[controlValId].ToString(), out num))
                            {
                                return ((float)dependent.Value) <= num;
                            }
                        }
                        break;
                    case VisibilityDependentType.NotEquals:
                        return !dependent.Value.Equals(this.MainContext.ControlValues[controlValId]);

                }
                return false;
            }
            catch (Exception e)
            {
                // Any failure, such as a null condition Value or a failed cast of Value to float,
                // is rethrown with the affected control id attached.
                throw new Exception(String.Format("Could not calculate visibility of {0}", dependent.ControlId), e);
            }
        }

        /// <summary>
        /// Walks a dotted path from target, for example "Job.Customer.Name" reads Job and then
        /// Customer, and then reads Name through ConvertToCorrectTypeInverse. Each intermediate
        /// value must be non-null, because the next step calls GetType on it. A missing property is
        /// logged and breaks into an attached debugger.
        /// </summary>
        private object GetProperty(TorretecControl control, object target)
        {
            string[] pathAssignProperties = control.PropertyName.Split('.');

            for (int i = 0; i < pathAssignProperties.Length - 1; i++)
            {
                var propInfo = target.GetType().GetProperty(pathAssignProperties[i]);
                if (propInfo == null)
                {
                    System.Diagnostics.Debugger.Break();
                    Console.WriteLine("Could not find bindable property: " + control.PropertyName);
                }
                target = propInfo.GetValue(target, null);
            }
            System.Reflection.PropertyInfo propertyToSet = target.GetType().GetProperty(pathAssignProperties.Last());
            if (propertyToSet == null)
            {
                System.Diagnostics.Debugger.Break();
                Console.WriteLine("Could not find bindable property: " + control.PropertyName);
            }

            return ConvertToCorrectTypeInverse(control, propertyToSet.GetValue(target), propertyToSet);
        }
        /// <summary>
        /// Walks the same dotted path as GetProperty and then writes the converted value to the
        /// last property. If conversion throws, the failure is logged and convertedValue stays
        /// null, so null is what gets written.
        /// </summary>
        public void SetProperty(TorretecControl control, object target, object value)
        {
            string[] pathAssignProperties = control.PropertyName.Split('.');

            for (int i = 0; i < pathAssignProperties.Length - 1; i++)
            {
                var propInfo = target.GetType().GetProperty(pathAssignProperties[i]);
                if (propInfo == null)
                {
                    System.Diagnostics.Debugger.Break();
                    Console.WriteLine("Could not find bindable property: " + control.PropertyName);
                }
                target = propInfo.GetValue(target, null);
            }
            System.Reflection.PropertyInfo propertyToSet = target.GetType().GetProperty(pathAssignProperties.Last());
            if (propertyToSet == null)
            {
                System.Diagnostics.Debugger.Break();
                Console.WriteLine("Could not find bindable property: " + control.PropertyName);
            }

            object convertedValue = null;
            try
            {
                convertedValue = ConvertToCorrectType(control, value, propertyToSet);
            }
            catch (Exception)
            {
                System.Diagnostics.Debugger.Break();
                Console.WriteLine(string.Format("Could not convert {0} to {1} on {2}", value, target, control.PropertyName));
            }
            propertyToSet.SetValue(target, convertedValue, null);
        }

        /// <summary>
        /// Loads a stored metadata value into controlValues, choosing the field by
        /// control.ValueType. All types except FileCabinet read the first list item, so the list
        /// must hold at least one item in those cases. A null result leaves the existing entry
        /// untouched.
        /// </summary>
        public void GetValue(List<ITorretecMetadataItemValue> metadataItemValues, TorretecControl control, ObservableDictionary<string, object> controlValues)
        {
            var o = metadataItemValues.FirstOrDefault();
            object progressValue = null;
            switch (control.ValueType)
            {
                case TorretecValueType.Int:
                    progressValue = o.IntegerValue;
                    break;
                case TorretecValueType.Decimal:
                    progressValue = o.FloatValue;
                    break;
                case TorretecValueType.Bool:
                    progressValue = o.BitValue;
                    break;
                case TorretecValueType.DateTime:
                    progressValue = o.DateValue;
                    break;
                case TorretecValueType.Guid:

                    if (control.ControlType == TorretecControlType.AutoComplete)
                    {
                        // An AutoComplete keeps both id and display text. With no GuidValue, the
                        // id text is empty, because Nullable.ToString returns "" when there is no
                        // value.
                        progressValue = new ControlLookup(o.GuidValue.ToString(), o.StringValue, false);
                    }
                    else if (o.GuidValue.HasValue)
                    {
                        progressValue = o.GuidValue.ToString();
                    }
                    break;
                case TorretecValueType.FileCabinet:
                    if (control.ControlType == TorretecControlType.ImageGallery)
                    {
                        // Every item in the list becomes one gallery photo, with the document data
                        // as Path. An item without a FileCabinetId gets a fresh random Id.
                        // Position is left null.
                        progressValue = metadataItemValues.Select(item => new Tuple<PhotoPageModelItem, Plugin.Geolocator.Abstractions.Position>(new PhotoPageModelItem() { Path = item.FileCabinet?.FileCabinetDocument?.Data, Id = item.FileCabinetId.HasValue ? item.FileCabinetId.GetValueOrDefault() : System.Guid.NewGuid() }, null)).ToList();
                    }
                    else if (control.ControlType == TorretecControlType.Signature)
                    {

                    }
                    break;
                default:
                    progressValue = o.StringValue;
                    break;
            }
            if (progressValue != null)
            {
                controlValues[control.ControlId.ToString()] = progressValue;
            }
        }
        /// <summary>
        /// Writes a control value into the first metadata item, parsing by ValueType; text that
        /// fails to parse sets the field to null. For example, "3.5" for an Int control gives
        /// IntegerValue null. Float and DateTime parsing use the current culture, and bool accepts
        /// "true" or "false" in any letter case. The first item must exist for every type except an
        /// ImageGallery given no photos. The method returns only the file records newly created for
        /// gallery photos.
        /// </summary>
        public List<ITorretecFileCabinet> SetValue(List<ITorretecMetadataItemValue> metadataItemValues, TorretecControl control, object value, Guid? metadataItemValueGroupId)
        {
            ITorretecMetadataItemValue metadataItemValue = metadataItemValues.FirstOrDefault();
            List<ITorretecFileCabinet> filesDone = new List<ITorretecFileCabinet>();
            switch (control.ValueType)
            {
                case TorretecValueType.Int:
                    int valueInt;

                    if (value != null && int.TryParse(value.ToString(), out valueInt))
                    {
                        metadataItemValue.IntegerValue = valueInt;
                    }
                    else
                    {
                        metadataItemValue.IntegerValue = null;
                    }
                    break;
                case TorretecValueType.Decimal:
                    float valueDec;

                    if (value != null && float.TryParse(value.ToString(), out valueDec))
                    {
                        metadataItemValue.FloatValue = valueDec;
                    }
                    else
                    {
                        metadataItemValue.FloatValue = null;
                    }
                    break;
                case TorretecValueType.Bool:
                    bool valueBool;

                    if (value != null && bool.TryParse(value.ToString(), out valueBool))
                    {
                        metadataItemValue.BitValue = valueBool;
                    }
                    else
                    {
                        metadataItemValue.BitValue = null;
                    }
                    break;
                case TorretecValueType.DateTime:
                    DateTime valueDate;

                    if (value != null && DateTime.TryParse(value.ToString(), out valueDate))
                    {
                        metadataItemValue.DateValue = valueDate;
                    }
                    else
                    {
                        metadataItemValue.DateValue = null;
                    }
                    break;
                case TorretecValueType.Guid:
                    if (control.ControlType == TorretecControlType.AutoComplete)
                    {
                        // Only a ControlLookup whose Id parses as a Guid is stored; anything else
                        // clears both the Guid and the text.
                        if (value != null && value is ControlLookup && Guid.TryParse(((ControlLookup)value).Id, out Guid guidId))
                        {
                            metadataItemValue.GuidValue = guidId;
                            metadataItemValue.StringValue = ((ControlLookup)value).ToString();
                        }
                        else
                        {
                            metadataItemValue.GuidValue = null;
                            metadataItemValue.StringValue = null;
                        }
                    }
                    else
                    {
                        Guid id;
                        if (value != null && Guid.TryParse(value.ToString(), out id))
                        {
                            metadataItemValue.GuidValue = id;

                        }
                        else
                        {
                            metadataItemValue.GuidValue = null;

                        }
                    }
                    break;
                case TorretecValueType.FileCabinet:
                    if (control.ControlType == TorretecControlType.ImageGallery)
                    {
                        if (value != null)
                        {
                            var photos = value as List<Tuple<PhotoPageModelItem, Plugin.Geolocator.Abstractions.Position>>;
                            if (photos != null)
                            {
                                foreach (var photo in photos)
                                {
                                    // A first item with no FileCabinetId is removed from the list.
                                    // The local variable keeps pointing at it, so later iterations
                                    // try to remove it again and the removal finds nothing.
                                    if (!metadataItemValue.FileCabinetId.HasValue)
                                    {
                                        metadataItemValues.Remove(metadataItemValue);
                                    }
                                    // A photo already linked by some item is skipped. A new photo
                                    // gets a file record, named from its path and returned in
                                    // filesDone, plus a new item linking the control, the group
                                    // and the file id. Items for photos no longer in the gallery
                                    // stay in the list.
                                    if (metadataItemValues.FirstOrDefault(o => o.FileCabinetId.HasValue && o.FileCabinetId.GetValueOrDefault() == photo.Item1.Id) == null)
                                    {
                                        filesDone.Add(new Torretec.Common.Models.TorretecFileCabinet()
                                        {
                                            Id = photo.Item1.Id,
                                            FileName = Path.GetFileName(photo.Item1.Path),
                                            FileCabinetDocument = new Torretec.Common.Models.TorretecFileCabinetDocument()
                                            {
                                                FilePath = photo.Item1.Path,
                                                Id = photo.Item1.Id,
                                            }
                                        });
                                        metadataItemValues.Add(new Torretec.Common.Models.TorretecMetadataItemValue()
                                        {
                                            Id = Guid.NewGuid(),
                                            MetadataTemplateItemId = control.ControlId,
                                            MetadataItemValueGroupId = metadataItemValueGroupId,
                                            FileCabinetId = photo.Item1.Id,
                                        });
                                    }
                                }
                            }
                        }
                    }
                    else if (control.ControlType == TorretecControlType.Signature)
                    {

                    }
                    break;
                default:
                    // Any other value type is stored as text, and null stays null.
                    metadataItemValue.StringValue = value?.ToString();
                    break;
            }
            return filesDone;

        }
    }
}
