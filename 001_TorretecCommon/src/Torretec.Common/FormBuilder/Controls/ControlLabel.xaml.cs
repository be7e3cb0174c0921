/*
 * Label view for form fields with two bindable properties, Text and ShowAsRequired, whose XAML
 * binds to the view itself so the markup reads these values directly. Each setter returns early
 * when the new value equals the current one, so assigning the same value twice raises no second
 * change notification.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Torretec.Common.Formbuiler.Controls
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ControlLabel : ContentView
    {
        public ControlLabel()
        {
            InitializeComponent();
            // Pointing the context at the view itself makes the XAML bindings resolve against Text
            // and ShowAsRequired instead of a binding context inherited from the parent.
            BindingContext = this;
        }


        public static readonly BindableProperty TextProperty =
       BindableProperty.Create(
           propertyName: "Text",
           returnType: typeof(string),
           declaringType: typeof(Object),
           defaultValue: null);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set
            {
                // The comparison is ordinal, so "Name" and "name" count as different and a change
                // in case alone still updates the label.
                if (string.Equals(Text, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetValue(TextProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty ShowAsRequiredProperty =
      BindableProperty.Create(
          propertyName: "ShowAsRequired",
          returnType: typeof(bool),
          declaringType: typeof(ControlLabel),
          defaultValue: false);

        public bool ShowAsRequired
        {
            get { return (bool)GetValue(ShowAsRequiredProperty); }
            set
            {
                if (ShowAsRequired == value)
                {
                    return;
                }
                SetValue(ShowAsRequiredProperty, value);
                OnPropertyChanged();
            }
        }


    }
}
