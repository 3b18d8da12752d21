using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.Data.Provider;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.ComponentModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom
{
	/// <summary>
	/// Classe permettant d'encapsuler les services nécessaires à l'activation d'un module (Registre de cave)
	/// Il n'y a pas de DataProviderUI.
	/// </summary>
	public class ActivationModuleDataProvider : BusinessDataProviderBase, IActivationModuleBusinessDataProvider
	{
		#region propriété

		private static BusinessDataProviderDescription<ActivationModuleDataProvider> _defaultDescription = null;
		/// <summary>
		/// Description par défaut du provider, donne le scope, c'est-à-dire la durée de vie de l'objet 
		/// </summary>
		public static BusinessDataProviderDescription<ActivationModuleDataProvider> DefaultDescription
		{
			// On doit surcharger cette propriété afin que chaque DataProvider ait sa propre Description.
			get
			{
				if (_defaultDescription == null)
				{
					_defaultDescription = new BusinessDataProviderDescription<ActivationModuleDataProvider>(Scope);
				}
				return _defaultDescription;
			}
		}

		/// <summary>
		/// Renvoi la portée de l'objet
		/// </summary>
		private static ObjectScope Scope
		{
			get
			{
				return ObjectScope.ApplicationService;
			}
		}

		#endregion

		#region méthode fonctionnelle

		public BusinessResult MettreAJourDossierSuiteActivationRegistreDeCave()
		{
			// Activation is refused when the code composition contains the family notion, and
			// nothing is changed in that case.
			BusinessResult br = EstAutoriseActivationRegistreCaveAutorise();
			if (!br.IsSuccess)
			{
				return br;
			}
			//On met à jour les familles champagne suivant les règles de compta matière
			br.Merge(MettreAJourFamillesChampagne());
			if (!br.IsSuccess)
			{
				return br;
			}
			List<FamArt> creationFamille = null;
			try
			{
				//On crée les familles suivant les règles de compta matière
				BusinessResult<List<FamArt>> brFamilleChampagne = CreerFamillesChampagne();
				// The value is taken before the merge, so the finally block can remove the
				// families that were created even when creation failed part way through.
				creationFamille = brFamilleChampagne.Value;
				br.Merge(brFamilleChampagne);
				if (!br.IsSuccess)
				{
					return br;
				}

				// A failure here also triggers the rollback below, which deletes the families
				// created in this call.
				br.Merge(MettreAJourParametresProduits());
			}
			finally
			{
				//On supprime les familles créée suite au échec d'activation
				if (!br.IsSuccess && creationFamille != null)
				{
					// Each removal's result is merged into br, so deletion errors are added to the
					// original failure.
					foreach (var famille in creationFamille)
					{
						BusinessResult brSuppression;
						FamArtInteropServiceProxy.Instance.SupprimerFamilleVinAlc(famille, out brSuppression);
						br.Merge(brSuppression);
					}
				}
			}

			if (br.IsSuccess)
			{
				// The family list is invalidated only on success, so the client reloads the new
				// families.
				InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService.InvaliderListe();
			}

			return br;
		}

		private static BusinessResult MettreAJourFamillesChampagne() 
		{
			return ServiceProviderHelper<IVinAlcService>.Instance.MiseAjourFamillesChampagne();
		}

		private BusinessResult<List<FamArt>> CreerFamillesChampagne()
		{
			// The returned list holds only the families actually written, so after a mid-loop
			// failure it lists exactly those that need rollback.
			BusinessResult<List<FamArt>> brListereturn = new BusinessResult<List<FamArt>>() { Value = new List<FamArt>() };

			//On crée les familles de produit suivant les paramètres compta matière
			BusinessResult<List<FamArt>> BrListeFamille = InstanceFor<IFamVinAlcDataProvider>(ActivationModuleHelper.FamVinAlcDataProviderDescriptionInternal).CreerFamArtChampagne();
			brListereturn.Merge(BrListeFamille);
			if (!brListereturn.IsSuccess)
			{
				return brListereturn;
			}

			//On supprime et on crée en base les familles qui n'existent pas en base ou qui ont évoluée suite à la resto
			BrListeFamille = ServiceProviderHelper<IFamArtService>.Instance.DeterminerFamillesChampagneACreer(BrListeFamille.Value);
			brListereturn.Merge(BrListeFamille);
			if (!brListereturn.IsSuccess)
			{
				return brListereturn;
			}
			//On crée les familles vinalc en base
			foreach (var famille in BrListeFamille.Value)
			{
				BusinessResult brCreationFamVinAlc;
				bool estFamilleVinAlcAModifier;
				bool estFamilleVinAlcOriginaleModifiee; // Non utilisé à cet endroit
				FamArtInteropServiceProxy.Instance.AjouterFamilleVinAlc(famille, out brCreationFamVinAlc, out estFamilleVinAlcAModifier, out estFamilleVinAlcOriginaleModifiee);
				brListereturn.Merge(brCreationFamVinAlc);
				if (!brListereturn.IsSuccess)
				{
					return brListereturn;
				}
				// A family is added only after it has been created successfully, so the failing
				// family is not deleted during rollback.
				brListereturn.Value.Add(famille);
			}
			return brListereturn;
		}

		private BusinessResult MettreAJourParametresProduits()
		{
			BusinessResult br = new BusinessResult();

			// On récupère les listes des produits champagne, des familles champagne, etc.
			BusinessResult<ResteAFaireSuiteActivationRegistreDeCave> brResteAFaire = ServiceProviderHelper<IRegistreCaveService>.Instance.MettreAJourSuiteActivationRegistreDeCave();
			br.Merge(brResteAFaire);
			if (!br.IsSuccess)
			{
				return br;
			}
			// The default lot is created before it is assigned, because AffecterLotParDefaut looks
			// it up by code.
			br.Merge(CreerLotParDefaut());
			if (!br.IsSuccess)
			{
				return br;
			}
			// The lot is assigned only when no lot already exists, so existing lot assignments are
			// left unchanged.
			if (!brResteAFaire.Value.ExisteLot)
			{
				br.Merge(AffecterLotParDefaut(brResteAFaire.Value.ListeCodeArticleChampagne));
			}
			if (!br.IsSuccess)
			{
				return br;
			}

			foreach (FamArt famille in brResteAFaire.Value.ListeFamilleChampagne)
			{
				BusinessResult brEnregFamArt = new BusinessResult();
				FamArtInteropServiceProxy.Instance.EnregistrerFamArt(famille, brEnregFamArt);
				br.Merge(brEnregFamArt);
				if (!br.IsSuccess)
				{
					return br; // on ne va pas plus loin dans le process
				}
			}

			// The caches are invalidated before the distribution dialog opens, so the dialog reads
			// the updated families and settings.
			InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService.InvaliderListe();
			InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.InvaliderListe();

			RepartitionProduitParams repartitionProduitParams = new RepartitionProduitParams();
			repartitionProduitParams.ListeProduitChampagne.AddRange(brResteAFaire.Value.ListeProduitChampagne);
			repartitionProduitParams.ListeFamilleChampagne.AddRange(brResteAFaire.Value.ListeFamilleChampagne);
			// The dialog is shown after all saves have succeeded; any earlier failure returns
			// before reaching it.
			SaisieRepartitionProduitProxy.Instance.ShowDialog(repartitionProduitParams);

			return br;
		}

		public BusinessResult AffecterLotParDefaut(List<String> listeCodeArticle)
		{
			BusinessResult br = new BusinessResult();
			Requires.NotNull(listeCodeArticle, "listeCodeArticle");

			BusinessResult brLot;
			// If the lookup succeeds but finds no lot, lot is null and the loop below fails;
			// CreerLotParDefaut must have been run first.
			Lot lot = InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElementParCode(StockCst.CodeLot_cst.Commerc, out brLot);
			br.Merge(brLot);
			if (!br.IsSuccess)
			{
				return br;
			}
			//on parcourt les articles et on associe le lot par défaut Commerc à tous les articles.
			foreach (String codeArticle in listeCodeArticle)
			{
				ListeLotParam listeLotParam = new ListeLotParam();
				listeLotParam.CodeLot = lot.NrLot;
				listeLotParam.DateCreation = lot.DateCreation;
				listeLotParam.LotId = lot.Id;
				listeLotParam.Artic = codeArticle;
				BusinessResult brAssocier;
				LotInteropServiceProxy.Instance.AssocierLotArtic(listeLotParam, out brAssocier);
				br.Merge(brAssocier);
				if (!br.IsSuccess)
				{
					return br;
				}
			}

			// On met à jour le lot générique commercialisable des articles
			ArticleInteropServiceProxy.Instance.MajLotGeneriqueCommercialisable(listeCodeArticle);
			return br;
		}

		public BusinessResult CreerLotParDefaut()
		{
			BusinessResult br = new BusinessResult();
			//On recherche si le lot Commerc existe
            BusinessResult brLotExiste;

			Lot lot = InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElementParCode(StockCst.CodeLot_cst.Commerc, out brLotExiste);
            br.Merge(brLotExiste);
            if (!br.IsSuccess)
            {
                return br;
            }
            //On teste si le lot n'existe pas
            if (lot == null)
			{
				//On crée le lot Commerc
				ListeLotParam param = new ListeLotParam();
				param.LotId = Guid.NewGuid();
				param.CodeLot = StockCst.CodeLot_cst.Commerc;
				// The lot is created as non-commercialisable, with SurchargerParametrage set to
				// true.
				param.TypeCommercialisation = EnumHelper.GetNumericValue(TypeCommercialisationEnum.NonCommercialisable);
				param.SurchargerParametrage = true;
				BusinessResult brCreationLot;
				LotInteropServiceProxy.Instance.CreerLotLibre(param, out brCreationLot);
				br.Merge(brCreationLot);

				return br;
			}
			return br;
		}

		private BusinessResult EstAutoriseActivationRegistreCaveAutorise()
		{
			BusinessResult br = new BusinessResult();
			//Contrôle que la Notion de fammille n'existe pas dans le code compo
            BusinessResult brCompoCode;
			bool estNotionContenu = InstanceFor<CompoCodeUIService>(CompoCodeUIService.DefaultDescription).EstNotionDansCompCode(ProduitCst.CompoCodeNotion.ContientFamille, out brCompoCode);
			br.Merge(brCompoCode);
            // The error is added only when the check itself succeeded, so a failed lookup is
            // reported as it came back rather than as this error.
            if (br.IsSuccess && estNotionContenu)
            {
                br.AddError(BusinessErrorKindsGestionCom.RegistreCave.CompoCodeContientFamille, BusinessErrorResGestionCom.RegistreCave.CompoCodeContientFamille);
				return br;
			}
			return br;
		}

		#endregion

	}
}
