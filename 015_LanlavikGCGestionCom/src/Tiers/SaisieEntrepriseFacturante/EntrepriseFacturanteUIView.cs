using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows;
using Lanlavik.CFGIP.Common;
using BConstCFGIP = Lanlavik.CFGIP.Common.BusinessErrorResCFGIP.EntreprisesEtablissements;
using Lanlavik.CFGIP.General.Parametres;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Rules.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
using Lanlavik.CFGIP.Common.ExternalServices;
using Lanlavik.Data;
using Lanlavik.Data.Query.Internal;
using Lanlavik.Data.Rules;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Tiers.ExternalService;
using Lanlavik.GC.Common.Stocks;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Client.Declarations;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Impositions;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Client.Expedition.Packages;
using Lanlavik.GC.GestionCom.Rules.Tiers;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Progiciel.PostalAddress;
using Lanlavik.Rights;
using Lanlavik.Validation.Type;
using Lanlavik.Validation.Type.String;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Forms;
using Lanlavik.Windows.Input;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.File;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.CFGIP.Common.CommonServices.EntiteCFGIP;
using Lanlavik.GC.Common.ExternalServices.EntiteGC;
using Lanlavik.CFGIP.General.Parametres.Utilisateurs;
using Lanlavik.GC.GestionCom.Expedition.ApplicationServices;
using Lanlavik.GC.Common.ExternalServices;
using Lanlavik.GC.ComptaMat.Parametre.File.TrancheExports;
using BEntrepriseFacturanteFileRules = Lanlavik.GC.GestionCom.Rules.Tiers.EntrepriseFacturanteFileRules;
using BEntrepriseFacturanteRules = Lanlavik.GC.GestionCom.Rules.Tiers.EntrepriseFacturanteRules;
using Lanlavik.GC.Common.ApplicationServices.ServicesStocks.Destockage;
using Lanlavik.GC.Common.Rules.Tiers;
using Lanlavik.GC.Common.Entities.Messages;
using Lanlavik.GC.Common.ExternalServices.Destockage;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using static Lanlavik.GC.ComptaMat.Declarations.DeclarationCst;

using Lanlavik.GC.GestionCom.BalanceEntreVenteEtStocks;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante
{
	using EntrepriseRules = Lanlavik.CFGIP.General.Rules.Tiers.EntrepriseRules;
	public class EntrepriseFacturanteUIView : EntityViewBase<EntrepriseFacturanteUI> 
	{
		
		private List<TypeDenomination> _typeTiersAutorises = new List<TypeDenomination> { TypeDenomination.PersonnePhysique, TypeDenomination.PersonneMorale };

		/// <summary>
		/// Constructeur statique.
		/// </summary>
		static EntrepriseFacturanteUIView()
		{
			EntrepriseFacturanteUIViewInstance.SetDefaultValues += EntrepriseFacturanteUIViewInstance_SetDefaultValues;
			EntrepriseFacturanteUIViewInstance.Initialized += EntrepriseFacturanteUIViewInstance_Initialized;
			EntrepriseFacturanteUIViewInstance.Validating += EntrepriseFacturanteUIViewInstance_Validating;
			SiretProperty.Changed += SiretProperty_Changed;
			SiretProperty.Changing += SiretProperty_Changing;
			NrTVADebutProperty.Changed += NrTVADebutProperty_Changed;
			RCSIdentificationJuridiqueProperty.Changed += RCSIdentificationJuridiqueProperty_Changed;
			RCSVilleIdProperty.Changed += RCSVilleIdProperty_Changed;
			RMVilleIdProperty.Changed += RMVilleIdProperty_Changed;
		}
	
		/// <summary>
		/// Constructeur.
		/// </summary>
		public EntrepriseFacturanteUIView()
		{
			DossierView.CodeProperty.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;
			DossierView.CodeProperty.MaxLength = CommonCst.TailleDonnees.CODE_TIERS_TAILLE;
			DossierView.CodeProperty.FilterChar = CommonCst.CARACTERES_AUTORISES_CODE_TIERS;
			
			//Modifier la valeur du nom affichée dans la zone Information comptable quand la dénomination est modifiée
			EntrepriseDescriptionView.DenominationProperty.Changed += DenominationProperty_Changed;
			EntrepriseDescriptionView.TypeEntrepriseProperty.Changed += TypeEntrepriseProperty_Changed;
			EntrepriseFacturanteView.NrAcciseOperateurGammaProperty.MaxLength = 13;
			EntrepriseFacturanteView.NrHabilitationFranceAgriMerProperty.MaxLength = 15;
			TiersExportView.NrIdentificationProperty.MaxLength = CommonCst.TailleDonnees.NRIDENTIFICATIONCIFNIFTAILLE;
			EntrepriseView.SirenProperty.MaxLength = CommonCst.TailleDonnees.SIREN_TAILLE;
			EntrepriseView.LieuInscriptionRCSProperty.MaxLength = CommonCst.TailleDonnees.LIEUINSCRIPTIONRCSTAILLE;
			AdresseView.LibelleAdresseProperty.MaxLength = CommonCst.TailleDonnees.ADRESSE_TAILLE;
			AdresseView.ComplementProperty.MaxLength = CommonCst.TailleDonnees.COMPLEMENT_ADRESSE_TAILLE;
			CoordonneesViewRules.EtablirTailleChamps();

			EntrepriseDescriptionView.CodeApe2Property.Changed += CodeApe2Property_Changed;
			EntrepriseDescriptionView.LibelleActiviteProperty.Changed += LibelleActiviteProperty_Changed;

			EntrepriseDescriptionInfosFiscalesView.SIEProperty.Changing += SIEProperty_Changing;
			EntrepriseDescriptionInfosFiscalesView.NumeroDeDossierProperty.Changing += NumeroDeDossierProperty_Changing;
			EntrepriseDescriptionInfosFiscalesView.CleProperty.Changing += CleProperty_Changing;
			EntrepriseDescriptionInfosFiscalesView.CodeCDIProperty.Changing += CodeCDIProperty_Changing;
			EntrepriseDescriptionInfosFiscalesView.CodeServiceImpotsProperty.Changing += CodeServiceImpotsProperty_Changing;

			EntrepriseView.IcsProperty.MaxLength = 35;
			EntrepriseView.IcsProperty.Changing += IcsProperty_Changing;
			EntrepriseView.NrNationalEmetteurProperty.MaxLength = 6;

			CompteBancaireUIView.CompteBancaireUIViewInstance.SetDefaultValues += CompteBancaireUIViewInstance_SetDefaultValues;
			CompteBancaireUIView.CompteBancaireUIViewInstance.PreviewDelete += CompteBancaireUIViewInstance_PreviewDelete;

			ParamEDISocieteView.CNUFProperty.Changed += CNUFProperty_Changed;

			EntrFiscView.EntrFiscViewInstance.SetDefaultValues += EntrFiscViewInstance_SetDefaultValues;
			EntrFiscView.AdrIdemAdrSocieProperty.Changed += AdrIdemAdrSocieProperty_Changed;
			EntrFiscView.EntrFiscViewInstance.Validating += EntrFiscViewInstance_Validating;
			EntrFiscView.StatutDeclarantProperty.Changing += StatutDeclarantProperty_Changing;

			CommunesProductionProperty.DeleteRequestMessage += CommunesProductionProperty_DeleteRequestMessage;

			CommuneProductionUIView.CommuneProductionUIViewInstance.SetDefaultValues += CommuneProductionUIViewInstance_SetDefaultValues;
		}
		
		private static void EntrepriseFacturanteUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<EntrepriseFacturanteUI, EntrepriseFacturanteUIView> e)
		{
			e.NewEntity.EntrepriseFacturante = new EntrepriseFacturante();
			EntrepriseFacturanteRules.Initialiser(e.NewEntity.EntrepriseFacturante);
			e.NewEntity.BanquesUI = new BanquesUI();
			e.EntityView.EstChampModifiable = RightType.Editable;
			e.EntityView.EstChampCodeModifiable = RightType.Editable;
			e.EntityView.EstFormeJuridiqueModifiable = RightType.Editable;
			//SSCC
			if (InfosDossierUIContext.DefaultContext.PossedeOptionCodeBarreEtiqSSCCActive)
			{
				e.NewEntity.ParamEDI = new ParamEDISociete();
				SSCCRules.InitialiserParamEDISociete(e.NewEntity.ParamEDI);
			}
		}

		private static void EntrepriseFacturanteUIViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<EntrepriseFacturanteUI, EntrepriseFacturanteUIView> e)
		{
			e.EntityView.InitialiserDonneesImmatriculation();
			if (e.EntityView.EntrepotsFiscaux.Count == 0)
			{
				e.EntityView.EstAjoutEntrFiscPossible = true;
			}
			else
			{
				e.EntityView.EstAjoutEntrFiscPossible = InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif
					&& !InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif;
			}
			e.EntityView.EntrepriseFacturanteIdLookupNavigateur = e.EntityView.EntrepriseFacturante.Id;
		}

		/// <summary>
		/// Vérification des données obligatoires de l'entreprise facturante
		/// </summary>
		private static void EntrepriseFacturanteUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<EntrepriseFacturanteUI, EntrepriseFacturanteUIView> e)
		{
			if (string.IsNullOrWhiteSpace(e.EntityView.EntrepriseFacturante.Dossier.Code))
			{
				e.EntityView.CheckBusinessError(() => e.EntityView.EntrepriseFacturante.Dossier.Code, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
					BusinessErrorResCommon.ErreursCommunes.CodeObligatoire);
			}
			switch (e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Description.TypeEntreprise)
			{
				case TypeDenomination.PersonnePhysique:
					if (string.IsNullOrWhiteSpace(e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Description.Nom))
					{
						e.EntityView.CheckBusinessError(() => e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Description.Nom, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
							BusinessErrorResCommon.Entreprise.NomObligatoire);
					}
					break;
				case TypeDenomination.PersonneMorale:
					if (string.IsNullOrWhiteSpace(e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Description.Denomination))
					{
						e.EntityView.CheckBusinessError(() => e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Description.Denomination, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
							BusinessErrorResCommon.Entreprise.DenominationObligatoire);
					}
					if (string.IsNullOrWhiteSpace(e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Description.CategorieJuridique))
					{
						e.EntityView.CheckBusinessError(() => e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Description.CategorieJuridique, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
							BusinessErrorResCommon.Entreprise.FormeJuridiqueObligatoire);
					}
					break;
			}
			if (EstCapitalSocialObligatoire)
			{
				if (!e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Description.MontantCapital.HasValue)
				{
					e.EntityView.CheckBusinessError(() => e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Description.MontantCapital, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
						BusinessErrorResCommon.Entreprise.MontantCapitalObligatoire);
				}
			}
			if (EstLieuInscriptionRCSObligatoire && string.IsNullOrWhiteSpace(e.EntityView.EntrepriseFacturante.Dossier.Entreprise.LieuInscriptionRCS))
			{
				e.EntityView.CheckBusinessError(() => e.EntityView.RCSVilleId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
					BusinessErrorResCommon.Entreprise.LieuInscriptionRCSObligatoire);
			}
		}
		

		
		/// <summary>
		/// Obtient les types de tiers autorisés
		/// </summary>
		public List<TypeDenomination> TypeTiersAutorises
		{
			get { return _typeTiersAutorises; }
		}
		/// <summary>
		/// Le Capital Social est-il obligatoire ?
		/// </summary>
		public static bool EstCapitalSocialObligatoire
		{
			get
			{
				return InfosDossierUIContext.DefaultContext.PossedeOptionCodeBarreEtiqSSCCActive
					&& !InfosAppliUIContext.DefaultContext.EstLogicielCuve;
			}
		}
		/// <summary>
		/// Le lieu d'inscription RCS est-il obligatoire ?
		/// </summary>
		public static bool EstLieuInscriptionRCSObligatoire
		{
			get
			{
				return InfosDossierUIContext.DefaultContext.PossedeOptionCodeBarreEtiqSSCCActive
					&& !InfosAppliUIContext.DefaultContext.EstLogicielCuve;
			}
		}
		/// <summary>
		/// Est-ce que les mentions légales ont été chargées 
		/// </summary>
		public bool MentionsLegalesChargees { get; set; }
		/// <summary>
		/// Est-ce que les mentions légales ont été modifiées depuis la dernière saisie
		/// </summary>
		public bool MentionsLegalesModifiees { get; set; }
		/// <summary>
		/// Est-ce que le commentaire ParamEDI a été chargés
		/// </summary>
		public bool CommentaireParamEDICharge { get; set; }
		/// <summary>
		/// Est-ce que le commentaire ParamEDI ont été modifiées depuis la dernière saisie
		/// </summary>
		public bool CommentaireParamEDIModifie { get; set; }
		
		/// <summary>
		/// Obtient le nom de l'entreprise;
		/// </summary>
		[DependOn("EntrepriseFacturante.Dossier.Id")]
		[DependOn("EntrepriseFacturante.Dossier.Entreprise.Description.Titre")]
		[DependOn("EntrepriseFacturante.Dossier.Entreprise.Description.Nom")]
		[DependOn("EntrepriseFacturante.Dossier.Entreprise.Description.Prenom")]
		[DependOn("EntrepriseFacturante.Dossier.Entreprise.Description.Denomination")]
		[DependOn("EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.CodePostal")]
		[DependOn("EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.Commune")]
		public string EntrepriseLibelleComplet
		{
			get
			{
				StringBuilder uiNomEntreprise = new StringBuilder();

				if (EntrepriseFacturante.Dossier.Entreprise.Description.Titre.HasValue && Module != null)
				{
					Titre uiTitre = Module.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription)
									.LireTitre(new Titre { Id = EntrepriseFacturante.Dossier.Entreprise.Description.Titre.Value }, out BusinessResult uiBusinessResult);
					if (CheckBusinessResult(uiBusinessResult))
					{
						uiNomEntreprise.Append(uiTitre.Libelle);
						uiNomEntreprise.Append(" ");
					}

				}
				uiNomEntreprise.Append(EntrepriseFacturanteRules.DonnerRaisonSociale(EntrepriseFacturante.UpdatingEntity));

				if (!String.IsNullOrEmpty(EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.CodePostal) || !String.IsNullOrEmpty(EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.Commune))
				{
					uiNomEntreprise.Append(" - ");
					if (!String.IsNullOrEmpty(EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.CodePostal))
						uiNomEntreprise.Append(EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.CodePostal);
					if (!String.IsNullOrEmpty(EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.Commune))
					{
						if (!String.IsNullOrEmpty(EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.CodePostal))
						{
							uiNomEntreprise.Append(" ");
						}
						uiNomEntreprise.Append(EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.Commune);
					}
				}

				return uiNomEntreprise.ToString();
			}
		}

		/// <summary>
		/// Obtient la visibilité des Champs associés à une adresse en France
		/// </summary>
		[DependOn("EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays")]
		public Visibility EstVisiblePourAdresseEnFrance
		{
			get
			{
				return string.Equals(EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays.ToUpper(System.Globalization.CultureInfo.CurrentCulture), "FR", StringComparison.Ordinal)
						? Visibility.Visible
						: Visibility.Collapsed;
			}
		}
		
		/// <summary>
		/// Obtient ou définit l'autorisation d'action sur les boutons de commandes sur les tiers :
		/// SUPPRIMER, ACTIVER, SEC, BLOQUER et DEBLOQUER
		/// </summary>
		/// <remarks>
		/// Droits d'actions sur la partie Saisie de formulaire de l'entreprise qui facture.
		/// N'intervient que sur les boutons de commandes du formulaire.
		/// </remarks>
		public RightType EstChampModifiable
		{
			get { return GetValue(EstChampModifiableProperty); }
			set {SetValue(EstChampModifiableProperty, value); }
		}
		/// <summary>
		/// Obtient ou définit l'autorisation d'action sur la zone d'aide à la navigation :
		/// NOUVEAU, MODIFIER, DUPLIQUER, BLOQUÉ, DÉBLOQUER CHEQUE, SUPPRIMER
		/// </summary>
		public static readonly ViewValueProperty<EntrepriseFacturanteUIView, RightType> EstChampModifiableProperty
            = new ViewValueProperty<EntrepriseFacturanteUIView, RightType>(
				"EstChampModifiable",
                RightType.Visible
				);
		/// <summary>
		/// Obtient ou définit l'autorisation d'action sur la zone d'aide à la navigation :
		/// NOUVEAU, MODIFIER, DUPLIQUER, BLOQUÉ, DÉBLOQUER CHEQUE, SUPPRIMER
		/// </summary>

		public RightType EstChampCodeModifiable
		{
			get { return GetValue(EstChampCodeModifiableProperty); }
			set { SetValue(EstChampCodeModifiableProperty, value); }
		}
		/// <summary>
		/// Obtient ou définit l'autorisation d'action sur la zone d'aide à la navigation :
		/// NOUVEAU, MODIFIER, DUPLIQUER, BLOQUÉ, DÉBLOQUER CHEQUE, SUPPRIMER
		/// </summary>
		public static readonly ViewValueProperty<EntrepriseFacturanteUIView, RightType> EstChampCodeModifiableProperty
            = new ViewValueProperty<EntrepriseFacturanteUIView, RightType>(
                "EstChampCodeModifiable",
                RightType.Visible
				);

		/// <summary>
		/// Obtient ou définit l'autorisation d'action sur les forme juridique des tiers :
		/// SUPPRIMER, ACTIVER, SEC, BLOQUER et DEBLOQUER
		/// </summary>
		/// <remarks>
		/// Droits d'actions sur la partie Saisie de formulaire de l'entreprise qui facture.
		/// N'intervient que sur les boutons de commandes du formulaire.
		/// </remarks>

		public RightType EstFormeJuridiqueModifiable
		{
			get { return GetValue(EstFormeJuridiqueModifiableProperty); }
			set { SetValue(EstFormeJuridiqueModifiableProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit l'autorisation d'action sur les forme juridique des tiers :
		/// SUPPRIMER, ACTIVER, SEC, BLOQUER et DEBLOQUER
		/// </summary>
		public static readonly ViewValueProperty<EntrepriseFacturanteUIView, RightType> EstFormeJuridiqueModifiableProperty
			= new ViewValueProperty<EntrepriseFacturanteUIView, RightType>(
				"EstFormeJuridiqueModifiable",
				RightType.Visible
			);

		/// <summary>
		/// Obtient ou définit l'identifiant de l'entreprise facturante affichée dans la navigation : 
		/// Cette propriété n'a pas vocation à être modifiée directement, elle sert pour la navigation du lookup.
		/// </summary>
		

		public Guid EntrepriseFacturanteIdLookupNavigateur 
		{ 
			get { return GetValue(EntrepriseFacturanteIdLookupNavigateurProperty); } 
			set { SetValue(EntrepriseFacturanteIdLookupNavigateurProperty, value); } 
		}
		/// <summary>
		/// Obtient ou définit l'identifiant de l'entreprise facturante affichée dans la navigation : 
		/// Cette propriété n'a pas vocation à être modifiée directement, elle sert pour la navigation du lookup.
		/// </summary>
		public static readonly ViewValueProperty<EntrepriseFacturanteUIView, Guid> EntrepriseFacturanteIdLookupNavigateurProperty
			= new ViewValueProperty<EntrepriseFacturanteUIView, Guid>("EntrepriseFacturanteIdLookupNavigateur");

		private void CompteBancaireUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CompteBancaireUI, CompteBancaireUIView> e)
		{
			if (e.NewEntity.CompteBancaireCFGIP != null)
			{
				e.NewEntity.CompteBancaireCFGIP.Pays = EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays.ToUpper(System.Globalization.CultureInfo.CurrentUICulture);
				e.NewEntity.Actif = true;
			}
		}

		void IcsProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Lanlavik.CFGIP.General.Tiers.Entreprise, EntrepriseView, string> e)
		{
			if (e.ProposedValue.Length >= 2)
			{
				//Cas d'une entreprise française
				string codePaysSaisi = e.ProposedValue.Substring(0, 2);
				if (PaysRules.EstCodeIsoFrance(codePaysSaisi))
				{
					if (e.ProposedValue.Length != 13)
						e.EntityView.CheckBusinessError(() => e.EntityView.Ics, BusinessErrorKindsGestionCom.EntrepriseFacturante.LongueurIcsFranceNonValide,
							BusinessErrorResGestionCom.EntrepriseFacturante.LongueurIcsFranceNonValide, CommonCst.TailleDonnees.IDENTIFIANT_CHORUS_PRO);
				}
				// Sinon on s'assure que le code pays saisi est bien le même que le code pays de l'adresse d'entreprise
				else if (!string.Equals(codePaysSaisi.ToUpper(System.Globalization.CultureInfo.CurrentUICulture), 
					EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays.ToUpper(System.Globalization.CultureInfo.CurrentUICulture), 
					StringComparison.Ordinal))
					e.EntityView.CheckBusinessWarning(() => e.EntityView.Ics, BusinessErrorKindsGestionCom.EntrepriseFacturante.PaysIcsNonValide,
							BusinessErrorResGestionCom.EntrepriseFacturante.PaysIcsNonValide,
					EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays.ToUpper(System.Globalization.CultureInfo.CurrentUICulture));
			}
		}

		/// <summary>
		/// Vérification sur suppression du compte bancaire
		/// </summary>
		void CompteBancaireUIViewInstance_PreviewDelete(object sender, EntityInstancePropertyBaseEventArgs<CompteBancaireUI, CompteBancaireUIView> e)
		{
			BusinessResult uiBusinessResult = new BusinessResult();
			if (!InfosDossierUIContext.DefaultContext.PossedeLicenceIsaCompta)
			{
				uiBusinessResult.AddError(BusinessErrorKindsGestionCom.ListeParamComptable.LicenceIsaComptaNonActivee,
										  BusinessErrorResGestionCom.ListeParamComptable.CompteLicenceIsaComptaNonActivee);
				e.EntityView.Module.CheckBusinessResult(uiBusinessResult);
				e.Handled = true;
			}
			SimpleBusinessResultV2<bool> uiBrErreurSuppression =  GCServiceProvider.Instance.GetService<Compta.External.ComptaGenerale.ParametresGeneraux.Comptes.ICompteServiceV1>().EstCompteBancaireUtilise(ExternalServicesHelper.ExternalContextV1, EntrepriseFacturante.Id, e.EntityView.CompteBancaireCFGIP.Id);
			uiBusinessResult.Merge(BusinessResultHelper.CreateFrom(uiBrErreurSuppression, BusinessErrorKindsCommon.ErreursCommunes.ErreurGenerique));
			if (!CheckBusinessResult(uiBusinessResult) || uiBrErreurSuppression.Value)
			{
				e.Handled = true;
				DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Tiers.Erreur.ClientFournisseur.SuppressionCompteImpossible"));
			}
		}

		/// <summary>
		///  S'il y a banque ALLO_OPERATION on commence par compléter ici le code CNUF avec le préfixe pays et on garde la valeur CNUF sans préfixe pour l'affichage
		/// </summary>
		void CNUFProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamEDISociete, ParamEDISocieteView, string> e)
		{
			// on a rentré une nouveau CNUF alors que le champs était vide
			if ((String.IsNullOrEmpty(e.OldValue)) && (!String.IsNullOrEmpty(e.CurrentValue)))
			{
				//on va récupérer l'entreprise pour voir si elle est française. si oui et que le champ prefixePays est vide il faut le remplir par 3
				// sinon on ne rempli pas car il ne faut pas modifier le CNUF quand on ne change pas son contenu
				if (PaysRules.EstCodeIsoFrance(EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays)
					&& String.IsNullOrEmpty(e.EntityView.PrefixePays))
				{
					e.EntityView.PrefixePays = "3";

				}
			}
			// dans tous les cas on réaffiche la valeur GTIN
			e.EntityView.MajExempleGTIN();
			// et le maxlength de CIP et SSCC
			e.EntityView.MajMaxLengthSSCCEtCIP();

			// on applique un convert sur NSeq et sur CIP pour supprimer les 0 en premier + une correction de maxlength sur SSCC relié à NSeq 
			// on fait ca dans le setter 
			if (!String.IsNullOrEmpty(e.EntityView.NSeq))
				e.EntityView.NSeq = Convert.ToDouble(e.EntityView.NSeq, System.Globalization.CultureInfo.CurrentUICulture).ToString(System.Globalization.CultureInfo.CurrentUICulture);

			if (!String.IsNullOrEmpty(e.EntityView.CIP))
				e.EntityView.CIP = Convert.ToDouble(e.EntityView.CIP, System.Globalization.CultureInfo.CurrentUICulture).ToString(System.Globalization.CultureInfo.CurrentUICulture);

			// valeur de CNUF pour affichage
			e.EntityView.CNUFPourAffichage = e.EntityView.CNUF;
		}

		public bool EstAjoutEntrFiscPossible
		{
			get { return GetValue(EstAjoutEntrFiscPossibleProperty); }
			set { SetValue(EstAjoutEntrFiscPossibleProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit l'autorisation d'action sur la liste des entrepôts fiscaux : 
		/// NOUVEAU
		/// </summary>
		public static readonly ViewValueProperty<EntrepriseFacturanteUIView, bool> EstAjoutEntrFiscPossibleProperty
			= new ViewValueProperty<EntrepriseFacturanteUIView, bool>("EstAjoutEntrFiscPossible");

		/// <summary>
		/// Obtient ou définit l'autorisation d'action sur les entrepôts fiscaux 
		/// SUPPRIMER, ACTIVER, SEC, BLOQUER et DEBLOQUER
		/// </summary>
		/// <remarks>
		/// Droits d'actions sur la partie Saisie des entrepôts fiscaux de l'entreprise qui facture.
		/// N'intervient que sur les boutons de commandes du formulaire.
		/// </remarks>
		public RightType SontEntrepotsFiscauxModifiables
		{
			// si logiciel non handicap OU un handicap autre que stocks
			get
			{
				if ((!InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif)
					&& (EntrepotsFiscaux.Count > 1))
				{
					return RightType.Visible;
				}
				return RightType.Editable;
			}
		} 

		/// <summary>
		/// Obtient la liste des boutons de navigation autorisés pour l'entrepot fiscal
		/// </summary>

		[DependOn("EntrepotsFiscaux.Count")]
		public NavigatorButtons ListeBoutonsNavigateurEntrepotsFiscaux
		{
			get
			{
				if (EntrepotsFiscaux.Count == 0)
					return NavigatorButtons.Add;
				if (InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif && !InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
					return NavigatorButtons.Add | NavigatorButtons.Update;
				if (EntrepotsFiscaux.Count == 1 && !InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
					return NavigatorButtons.Update;
				return NavigatorButtons.None;
			}

		}
		
		private void EntrFiscViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<EntrFisc, EntrFiscView> e)
		{
			e.NewEntity.Id = Guid.NewGuid();
			e.NewEntity.SocieteId = EntrepriseFacturante.Id;
			//default values for advanced properties
			e.NewEntity.AdressePostale = new AdressePostale();
			e.NewEntity.StatutDeclarant = StatutDeclarantEnum.None;
			e.NewEntity.PeriodiciteCampagne = EntrFiscRules.PeriodiciteParDefaut(e.NewEntity.StatutDeclarant);
			// APPLI Espagne
			if (InfosAppliUIContext.DefaultContext.EstAppliEspagne)
			{
				e.NewEntity.PeriodDeclarImpot = PeriodDeclarImpotEnum.Trimestriel;
				e.NewEntity.EntrepotEsp = new EntrFiscEsp { TypeRegistreAgri = TypeRegistreAgriEsp.Liquides, TypeRegistreDouane = TypeRegistreDouaneEsp.Bouteilles };
			}
			else
				e.NewEntity.PeriodDeclarImpot = PeriodDeclarImpotEnum.None;

			// HORS FRANCE
			if (InfosAppliUIContext.DefaultContext.EstAppliHorsFrance)
			{
				e.NewEntity.PeriodicitePaieTaxe = PeriodicitePaieTaxeEnum.None;
				e.NewEntity.DispenseCaution = true;
			}
			if (!InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif ||
				InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
			{
				if (EntrepotsFiscaux.Count == 1)
					EstAjoutEntrFiscPossible = false;
			}
		}

		/// <summary>
		/// Vérification de l'unicité de l'entrepot fiscal
		/// </summary>
		void EntrFiscViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<EntrFisc, EntrFiscView> e)
		{
			List<EntrFisc> uiAllEntrepots = new List<EntrFisc>();
			//BDD 
			var uiUIEntrFiscProvider = (EntrFiscUIService)e.EntityView.Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).EntrFiscUIService;

			BusinessResult uiBusinessResult;
            List<EntrFisc> uiEntrFiscs = uiUIEntrFiscProvider.DonnerListe(out uiBusinessResult).ToList();

            e.BusinessResult.Merge(uiBusinessResult);
            if (uiBusinessResult.IsSuccess)
			{
				uiAllEntrepots.AddRange(uiEntrFiscs);
				// bdd + la liste + le groupe
				foreach (EntrFisc uiEntreprFisc in uiEntrFiscs)
				{
					foreach (EntrFisc uiEntrepotGroupe in UpdatingEntity.EntrepotsFiscaux)
					{
						if (!GuidHelper.IsEqual(uiEntreprFisc.Id, uiEntrepotGroupe.Id))
						{
							uiAllEntrepots.Add(uiEntrepotGroupe);
						}
					}
				}
				// et on fait la comparaison avec init
				foreach (EntrFisc uiEntrepot in uiAllEntrepots)
				{
					if (!GuidHelper.IsEqual(uiEntrepot.Id, e.EntityView.Id))
					{
						if ((!string.IsNullOrWhiteSpace(uiEntrepot.NrAccise)) && (!string.IsNullOrWhiteSpace(e.EntityView.NrAccise)) && (string.Equals(e.EntityView.NrAccise, uiEntrepot.NrAccise, StringComparison.Ordinal)))
						{
							e.EntityView.CheckBusinessError(() => e.EntityView.NrAccise, BusinessErrorKindsComptaMat.EntrFisc.EntrFiscNrAcciseExisteDeja,
								BusinessErrorResComptaMat.EntrFisc.EntrFiscNrAcciseExisteDeja);
							break;
						}
					}
				}
				VerifierStatutDeclarantProperty(e.EntityView.StatutDeclarant, e.EntityView);
			}
		}

		/// <summary>
		/// Vérifie les changements de propriété du statut déclarant
		/// </summary>
		void StatutDeclarantProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<EntrFisc, EntrFiscView, StatutDeclarantEnum> e)
		{
			VerifierStatutDeclarantProperty(e.ProposedValue, e.EntityView);
		}
		/// <summary>
		/// Vérifie la propriété Statut Déclarant, se base sur le module
		/// </summary>
		/// <param name="statutDeclarant"></param>
		/// <param name="entrFiscView"></param>
		private static void VerifierStatutDeclarantProperty(StatutDeclarantEnum statutDeclarant, EntrFiscView entrFiscView)
		{
			if (statutDeclarant != StatutDeclarantEnum.None && InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
			{
				entrFiscView.CheckBusinessError(() => entrFiscView.StatutDeclarant, BusinessErrorKindsComptaMat.EntrFisc.SeulUnStatutRecoltantEstAutoriseEnRCA,
					BusinessErrorResComptaMat.EntrFisc.SeulUnStatutRecoltantEstAutoriseEnRCA);
			}
		}

		void AdrIdemAdrSocieProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrFisc, EntrFiscView, bool?> e)
		{
			bool? uiAdrIdemAdrSocie = e.CurrentValue;
			if ((uiAdrIdemAdrSocie.HasValue) && (uiAdrIdemAdrSocie == true))
			{
				UtiliserAdresseEntreprisePourEntrFisc(e.EntityView.AdressePostale);
			}
		}
		/// <summary>
		/// Utilise l'adresse de l'entreprise pour les adresses d'entrefisc
		/// </summary>
		/// <param name="adressesEntrFisc">Les adresses des entrefisc</param>
		internal void UtiliserAdresseEntreprisePourEntrFisc(AdressePostaleView adressesEntrFisc)
		{
			//adresse
			adressesEntrFisc.SetValueWithoutEdit(AdressePostaleView.LibelleProperty, EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.LibelleAdresse);
			//cp
			adressesEntrFisc.SetValueWithoutEdit(AdressePostaleView.CodePostalProperty, EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.CodePostal);
			//ville
			adressesEntrFisc.SetValueWithoutEdit(AdressePostaleView.VilleProperty, EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.Commune);
			//pays
			adressesEntrFisc.SetValueWithoutEdit(AdressePostaleView.PaysProperty, EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays.ToUpper(System.Globalization.CultureInfo.CurrentCulture));
			//fax
			adressesEntrFisc.SetValueWithoutEdit(AdressePostaleView.Fax1Property, EntrepriseFacturante.Dossier.Entreprise.Coordonnees.TelephoneFax);
			//téléphone
			adressesEntrFisc.SetValueWithoutEdit(AdressePostaleView.Telephone1Property, EntrepriseFacturante.Dossier.Entreprise.Coordonnees.TelephoneFixe);
			//mail
			adressesEntrFisc.SetValueWithoutEdit(AdressePostaleView.EMailProperty, EntrepriseFacturante.Dossier.Entreprise.Coordonnees.Email);
		}

		/// <summary>
		/// Teste si les informations Liées à la ComptaMat sont valides :
		/// - Si il y a au moins une commune ou un entrepot à None
		/// </summary>
		/// <param name="supprDerniereCommuneProd">True, si on veut simuler la suppression de la derniere commune de production</param>
		/// <returns>True si au moins une commune de production ou aucun entrepot à la valeur None</returns>
		public bool EstInfosComptaMatValide(bool supprDerniereCommuneProd)
		{
			bool uiInfosComptaMatValide = true;
			if (CommunesProduction.Count == 0 || (supprDerniereCommuneProd && CommunesProduction.Count == 1))
			{
				foreach (EntrFiscView uiEntrFisc in EntrepotsFiscaux)
				{
					if (uiEntrFisc.StatutDeclarant == StatutDeclarantEnum.None)
					{
						uiInfosComptaMatValide = false;
						break;
					}
				}
			}
			return uiInfosComptaMatValide;
		}

		/// <summary>
		/// Ajoute une commune de production suivant l'adresse de l'entreprise
		/// </summary>
		internal void AjouteCommuneProductionSuivantAdresseEntreprise()
		{
			AdresseView uiAdresse = EntrepriseFacturante.Dossier.Entreprise.Description.AdresseSiegeSocial;
			if (IsAdding && CommunesProduction.Count == 0 && !string.IsNullOrWhiteSpace(uiAdresse.Commune) && !string.IsNullOrWhiteSpace(uiAdresse.CodePostal))
			{
				BusinessResult uiBusinessResult = new BusinessResult();
				LocationFilter uiFiltre = new LocationFilter { PostalCode = uiAdresse.CodePostal, City = uiAdresse.Commune, CityId = uiAdresse.IdVille, CountryCodeISO = uiAdresse.Pays };
				BusinessResult<List<City>> uiBrVilles = Module.InstanceFor<CFGIPAdresseDataProvider>(CFGIPAdresseDataProvider.AppDescription).GetCities(uiFiltre, null);
				uiBusinessResult.Merge(uiBrVilles);
				if (Module.CheckBusinessResult(uiBrVilles) && uiBrVilles.Value != null && uiBrVilles.Value.Count > 0)
				{
					City uiVille = uiBrVilles.Value[0];
					BusinessResult<RegionLevel2> uiBrDepartement = Module.InstanceFor<CFGIPAdresseDataProvider>(CFGIPAdresseDataProvider.AppDescription).GetRegionLevel2(uiFiltre);
					uiBusinessResult.Merge(uiBrDepartement);
					if (uiBrDepartement.IsSuccess && uiBrDepartement.Value != null)
					{
						CommuneProduction uiCommuneProduction = new CommuneProduction
						{
							CodePostal = uiVille.PostalCode,
							CodeInsee = uiVille.Code,
							Nom = uiVille.Name,
							Departement = uiVille.RegionLevel2Code,
							Pays = uiBrDepartement.Value.CountryCodeIso,
							EntrepriseFacturanteId = EntrepriseFacturante.Id
						};
						CommunesProduction.AddEntity(new CommuneProductionUI { CommuneProduction = uiCommuneProduction });
					}
				}
				CheckBusinessResult(uiBusinessResult);
			}
		}

		void CommunesProductionProperty_DeleteRequestMessage(object sender, DeleteRequestMessageEventArgs<CommuneProductionUIView> e)
		{
			if (!EstInfosComptaMatValide(supprDerniereCommuneProd: true))
			{
				CommuneProduction uiCommuneProdASuppr = e.ListView[0].UpdatingEntity.CommuneProduction;
				e.Message = string.Format(ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieEntrepriseFacturante.ComptaMatiereControl.ConfirmationSuppressionDerniereCommune"),
										   uiCommuneProdASuppr.CodePostal, uiCommuneProdASuppr.Nom);
			}
		}

		void CommuneProductionUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CommuneProductionUI, CommuneProductionUIView> e)
		{
			e.NewEntity.CommuneProduction = new CommuneProduction { EntrepriseFacturanteId = EntrepriseFacturante.Id };
		}
		#region Immatriculation entreprise
		/// <summary>
		/// Initialise les propriétés qui représentent les différentes parties des données d'immatriculation.
		/// </summary>
		private void InitialiserDonneesImmatriculation()
		{
			EntrepriseView uiEntreprise = EntrepriseFacturante.Dossier.Entreprise;

			Siret = EntrepriseFacturanteRules.DonnerSiret(EntrepriseFacturante.UpdatingEntity);
			int uiLongueurPrefixeFranceNumTva = 4;
			if (!string.IsNullOrWhiteSpace(uiEntreprise.NrTvaIntracommunautaire))
			{
				if (uiEntreprise.NrTvaIntracommunautaire.Length <= uiLongueurPrefixeFranceNumTva)
				{
					NrTVADebut = uiEntreprise.NrTvaIntracommunautaire;
				}
				else
				{
					NrTVADebut = uiEntreprise.NrTvaIntracommunautaire.Substring(0, uiLongueurPrefixeFranceNumTva).Trim();
					NrTVAFin = uiEntreprise.NrTvaIntracommunautaire.Substring(uiLongueurPrefixeFranceNumTva).Trim();
				}
			}

			if (!string.IsNullOrWhiteSpace(uiEntreprise.NrRCS) && uiEntreprise.NrRCS.Replace(" ", "").Length > 9)
			{
				RCSIdentificationJuridique = uiEntreprise.NrRCS.Replace(" ", "").Substring(9, 1);
				
			}
			if (!string.IsNullOrWhiteSpace(uiEntreprise.NrRM) && uiEntreprise.NrRM.Replace(" ", "").Length > 9)
			{
				NrRMFin = uiEntreprise.NrRM.Substring(uiEntreprise.Siren.Length).Trim();
			}

			if (!string.IsNullOrWhiteSpace(uiEntreprise.Siren))
			{
				string uiNrRCS = uiEntreprise.Siren;
				if (!string.IsNullOrWhiteSpace(RCSIdentificationJuridique))
				{
					uiNrRCS = uiNrRCS + " " + RCSIdentificationJuridique;
				}
				uiEntreprise.SetValueWithoutEdit(EntrepriseView.NrRCSProperty, uiNrRCS);
			}

			RCSVilleId = Module.InstanceFor<CFGIPAdresseDataProvider>(CFGIPAdresseDataProvider.AppDescription).DonneIdCommune(uiEntreprise.LieuInscriptionRCS, out BusinessResult uiBusinessResult);
			RMVilleId = Module.InstanceFor<CFGIPAdresseDataProvider>(CFGIPAdresseDataProvider.AppDescription).DonneIdCommune(uiEntreprise.LieuInscriptionRM, out BusinessResult uiBusinessResult2);
			uiBusinessResult.Merge(uiBusinessResult2);

			Module.CheckBusinessResult(uiBusinessResult);
			LibelleActiviteModifieParUtilisateur = false;
			LibelleActiviteModifieParLookup = false;
		}
		
		#region Evénements

		private void DenominationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrepriseDescription, EntrepriseDescriptionView, string> e)
		{
			e.EntityView.InformationsComptables.SetValueWithoutEdit(EntrepriseDescriptionInfosComptablesView.LibelleDossierIsacomptaProperty, e.CurrentValue);
		}

		private void TypeEntrepriseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrepriseDescription, EntrepriseDescriptionView, TypeDenomination> e)
		{
			EntrepriseDescriptionViewUIRules.NettoyerEntrepriseDescriptionSelonType(e.EntityView);
		}

		private static void SiretProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, string> e)
		{
			string uiSiretModifie = e.ProposedValue.Replace(" ", "");
			// si vide pas de message, il faudra forcer la saisie
			if (!string.IsNullOrWhiteSpace(uiSiretModifie))
			{
				if (uiSiretModifie.Length != 14)
				{
					e.EntityView.CheckBusinessError(() => e.EntityView.Siret, BConstCFGIP.LongueurSiretNonValide,
					  ApplicationResources.Instance.GetString("CFGIP.General.Parametres.Tiers.ErreursEntreprise.LongueurSiretNonValide"), (uint)14);
				}
				else if (!EntrepriseRules.EstSiretValide(e.ProposedValue))
					e.EntityView.CheckBusinessWarning(() => e.EntityView.Siret, BConstCFGIP.CleSiretNonValide,
						ApplicationResources.Instance.GetString("CFGIP.General.Parametres.Tiers.ErreursEntreprise.CleSiretNonValide"));
			}
		}

		private static void SiretProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, string> e)
		{
			string uiSirenDeduit = EntrepriseRules.DeduireSirenDeSiret(e.CurrentValue);

			e.EntityView.EntrepriseFacturante.Dossier.Entreprise.SetValueWithoutEdit(EntrepriseView.SirenProperty, uiSirenDeduit);
			e.EntityView.NrTVAFin = uiSirenDeduit;
			if (!string.IsNullOrWhiteSpace(e.EntityView.NrTVADebut))
			{
				e.EntityView.EntrepriseFacturante.Dossier.Entreprise.SetValueWithoutEdit(EntrepriseView.NrTvaIntracommunautaireProperty, e.EntityView.NrTVADebut + " " + e.EntityView.NrTVAFin);
			}

			string uiSiretModifie = e.CurrentValue.Replace(" ", "");
			if (!string.IsNullOrWhiteSpace(e.CurrentValue) && uiSiretModifie.Length > 9)
			{
				e.EntityView.EntrepriseFacturante.Etablissement.SetValueWithoutEdit(EtablissementView.NicProperty, uiSiretModifie.Substring(9));
			}

			// Mise à jour du numéro RCS en fonction du Siren
			string nrRCS = null;
			string nrRM = null;
			if (!String.IsNullOrWhiteSpace(e.EntityView.EntrepriseFacturante.Dossier.Entreprise.LieuInscriptionRCS))
			{
				if (!String.IsNullOrWhiteSpace(uiSirenDeduit))
				{
					nrRCS = e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Siren;
					if (!String.IsNullOrWhiteSpace(e.EntityView.RCSIdentificationJuridique))
						nrRCS = nrRCS + " " + e.EntityView.RCSIdentificationJuridique;
				}
			}

			if (!String.IsNullOrWhiteSpace(e.EntityView.EntrepriseFacturante.Dossier.Entreprise.LieuInscriptionRM))
			{
				nrRM = uiSirenDeduit + " " + e.EntityView.NrRMFin;
			}
			e.EntityView.EntrepriseFacturante.Dossier.Entreprise.SetValueWithoutEdit(EntrepriseView.NrRCSProperty, nrRCS);
			e.EntityView.EntrepriseFacturante.Dossier.Entreprise.SetValueWithoutEdit(EntrepriseView.NrRMProperty, nrRM);
		}

		private static void NrTVADebutProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, string> e)
		{
			if (!String.IsNullOrWhiteSpace(e.EntityView.NrTVADebut))
			{
				if (String.IsNullOrWhiteSpace(e.EntityView.NrTVAFin) && !String.IsNullOrWhiteSpace(e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Siren))
				{
					// si la partie finale du numéro de TVA est vide mettre le Siren à la place
					e.EntityView.NrTVAFin = e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Siren;
				}
				e.EntityView.EntrepriseFacturante.Dossier.Entreprise.SetValueWithoutEdit(EntrepriseView.NrTvaIntracommunautaireProperty, e.EntityView.NrTVADebut + " " + e.EntityView.NrTVAFin);
			}
			else
			{
				if (String.IsNullOrWhiteSpace(e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Siren))
					e.EntityView.NrTVAFin = string.Empty;
				e.EntityView.EntrepriseFacturante.Dossier.Entreprise.SetValueWithoutEdit(EntrepriseView.NrTvaIntracommunautaireProperty, string.Empty);
			}
		}

		private static void RCSIdentificationJuridiqueProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, string> e)
		{
			if (!String.IsNullOrWhiteSpace(e.CurrentValue))
			{
				if (!String.IsNullOrWhiteSpace(e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Siren) && !String.IsNullOrWhiteSpace(e.EntityView.EntrepriseFacturante.Dossier.Entreprise.LieuInscriptionRCS))
				{
					e.EntityView.EntrepriseFacturante.Dossier.Entreprise.SetValueWithoutEdit(EntrepriseView.NrRCSProperty, e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Siren + " " + e.EntityView.RCSIdentificationJuridique);
				}
			}
		}

		private static void RCSVilleIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, string> e)
		{
			BusinessResult<City> uiBusinessResult = e.EntityView.Module.InstanceFor<CFGIPAdresseDataProvider>(CFGIPAdresseDataProvider.AppDescription).GetCity(new LocationFilter { CityId = e.CurrentValue });
			if (e.EntityView.CheckBusinessResult(uiBusinessResult) && uiBusinessResult.Value != null)
			{
				e.EntityView.EntrepriseFacturante.Dossier.Entreprise.SetValueWithoutEdit(EntrepriseView.LieuInscriptionRCSProperty, uiBusinessResult.Value.Name);
				String uiNrRCS = string.Empty;
				if (!String.IsNullOrWhiteSpace(e.EntityView.EntrepriseFacturante.Dossier.Entreprise.LieuInscriptionRCS) && !String.IsNullOrWhiteSpace(e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Siren))
				{
					uiNrRCS = e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Siren;
					if (!String.IsNullOrWhiteSpace(e.EntityView.RCSIdentificationJuridique))
						uiNrRCS = uiNrRCS + " " + e.EntityView.RCSIdentificationJuridique;
				}
				e.EntityView.EntrepriseFacturante.Dossier.Entreprise.SetValueWithoutEdit(EntrepriseView.NrRCSProperty, uiNrRCS);
			}
		}

		private static void RMVilleIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, string> e)
		{
			BusinessResult<City> uiBusinessResult = e.EntityView.Module.InstanceFor<CFGIPAdresseDataProvider>(CFGIPAdresseDataProvider.AppDescription).GetCity(new LocationFilter { CityId = e.CurrentValue });
			if (e.EntityView.CheckBusinessResult(uiBusinessResult) && uiBusinessResult.Value != null)
			{
				string uiNrRMFin = string.Empty;
				if (!String.IsNullOrWhiteSpace(uiBusinessResult.Value.RegionLevel2Code))
				{
					uiNrRMFin = ApplicationResources.Instance.GetString("CFGIP.General.Parametres.Tiers.ImmatriculationEntrepriseControl.RMPourNrRM") + " " + uiBusinessResult.Value.RegionLevel2Code;
				}
				e.EntityView.NrRMFin = uiNrRMFin;
				if(uiBusinessResult.Value.Name != null)
				{
					e.EntityView.EntrepriseFacturante.Dossier.Entreprise.SetValueWithoutEdit(EntrepriseView.LieuInscriptionRMProperty, uiBusinessResult.Value.Name);
				}
				String uiNrRM = null;
				if (!String.IsNullOrWhiteSpace(e.EntityView.EntrepriseFacturante.Dossier.Entreprise.LieuInscriptionRM))
				{
					if (!String.IsNullOrWhiteSpace(e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Siren))
					{
						uiNrRM = e.EntityView.EntrepriseFacturante.Dossier.Entreprise.Siren;
						if (!String.IsNullOrWhiteSpace(e.EntityView.NrRMFin))
							uiNrRM += " ";
					}
					uiNrRM += e.EntityView.NrRMFin;
				}
				e.EntityView.EntrepriseFacturante.Dossier.Entreprise.SetValueWithoutEdit(EntrepriseView.NrRMProperty, uiNrRM);
			}
		}

		private void CodeServiceImpotsProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<EntrepriseDescriptionInfosFiscales, EntrepriseDescriptionInfosFiscalesView, string> e)
		{
			if (!String.IsNullOrWhiteSpace(e.ProposedValue) && e.ProposedValue.Length != 3)
				e.EntityView.CheckBusinessError(() => e.EntityView.CodeServiceImpots, BConstCFGIP.LongueurCodeServiceNonValide,
						ApplicationResources.Instance.GetString("CFGIP.General.Parametres.Tiers.ErreursEntreprise.LongueurCodeServiceNonValide"), (uint)3);
		}

		void CodeCDIProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<EntrepriseDescriptionInfosFiscales, EntrepriseDescriptionInfosFiscalesView, string> e)
		{
			if (!String.IsNullOrWhiteSpace(e.ProposedValue) && e.ProposedValue.Length != 2)
				e.EntityView.CheckBusinessError(() => e.EntityView.CodeCDI, BConstCFGIP.LongueurCDINonValide,
						ApplicationResources.Instance.GetString("CFGIP.General.Parametres.Tiers.ErreursEntreprise.LongueurCDINonValide"), (uint)2);
		}

		void CleProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<EntrepriseDescriptionInfosFiscales, EntrepriseDescriptionInfosFiscalesView, string> e)
		{
			if (!String.IsNullOrWhiteSpace(e.ProposedValue) && e.ProposedValue.Length != 2)
				e.EntityView.CheckBusinessError(() => e.EntityView.Cle, BConstCFGIP.LongueurCleNonValide,
						ApplicationResources.Instance.GetString("CFGIP.General.Parametres.Tiers.ErreursEntreprise.LongueurCleNonValide"), (uint)2);
		}

		void NumeroDeDossierProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<EntrepriseDescriptionInfosFiscales, EntrepriseDescriptionInfosFiscalesView, string> e)
		{
			if (!String.IsNullOrWhiteSpace(e.ProposedValue) && e.ProposedValue.Length != 6)
				e.EntityView.CheckBusinessError(() => e.EntityView.NumeroDeDossier, BConstCFGIP.LongueurNumeroDossierNonValide,
						ApplicationResources.Instance.GetString("CFGIP.General.Parametres.Tiers.ErreursEntreprise.LongueurNumeroDossierNonValide"), (uint)6);
		}

		void SIEProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<EntrepriseDescriptionInfosFiscales, EntrepriseDescriptionInfosFiscalesView, string> e)
		{
			if (!String.IsNullOrWhiteSpace(e.ProposedValue) && e.ProposedValue.Length != 7)
				e.EntityView.CheckBusinessError(() => e.EntityView.SIE, BConstCFGIP.LongueurSIENonValide,
						ApplicationResources.Instance.GetString("CFGIP.General.Parametres.Tiers.ErreursEntreprise.LongueurSIENonValide"), (uint)7);
		}		

		[DependOn("EntrepriseFacturante.Dossier.Entreprise.Description.CodeApe2")]
		public string LibelleActiviteApe2
		{
			get
			{
				String uiLibelleActiviteApe2 = null;
				if (!String.IsNullOrWhiteSpace(this.EntrepriseFacturante.Dossier.Entreprise.Description.CodeApe2))
				{
					APE2 uiApe2 = Module.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription)
								 .LireAPE2(new APE2 { Id = this.EntrepriseFacturante.Dossier.Entreprise.Description.CodeApe2 }, out BusinessResult uiBusinessResult);
					if (CheckBusinessResult(uiBusinessResult))
					{
						uiLibelleActiviteApe2 = uiApe2.Libelle;
					}
				}

				return uiLibelleActiviteApe2;
			}
		}

		void CodeApe2Property_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrepriseDescription, EntrepriseDescriptionView, string> e)
		{
			LibelleActiviteModifieParLookup = true;
			if (!LibelleActiviteModifieParUtilisateur)
				e.EntityView.LibelleActivite = LibelleActiviteApe2;
		}

		void LibelleActiviteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrepriseDescription, EntrepriseDescriptionView, string> e)
		{
			if (!LibelleActiviteModifieParLookup)
				LibelleActiviteModifieParUtilisateur = true;
			else
				LibelleActiviteModifieParLookup = false;
		}
		#endregion

		#region Properties

		///<summary>
		///Obtient ou définit le Siret de l'entreprise facturante
		/// </summary>
		public string Siret
		{
			get { return GetValue(SiretProperty); }
			set { SetValue(SiretProperty, value); }
		}
		///<summary>
		///Obtient ou définit le Siret de l'entreprise facturante
		/// </summary>
		public static readonly ViewValueProperty<EntrepriseFacturanteUIView, string> SiretProperty
			= new ViewValueProperty<EntrepriseFacturanteUIView, string>("Siret", ViewPropertyOptions.Updatable);
		///<summary>
		///Obtient ou définit la première partie du numéro de tva intracommunautaire (Pays et Clé)
		/// </summary>
		public string NrTVADebut
		{
			get { return GetValue(NrTVADebutProperty); }
			set { SetValue(NrTVADebutProperty, value); }
		}
		///<summary>
		///Obtient ou définit la première partie du numéro de tva intracommunautaire (Pays et Clé)
		/// </summary>
		public static readonly ViewValueProperty<EntrepriseFacturanteUIView, string> NrTVADebutProperty
			= new ViewValueProperty<EntrepriseFacturanteUIView, string>("NrTVADebut", ViewPropertyOptions.Updatable);
		///<summary>
		///Obtient ou définit la deuxième partie du numéro de tva intracommunautaire (Siren géneralement)
		/// </summary>
		public string NrTVAFin
		{
			get { return GetValue(NrTVAFinProperty); }
			set { SetValue(NrTVAFinProperty, value); }
		}
		///<summary>
		///Obtient ou définit la deuxième partie du numéro de tva intracommunautaire (Siren géneralement)
		/// </summary>
		public static readonly ViewValueProperty<EntrepriseFacturanteUIView, string> NrTVAFinProperty
			= new ViewValueProperty<EntrepriseFacturanteUIView, string>("NrTVAFin");

		///<summary>
		///Obtient ou définit l'information pour le numéro de RCS
		/// correspond au numéro de RS
		/// </summary>
		public string RCSIdentificationJuridique
		{
			get { return GetValue(RCSIdentificationJuridiqueProperty); }
			set { SetValue(RCSIdentificationJuridiqueProperty, value); }
		}
		///<summary>
		///Obtient ou définit l'information pour le numéro de RCS
		/// </summary>
		public static readonly ViewValueProperty<EntrepriseFacturanteUIView, string> RCSIdentificationJuridiqueProperty
			= new ViewValueProperty<EntrepriseFacturanteUIView, string>("RCSIdentificationJuridique", ViewPropertyOptions.Updatable);

		/// <summary>
		///Obtient ou défini le nom du lieu d'inscription au registre du commerce 
		/// </summary>
		public string RCSVilleId
		{
			get { return GetValue(RCSVilleIdProperty); }
			set { SetValue(RCSVilleIdProperty, value); }
		}
		/// <summary>
		///Obtient ou défini l'identifiant de la ville d'inscription au registre du commerce 
		/// </summary>
		public static readonly ViewValueProperty<EntrepriseFacturanteUIView, string> RCSVilleIdProperty
			= new ViewValueProperty<EntrepriseFacturanteUIView, string>("RCSVilleId", ViewPropertyOptions.Updatable);

		/// <summary>
		///Obtient ou défini le nom du lieu d'inscription au registre des métiers
		/// </summary>
		public string RMVilleId
		{
			get { return GetValue(RMVilleIdProperty); }
			set { SetValue(RMVilleIdProperty, value); }
		}
		/// <summary>
		///Obtient ou défini l'identifiant de la ville d'inscription au registre des métiers
		/// </summary>
		public static readonly ViewValueProperty<EntrepriseFacturanteUIView, string> RMVilleIdProperty
			= new ViewValueProperty<EntrepriseFacturanteUIView, string>("RMVilleId", ViewPropertyOptions.Updatable);

		/// <summary>
		/// Obtient le libellé complet RCS de l'entreprise
		/// </summary>
		[DependOn("EntrepriseFacturante.Dossier.Entreprise.LieuInscriptionRCS")]
		[DependOn("EntrepriseFacturante.Dossier.Entreprise.NrRCS")]
		public string RCSLibelleComplet
		{
			get
			{
				String uiRCSLibelleComplet = null;
				if(!String.IsNullOrWhiteSpace(this.EntrepriseFacturante.Dossier.Entreprise.LieuInscriptionRCS))
				{
					uiRCSLibelleComplet = ApplicationResources.Instance.GetString("CFGIP.General.Parametres.Tiers.ImmatriculationEntrepriseControl.RCSPourLibelleComplet") + " " + this.EntrepriseFacturante.Dossier.Entreprise.LieuInscriptionRCS + " " + this.EntrepriseFacturante.Dossier.Entreprise.NrRCS;
				}

				return uiRCSLibelleComplet;
			}
		}

		/// <summary>
		///Obtient ou définit la fin du numéro d'inscription au registre des métiers
		/// </summary>
		public string NrRMFin { get; set; }

		/// <summary>
		/// Définit si le libellé d'activité a été modifié par l'utilisateur
		/// </summary>
		private bool LibelleActiviteModifieParUtilisateur { get; set; }

		/// <summary>
		/// Définit si le libellé d'activité a été modifié par la modification du code Ape2
		/// </summary>
		private bool LibelleActiviteModifieParLookup { get; set; }

		/// <value>
		/// Commande de vérification du numéro de TVA intracommunautaire.
		/// </value>
		public ViewCommand VerifierNumeroTVACommand
		{
			get { return GetValue(VerifierNumeroTVACommandProperty); }
		}
		/// <summary>
		/// Commande de vérification du numéro de TVA intracommunautaire.
		/// </summary>
		public static readonly ViewCommandProperty<EntrepriseFacturanteUIView> VerifierNumeroTVACommandProperty
			= new ViewCommandProperty<EntrepriseFacturanteUIView>("VerifierNumeroTVACommand", VerifierNumeroTVACommandProperty_Execute, VerifierNumeroTVACommandProperty_CanExecute, CanExecuteTrigger.PropertyChanged);
		private static void VerifierNumeroTVACommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<EntrepriseFacturanteUIView> e)
		{
			e.CanExecute = !String.IsNullOrWhiteSpace(e.EntityView.NrTVADebut) && !String.IsNullOrWhiteSpace(e.EntityView.NrTVAFin);
		}
		private static void VerifierNumeroTVACommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<EntrepriseFacturanteUIView> e)
		{
			e.EntityView.EntrepriseFacturante.Dossier.Entreprise.VerifierNumeroTva();
		}
		/// <summary>
		/// Commande de vérification du numéro de TVA intracommunautaire.
		/// </summary>
		public ViewCommand VerifierNrTVACommand
		{
			get { return GetValue(VerifierNrTVACommandProperty); }
		}
		/// <summary>
		/// Commande de vérification du numéro de TVA intracommunautaire.
		/// </summary>
		public static readonly ViewCommandProperty<EntrepriseFacturanteUIView> VerifierNrTVACommandProperty
			= new ViewCommandProperty<EntrepriseFacturanteUIView>("VerifierNrTVACommand", VerifierNrTVACommandProperty_Execute);
		private static void VerifierNrTVACommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<EntrepriseFacturanteUIView> e)
		{
			e.EntityView.EntrepriseFacturante.Dossier.Entreprise.VerifierNumeroTva();
		}


		#endregion
		#endregion

		/// <summary>
		/// Obtient la visibilité de la zone d'identifiant chorus pro
		/// </summary>
		public static Visibility VisibiliteChorusPro
		{
			get
			{
				if (!ChorusProHelper.EstChorusProModuleActif())
				{
					return Visibility.Collapsed;
				}
				return Visibility.Visible;
			}
		}

		/// <summary>
		/// Commande de changement du mot de passe Chorus Pro.
		/// </summary>
		public ViewCommand ChangerMotDePasseChorusProCommand
		{
			get { return GetValue(ChangerMotDePasseChorusProCommandProperty); }
		}
		/// <summary>
		/// Commande de changement du mot de passe Chorus Pro.
		/// </summary>
		public static readonly ViewCommandProperty<EntrepriseFacturanteUIView> ChangerMotDePasseChorusProCommandProperty
			= new ViewCommandProperty<EntrepriseFacturanteUIView>("ChangerMotDePasseChorusProCommand", ChangerMotDePasseChorusProCommandProperty_Execute);
		private static void ChangerMotDePasseChorusProCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<EntrepriseFacturanteUIView> e)
		{
			BusinessResult uiBusinessResult = new BusinessResult();

			using (ChangementMotDePasseForm uiFormChangementDeMotDePasse = new ChangementMotDePasseForm())
			{
				MotPasseParam uiContexteMotDePasse = new MotPasseParam() { AutoriseMotDePasseVide = true, AfficheAncienMotDePasse = false, TailleMotDePasse = CommonCst.TailleDonnees.MOT_DE_PASSE };
				if (uiFormChangementDeMotDePasse.ShowDialog(uiContexteMotDePasse) == DialogResult.OK)
				{
					InfosChangementMotDePasse uiContexteForm = uiContexteMotDePasse.Contexte;
					e.EntityView.EntrepriseFacturante.BeginEdit();
					e.EntityView.EntrepriseFacturante.MotPasseChorusPro = StringHelperGc.Encoder(uiContexteForm.NouveauMotDePasse);
				}
			}

			e.EntityView.CheckBusinessResult(uiBusinessResult);
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView> EntrepriseFacturanteUIViewInstance
			= new EntityInstanceProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, string> CommentaireParamEDIProperty
			= new EntityValueProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, string>("CommentaireParamEDI");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, string> MentionsLegalesProperty
			= new EntityValueProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, string>("MentionsLegales");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, EntrFisc, EntrFiscView> EntrepotsFiscauxProperty
			= new EntityListProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, EntrFisc, EntrFiscView>("EntrepotsFiscaux");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, BanquesUI, BanquesUIView> BanquesUIProperty
			= new EntityReferenceProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, BanquesUI, BanquesUIView>("BanquesUI");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, ParamEDISociete, ParamEDISocieteView> ParamEDIProperty
			= new EntityReferenceProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, ParamEDISociete, ParamEDISocieteView>("ParamEDI");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, CommuneProductionUI, CommuneProductionUIView> CommunesProductionProperty
			= new EntityListProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, CommuneProductionUI, CommuneProductionUIView>("CommunesProduction");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, Lanlavik.GC.Common.Tiers.EntrepriseFacturante, EntrepriseFacturanteView> EntrepriseFacturanteProperty
			= new EntityReferenceProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, Lanlavik.GC.Common.Tiers.EntrepriseFacturante, EntrepriseFacturanteView>("EntrepriseFacturante");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, Guid> IdFictifOutilsProperty
			= new EntityValueProperty<EntrepriseFacturanteUI, EntrepriseFacturanteUIView, Guid>("IdFictifOutils");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CommentaireParamEDI
		{
			get { return GetValue(CommentaireParamEDIProperty); }
			set { SetValue(CommentaireParamEDIProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string MentionsLegales
		{
			get { return GetValue(MentionsLegalesProperty); }
			set { SetValue(MentionsLegalesProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<EntrFiscView> EntrepotsFiscaux
		{
			get { return GetValue(EntrepotsFiscauxProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public BanquesUIView BanquesUI
		{
			get { return GetValue(BanquesUIProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ParamEDISocieteView ParamEDI
		{
			get { return GetValue(ParamEDIProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<CommuneProductionUIView> CommunesProduction
		{
			get { return GetValue(CommunesProductionProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public EntrepriseFacturanteView EntrepriseFacturante
		{
			get { return GetValue(EntrepriseFacturanteProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid IdFictifOutils
		{
			get { return GetValue(IdFictifOutilsProperty); }
			set { SetValue(IdFictifOutilsProperty, value); }
		}
	}
}
