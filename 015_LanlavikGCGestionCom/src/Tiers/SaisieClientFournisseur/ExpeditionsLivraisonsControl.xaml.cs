using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.GC.GestionCom.Tools.Lookup;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    /// Interaction logic for ExpeditionsLivraisonsControl.xaml
    /// </summary>
    public partial class ExpeditionsLivraisonsControl : UIControl
	{
		/// <summary>
		/// Tab for a client or supplier record's delivery settings. Its only logic is presetting
		/// the default-packaging lookup, so that lookup lists packaging types for any parcel count.
		/// </summary>
		public ExpeditionsLivraisonsControl()
        {
            // Must run before the handler is attached, since xEmbalageDefaut only exists once the
            // XAML is loaded.
            this.InitializeComponent();

            // au moment ou le lookup d'emballage par defaut s'initialise
            // on lui passe des parametres predefinis
            EmballageLookupModule.LookupEvents[this.xEmbalageDefaut].Initialize += (sender, e) =>
            {
                //pour dire de regarder le type d'emballage et pas la famille d'emballage
                e.Params.ModeContenu = ContenuLookupEnum.Emballage;

                //ne pas filtrer les emballages sur un nb de colis
                e.Params.QtColis = null;
            };
        }
	}
}
