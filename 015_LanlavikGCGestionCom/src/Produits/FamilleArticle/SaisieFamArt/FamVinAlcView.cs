/*
 * Describes the editing view of a product family (FamArt) that adds a link to a VinAlc entity and
 * a StockDetailCuvee flag. Both values are held through static property descriptors and read or
 * written with the inherited GetValue and SetValue, so the view declares no instance fields of its
 * own. The static constructor also sets text length limits on descriptors inherited from
 * FamArtView.
 */
using System;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.Filtering;
using Lanlavik.Windows.Helpers;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.DataVisualization;
using Lanlavik.Windows.View;
using Lanlavik.Windows.View.Interop;
using Lanlavik.Windows.View.Msg;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.UI.Xml.EntityModel;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle.SaisieFamArt
{
	public class FamVinAlcView : FamArtView
	{
		#region Properties
		public static readonly EntityInstanceProperty<Produits.FamArt, FamVinAlcView> FamVinAlcViewInstance = new EntityInstanceProperty<Produits.FamArt, FamVinAlcView>();
		/// <summary>
		/// Reference descriptor registered under the name "VinAlc": it points to a VinAlc entity
		/// and hands it out as a VinAlcView, which is what the VinAlc property returns.
		/// </summary>
		public static readonly EntityReferenceProperty<Produits.FamArt, FamVinAlcView, ComptaMat.Parametre.VinAlc, ComptaMat.Parametre.SaisieVinAlc.VinAlcView> VinAlcProperty = new EntityReferenceProperty<Produits.FamArt, FamVinAlcView, ComptaMat.Parametre.VinAlc, ComptaMat.Parametre.SaisieVinAlc.VinAlcView>("VinAlc");
		public static readonly EntityValueProperty<Produits.FamArt, FamVinAlcView, Boolean> StockDetailCuveeProperty = new EntityValueProperty<Produits.FamArt, FamVinAlcView, Boolean>("StockDetailCuvee");
		
		public ComptaMat.Parametre.SaisieVinAlc.VinAlcView VinAlc
		{
			get { return GetValue(VinAlcProperty); }
		}
		#endregion Properties

		#region constructeurs
		/// <summary>
		/// LibelleProperty and CodeProperty are static members of FamArtView, so these limits
		/// change shared descriptors and apply wherever those descriptors are used once this type
		/// is first touched.
		/// </summary>
		static FamVinAlcView()
		{
			//Definit la taille limite des Textbox du produit
			FamArtView.LibelleProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.LIBELLE_TAILLE;
			FamArtView.CodeProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.CODE_PRODUIT_TAILLE;
		}

        /// <summary>
        /// Permet de savoir si le détail cuvée doit être stocké.
        /// </summary>
        public Boolean StockDetailCuvee
        {
            get { return GetValue(StockDetailCuveeProperty); }
            set { SetValue(StockDetailCuveeProperty,value); }
        }

		public FamVinAlcView()
		{
		}

		#endregion
	}
}
