using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using System;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.ServiceModel.Streaming;
using System.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers
{
	public class TravauxClientFiltreUIView : TravauxClientFournisseurFiltreUIView<TravauxClientFiltreUI, TravauxClientFournisseurFiltre, Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseurFiltreView>
	{
        static TravauxClientFiltreUIView()
		{
            // Registered once per type in the static constructor, so every lookup opened on the
            // product key property gets the defaults below.
            UILookupModuleBase<ProduitListeLookupModule, ProduitListe, ProduitListeView, EntityKey, ProduitListeFilter, ProduitListeFilterView>.LookupEvents[ListeProduitListeEntityKeyProperty].Initialize += ProduitListeLookupModule_Initialize;
		}

        /// <summary>
        /// Initialisation du module lookup produit.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void ProduitListeLookupModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // Defaults are applied first and the assignments below then override the product type,
            // packaging, family and stock filters.
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);

            // Si on est en mode viti et que le client à le module ERP actif : 'Les produits et les MO'
            //TFS#448759 : On exclu les EMB car la sélection du grid Detail s'effectue seulement sur les Mo / Prd
            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole && InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.Mo | ProduitListeCst.TypeProduitListeEnum.Prd;
            else
                e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.Prd;

            e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.TC_PRINCIPAL_NEGOCE;
            e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.Feuille;
            e.Params.AfficherProduitsNonGereStock = true;
        }
        
		/// Méthode retournant la liste des codes des produits sélectionnés en lookup
		public IEnumerable<string> DonnerListeCodeProduit()
		{
			if (this.TravauxClientFournisseurFiltre.FiltreClientVentes.FiltreArticle.ListeArticleParSelection
			&& EnumerableHelper.IsNullOrEmpty(ListeProduitListeEntityKey) == false)
			{
				// Appel du service de lookup pour recherche des Codes des produits sélectionnés dans la liste.
				return ListeProduitListeEntityKey.Select(delegate(EntityKey entityKey)
																			{
																				BusinessResult<ProduitListe> resultat =
																					Module.InstanceFor<ProduitListeUIService>().DonnerElement(
																						entityKey);
																				if (CheckBusinessResult(resultat))
																				{
																					return resultat.Value.Code;
																				}
																				// Keys whose lookup fails are reported through
																				// CheckBusinessResult and then dropped by the filter
																				// below.
																				return null;
																			})
																			.Where(delegate(string code) 
																			{
																				return code != null; 
																			});
			}
            else
            return null;
		}

		#region Property

		public static readonly EntityListPrimitiveProperty<TravauxClientFiltreUIView, EntityKey> ListeProduitListeEntityKeyProperty =
			new EntityListPrimitiveProperty<TravauxClientFiltreUIView, EntityKey>("ListeProduitListeEntityKey");

		public IList<EntityKey> ListeProduitListeEntityKey
		{
			get { return (IList<EntityKey>)GetValue(ListeProduitListeEntityKeyProperty); }
			set { SetValue(ListeProduitListeEntityKeyProperty, value); }
		}
		#endregion

	}
}
