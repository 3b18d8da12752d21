/*
 * A user control holding one string dependency property, PortComAfficheur, and keeping the
 * CommandParameter of its xButtonTester button in step with it: every change of the property runs
 * a static callback that copies the new value to the button, so the button's command gets the
 * current port.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.CoreWin;
using GC.GestionCom.UIEntities;
namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Logique d'interaction pour ParamLienBalanceControl.xaml
    /// </summary>
    public partial class ParamLienBalanceControl : UIControl
    {
        public ParamLienBalanceControl()
            : base()
        {
            // The XAML load creates xButtonTester; the callback checks that field for null in case
            // the property changes before it exists.
            InitializeComponent();
        }

        #region Dependency Properties

        public string PortComAfficheur
        {
            get { return (string)GetValue(PortComAfficheurProperty); }
            set { SetValue(PortComAfficheurProperty, value); }
        }

        private static void PortComAfficheur_PropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ParamLienBalanceControl control = (ParamLienBalanceControl)obj;
            if (control != null && control.xButtonTester != null)
            {
                // A null new value leaves the button with a null parameter rather than an empty
                // string.
                control.xButtonTester.CommandParameter = e.NewValue != null ? e.NewValue.ToString() : null;
            }
        }

        /// <summary>
        /// The empty-string default does not run the callback, so the button parameter stays unset
        /// until the first real change.
        /// </summary>
        public static readonly DependencyProperty PortComAfficheurProperty =
            DependencyProperty.Register("PortComAfficheur", typeof(string), typeof(ParamLienBalanceControl), new UIPropertyMetadata(string.Empty, new PropertyChangedCallback(ParamLienBalanceControl.PortComAfficheur_PropertyChanged)));
        #endregion

    }
}
