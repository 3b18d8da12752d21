/*
 * Runs the modal entry form for one cash movement detail of the point-of-sale ticket. The
 * constructor wires three form events. PrepareParamChanged builds the module when the incoming
 * parameter carries a site. ParamChanged then checks that a free open register exists and, if no
 * module was built yet, picks a site and opens a session on it. It then puts focus on the amount
 * and may show a one-time help message. The module lives in the base InternalModule, which every
 * handler reads through the Module property, and Closing ends its session.
 */
using System;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.Common.Protection;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.TPV.Lookup;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.TPV
{
	/// <summary>
	/// Saisie d'un détail de mouvement d'espèce du ticket de caisse
	/// </summary>
	[UIFormProxyOpenerCategory(UIFormProxyOpenerCategory.PROGRAMMED, "proxy utilisé pour le TPV, impossible à tester dans ce cas, la forme n'a pas de parent")]
	public partial class SaisieMvtEspeceForm
	{
		/// <summary>
		/// Initialiser le module
		/// </summary>
		private void InitializeModule(Guid siteId, Guid? societeId)
		{
			// Each call replaces the current module with a new one for the given site and optional
			// company, so the handler below is attached to that new instance.
			this.Module = UIModuleFactory.CreateModule<SaisieMvtEspeceModule>(new TPVModuleOption("TPVModuleOption", true)
				{
					SiteId = siteId,
					SocieteId = societeId,
				});

			// The module raises this event when the quantity box should take the focus.
			this.Module.FocusQuantite += this.Module_FocusQuantite;
		}

		/// <summary>
		/// Obtient ou définit le module associé
		/// </summary>
		public new SaisieMvtEspeceModule Module
		{
			get
			{
				// Getter and setter share the base InternalModule slot, so Module is null until
				// InitializeModule has run.
				return (SaisieMvtEspeceModule)this.InternalModule;
			}

			set
			{
				this.InternalModule = (Windows.Data.Internal.MIBEVIOModule)value;
			}
		}

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public SaisieMvtEspeceForm()
		{
			this.InitializeComponent();
			// PrepareParamChanged may build the module from the parameter; ParamChanged only falls
			// back to ChoisirSiteCaisse when Module is still null.
			this.ParamChanged += this.SaisieMvtEspeceForm_ParamChanged;
			this.PrepareParamChanged += this.SaisieMvtEspeceForm_PrepareParamChanged;
			this.Closing += this.SaisieMvtEspeceForm_Closing;
		}

		/// <summary>
		/// Gérer l'événement fermeture de la forme
		/// </summary>
		/// <param name="sender">Source de l'événement</param>
		/// <param name="e">Données de l'événement</param>
		private void SaisieMvtEspeceForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Module is null when no site was ever chosen, and then there is no session to close.
			if (this.Module != null)
			{
				this.Module.FermerSession();
			}
		}

		/// <summary>
		/// Se positionne sur le montant
		/// </summary>
		/// <param name="sender">Source de l'événement</param>
		/// <param name="e">Données de l'événement</param>
		private void Module_FocusQuantite(object sender, EventArgs e)
		{
			//IW est incapable de changer le focus sur le contrôle s'il n'a pas encore de focus. Je fixe le focus sur le controle pour le bon fonctionnement et la mise à jour de l'interface
			UIFocusManager.SetFocus(this.x_ExtendedTextBox_Quantite);
			// Selecting the whole text lets the next keystroke replace the current quantity
			// instead of appending to it.
			this.x_ExtendedTextBox_Quantite.SelectAll();
		}

		/// <summary>
		/// Gestion de l'événement PrepareParamChanged
		/// </summary>
		private void SaisieMvtEspeceForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
		{
			TPVParamSaisieMvtEspece param = e.Param as TPVParamSaisieMvtEspece;

			// Any other parameter type, or one without a site, leaves Module untouched, and
			// ParamChanged will ask for the site.
			if (param != null && !GuidHelper.IsNullOrEmpty(param.SiteId))
			{
				InitializeModule(param.SiteId.Value, param.SocieteId);
			}
		}

		/// <summary>
		/// Choix du site caisse en milieu centralisé
		/// </summary>
		private void ChoisirSiteCaisse()
		{
			BusinessResult result = new BusinessResult();
			// On a central site with the networked point-of-sale module, the user must pick a
			// register site; otherwise the dossier's own site is used directly.
			if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleTPVReseau && UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
			{
				Guid siteId;
				bool siteTrouve;
				DialogResult dialogRes;
				siteTrouve = false;

				LookupHelper SiteCaisseTpvLookupHelper = new LookupHelper();
				//Affichage de lookup de site caisse TPV
				SiteCaisseTpvLookupHelper.KindId = "GC.GestionCom.SiteCaisseTPVReseauTPV";
				SiteCaisseTpvLookupHelper.IsMultiSelection = false;
				SiteCaisseTpvLookupHelper.SetPresenter(Windows.Touch.UITouchPresenter.Instance);
				SiteCaisseTPVLookupModule.LookupEvents[SiteCaisseTpvLookupHelper].Initialize += this.SiteCaisseTPVLookup_Initialize;
				// Repeats until a session opens or the user leaves the lookup with anything other
				// than Ok.
				do
				{
					dialogRes = SiteCaisseTpvLookupHelper.ShowDialog();
					if (dialogRes == DialogResult.Ok)
					{
						// The lookup is single-selection, so only the first selected key is used.
						siteId = (SiteCaisseTpvLookupHelper.SelectedKeys as System.Collections.Generic.IList<Guid>).FirstOrDefault();

						//Initialise le module avec le site
						this.InitializeModule(siteId, null);
						// Opens the point-of-sale session for the signed-in user on the chosen
						// site, using the new module's journal context.
						BusinessResult<ModuleApplicatifSession> resultOuvreSession = TPVUIRules.OuvrirSessionTPV(Lanlavik.Progiciel.ServiceModel.ClientContext.Current.AuthenticatedUser.Id, siteId, this.Module.ContexteJournal, this.Module);
						result.Merge(resultOuvreSession);
						if (!result.HasViolations())
						{
							siteTrouve = true;
							this.Module.Session = resultOuvreSession.Value;
						}
						else
						{
							this.Module.CheckBusinessResult(result);
							// After the violations are shown, the site-already-in-use error is
							// dropped from the accumulated result before the lookup reopens for
							// another choice.
							result.Clear(BusinessErrorKindsCommon.Protection2013.ErreurModuleUtiliseSurSite);
						}
					}
				}
				while (siteTrouve == false && dialogRes == DialogResult.Ok);
			}
			else
			{
				Guid siteId = UIContextBase<InfosDossierUIContext>.DefaultContext.SiteId;
				//Initialise le module avec le site
				this.InitializeModule(siteId, null);
				BusinessResult<ModuleApplicatifSession> resultOuvreSession = TPVUIRules.OuvrirSessionTPV(Lanlavik.Progiciel.ServiceModel.ClientContext.Current.AuthenticatedUser.Id, siteId, this.Module.ContexteJournal, this.Module);
				result.Merge(resultOuvreSession);
				// With no retry here, the session is kept only when the result passes the check.
				if (this.Module.CheckBusinessResult(result))
				{
					this.Module.Session = resultOuvreSession.Value;
				}
			}
		}

		/// <summary>
		/// Gestion de l'événement ParamChanged
		/// </summary>
		private void SaisieMvtEspeceForm_ParamChanged(object sender, ParamChangeEventArgs e)
		{
			// Looks only for open registers that are not in use; EstCaisseSurSD is set to false.
			SiteCaisseOuvertureClotureFiltre siteCaisseClotureParams = new SiteCaisseOuvertureClotureFiltre
			{
				EstCaisseOuverte = true,
				EstFiltreSurCaisseNonUtilisee = true,
				EstCaisseSurSD = false
			};
			System.Collections.Generic.List<string> caissesNonDisponibles;
			// The names of unavailable registers come back in the out list and feed the error
			// message below.
			var caissesDispoEnCours = ServiceProviderHelper<ICaisseService>.Instance.ExisteCaisseDisponible(siteCaisseClotureParams, UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral, UIContextBase<InfosDossierUIContext>.DefaultContext.SiteId, Lanlavik.Progiciel.ServiceModel.ClientContext.Current.AuthenticatedUser.Id, out caissesNonDisponibles);

			if (!caissesDispoEnCours.IsSuccess)
			{
				UIBusinessResultHelper.ShowViolations(caissesDispoEnCours, false);
				// If the availability check itself fails, its violations are shown and the form
				// closes without building a module.
				this.FermerModale();
			}
			else
			{
				if (!caissesDispoEnCours.Value)
				{
					TPVUIRules.AfficherErreurAucuneCaisseDispo("GestionCom.TPV.SaisieMvtEspeceForm.AucuneCaisseDisponible", caissesNonDisponibles);
					this.FermerModale();
				}
				else
				{
					// Only reached when PrepareParamChanged did not build a module.
					if (this.Module == null)
					{
						this.ChoisirSiteCaisse();
					}

					// Module can still be null only on the central-site path when the lookup was
					// never confirmed with Ok; then the form closes.
					if (this.Module != null)
					{
						this.FocusMontant();

						// The help message is only considered on a central site, and only when the
						// ticket entry form has no instance or is not showing.
						if (UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral
						&& (
							UIFormProxy<SaisieTicketFormProxy>.Instance.HasInstance() == false
									|| UIManager.Instance.IsShowing(UIFormProxy<SaisieTicketFormProxy>.Instance.GetInstance() as SaisieTicketForm) == false))
						{
							//Test affichage du message d'aide sur les paramétrages catégories de mouvement espèce
							var result = this.Module.InstanceFor<AideUtilisateurUIService>(AideUtilisateurUIService.DefaultDescription).EstTypeAideUtilisateurAAfficher(TypeAideUtilisateurEnum.ParamCategMvtEspeceCarteBonAchatCarteFidelite);
							if (this.Module.CheckBusinessResult(result))
							{
								if (result.Value)
								{
									NePlusVoirMsgUI nePlusVoirMsgUI = new NePlusVoirMsgUI();
									nePlusVoirMsgUI.Titre = ApplicationResources.Instance.GetString("Common.AideUtilisateur.TPV.TitreMouvementsEspeces");
									nePlusVoirMsgUI.MessagePrincipal = ApplicationResources.Instance.GetString("Common.AideUtilisateur.TPV.InfoNouveauParamCategMvtEspeceMsg");
									DialogResult dialogResult = UIFormProxy<AffichageNePlusVoirMsgFormProxy>.Instance.OuvrirModaleAideUtilisateurOkEtCustomUn(nePlusVoirMsgUI, "Common.AideUtilisateur.TPV.AccederParametrage");
									// Ticking the "do not show again" box saves the help as hidden
									// and invalidates the cached help list so later checks reload
									// it.
									if (nePlusVoirMsgUI.NePlusVoirMsg == true)
									{
										var resultSauveAideUtilisateur = ServiceProviderHelper<IAideUtilisateurService>.Instance.SauverAideUtilisateur(new AideUtilisateur()
										{
											EstAAfficher = false,
											TypeAideUtilisateur = TypeAideUtilisateurEnum.ParamCategMvtEspeceCarteBonAchatCarteFidelite
										});

										if (this.Module.CheckBusinessResult(resultSauveAideUtilisateur))
										{
											this.Module.InstanceFor<AideUtilisateurUIService>(AideUtilisateurUIService.DefaultDescription).InvaliderListe();
										}
										else
										{
											// On a save failure the method stops here, so the
											// shortcut to the parameters screen is skipped.
											return;// sortie car on a une violation sur la sauvegarde de l'aide utilisateur
										}
									}

									// The custom button opens the parameters screen only if the
									// user holds the point-of-sale parameters right.
									if (dialogResult == DialogResult.CustomOne && DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.General.ParametresTpv))
									{
										// Pending edits are cancelled before this modal closes, so
										// nothing half-entered is kept.
										this.Module.CancelEdit();
										UIFormProxy<SaisieMvtEspeceFormProxy>.Instance.FermerModale();
										ParamParamGenCaisseUI paramUI = new ParamParamGenCaisseUI();
										paramUI.OngletSelectionne = TPVCst.OngletParamTPVSelectionne.AutresModesRecherche;
										// Marks this help as already displayed so the parameters
										// screen can skip showing it again.
										paramUI.ListeAidesUtilisateurDejaAffichees.Add(TypeAideUtilisateurEnum.ParamCategMvtEspeceCarteBonAchatCarteFidelite);

										UIFormProxy<SaisieParamGenCaisseFormProxy>.Instance.Show(paramUI);
									}
								}
							}
						}
					}
					else
					{
						this.FermerModale();
					}
				}
			}
		}

		/// <summary>
		/// Initialise le lookup del site caisse TPV
		/// </summary>
		/// <param name="sender">Source de l'événement</param>
		/// <param name="e">Paramètres de l'événement</param>
		private void SiteCaisseTPVLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SiteCaisseOuvertureClotureFiltre> e)
		{
			// Applies the same open-and-unused filter that ParamChanged uses for its availability
			// check.
			e.Params.EstCaisseOuverte = true;
			e.Params.EstFiltreSurCaisseNonUtilisee = true;
		}

		/// <summary>
		/// Fermer la modale
		/// </summary>
		public void FermerModale()
		{
			Close();
		}

		/// <summary>
		/// Called once the module is ready; selecting the text lets the first keystroke replace the
		/// amount.
		/// </summary>
		public void FocusMontant()
		{
			this.x_ExtendedTextBox_Montant.Focus();
			this.x_ExtendedTextBox_Montant.SelectAll();
		}
	}
}
