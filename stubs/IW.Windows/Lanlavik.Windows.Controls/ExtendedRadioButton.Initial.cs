// Stands in for the maker's older (2010) control properties of ExtendedRadioButton (Lanlavik.Windows.Controls), which the
// XAML of part 015's import screens sets: the group the button belongs to, its position, the value it shows checked
// (checked when the initial value is its form value), its initial visibility and tab index, and whether it escapes the
// rights' lookup conditions.
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedRadioButton
    {
        private object _initialValue;
        private object _formValue;

        /// <summary>True when the control is not subject to the rights' lookup conditions.</summary>
        public bool NoLookupCondition { get; set; }

        /// <summary>The group of buttons of which one only is checked.</summary>
        public string RadioGroup
        {
            get { return GroupName; }
            set { GroupName = value; }
        }

        /// <summary>The position in a Canvas.</summary>
        public double Left
        {
            get { return Canvas.GetLeft(this); }
            set { Canvas.SetLeft(this, value); }
        }

        public double Top
        {
            get { return Canvas.GetTop(this); }
            set { Canvas.SetTop(this, value); }
        }

        /// <summary>The value of the group at opening; the button is checked when it is its form value.</summary>
        public object InitialValue
        {
            get { return _initialValue; }
            set { _initialValue = value; MettreAJourCoche(); }
        }

        /// <summary>The value that this button stands for in its group.</summary>
        public object FormValue
        {
            get { return _formValue; }
            set { _formValue = value; MettreAJourCoche(); }
        }

        public Visibility InitialVisibility
        {
            get { return Visibility; }
            set { Visibility = value; }
        }

        public int InitialTabIndex
        {
            get { return TabIndex; }
            set { TabIndex = value; }
        }

        private void MettreAJourCoche()
        {
            if (_initialValue != null && _formValue != null)
                IsChecked = string.Equals(_initialValue.ToString(), _formValue.ToString());
        }
    }
}
