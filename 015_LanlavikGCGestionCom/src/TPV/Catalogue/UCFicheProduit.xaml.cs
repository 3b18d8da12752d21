/*
 * Code-behind for a product detail view that exposes three commands (previous product, next
 * product, close) as WPF dependency properties, so an owning view or view model can bind its own
 * ICommand instances in; the code-behind itself only stores them and loads its markup.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Lanlavik.GC.GestionCom.TPV.Cinematique.Vente;
using Lanlavik.GC.GestionCom.TPV.Main;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Mvvm;


namespace Lanlavik.GC.GestionCom.TPV.Catalogue {
    /// <summary>
    /// Interaction logic for UCFicheProduit.xaml
    /// </summary>
    public partial class UCFicheProduit : UIControl {

		/// <summary>
		/// Bindings and styles use the registered name without the doubled suffix; empty
		/// UIPropertyMetadata leaves each default null until an owner sets one.
		/// </summary>
		public static readonly DependencyProperty ProduitPrecedentCommandCommandProperty =
            DependencyProperty.Register("ProduitPrecedentCommand", typeof(ICommand), typeof(UCFicheProduit), new UIPropertyMetadata());

		public static readonly DependencyProperty ProduitSuivantCommandCommandProperty =
            DependencyProperty.Register("ProduitSuivantCommand", typeof(ICommand), typeof(UCFicheProduit), new UIPropertyMetadata());

        public static readonly DependencyProperty FermerFicheProduitCommandCommandProperty =
            DependencyProperty.Register("FermerFicheProduitCommand", typeof(ICommand), typeof(UCFicheProduit), new UIPropertyMetadata());
        
		public ICommand ProduitPrecedentCommand
		{
			// WPF bindings call GetValue and SetValue directly and skip these wrappers, so logic
			// added here would not run for bound values.
			get { return (ICommand)GetValue(ProduitPrecedentCommandCommandProperty); }
			set { SetValue(ProduitPrecedentCommandCommandProperty, value); }
		}

		public ICommand ProduitSuivantCommand
		{
			get { return (ICommand)GetValue(ProduitSuivantCommandCommandProperty); }
			set { SetValue(ProduitSuivantCommandCommandProperty, value); }
		}

        public ICommand FermerFicheProduitCommand
        {
            get { return (ICommand)GetValue(FermerFicheProduitCommandCommandProperty); }
            set { SetValue(FermerFicheProduitCommandCommandProperty, value); }
        }

		public UCFicheProduit() {
            InitializeComponent();
        }
    }
}
