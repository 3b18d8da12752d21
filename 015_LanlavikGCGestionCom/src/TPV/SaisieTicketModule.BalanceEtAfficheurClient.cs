using System;
using System.Linq;
using System.Windows.Controls;

using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.UI;
using Lanlavik.Windows.Data.ViewAttribute;

using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Tiers;
using ISite = Lanlavik.CFGIP.General.Entities.Tiers.ISite;
using Site = Lanlavik.GC.GestionCom.TPV.Site;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Messaging;
using Lanlavik.Rights;
using System.Windows;
using Lanlavik.GC.GestionCom.TPV.Afficheurs;
using Lanlavik.GC.GestionCom.Lookup;
using System.Windows.Forms;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.ServiceModel;
using Lanlavik.CFGIP.General.Parametres.Internet;

namespace Lanlavik.GC.GestionCom.TPV
{
	public partial class SaisieTicketModule : SaisieDocumentVenteModuleBase
	{
		#region Méthodes privées

		/// <summary>
		/// Trace l'historique lors de la suppression d'une ligne.
		/// </summary>
		/// <param name="docDetailUiView">Ligne de ticket supprimée.</param>
		void HistoriqueOperationSuppression(DocDetailUIView docDetailUiView)
		{
			// si le montant de la ligne est nul ou si la ligne n'a pas de produit
			if (docDetailUiView.MontantTTC == 0 || docDetailUiView.ProduitUtilise == null)
				return;

			// On s'assure que les éventuelles modifs de la ligne avant suppressions
			// ont déclenchés la création de ligne dans des cas rares ou le curseur
			// reste dans le grille quand on supprime (on peut alors modifier la ligne dans
			// la grille par double clique).
			HistoriqueOperationInitialisationTicket(DocHistorique, VendeurCourant.Code);

			// A line still being added in the grid has not traced its history yet; tracing it here
			// puts its creation ahead of the deletion entry that follows.
			if (CurrentItem != null && CurrentItem.Details != null && CurrentItem.Details.CurrentItem != null && CurrentItem.Details.CurrentItem.IsAdding)
			{
				DocDetailUIView_HistoriqueOperationTracee(CurrentItem.Details.CurrentItem, null);
			}

			// Added only after the pending line has been traced, so the deletion entry comes after
			// any earlier change to the same line.
			AjouterHistoriqueOperation(DocumentUITransformation.DocDetailUIVersHistoriqueOperationMetaDocDetail(docDetailUiView, TypeHistoriqueOperationEnum.Suppression, VendeurCourant.Code));

			// sur les modif précedentes, on remet DocDetailId à DocDetailId.Empty afin qu'il n'y ait pas 
			// de maj de la table DOCDETAIL L'insertion de la ligne suppriméee se fera sur un select et pas un  update
			// Bug "Deux opérations identiques dans l'historique des opérations
			foreach (HistoriqueOperationMetaDocDetail item in DocHistorique.OfType<HistoriqueOperationMetaDocDetail>().Where(item => Equals(item.HistoriqueDocDetail.DocDetailId, docDetailUiView.Id)))
			{
				// Clearing the id on earlier entries for this line makes the history save insert a
				// new row rather than update the DOCDETAIL row, so the deletion is not recorded as
				// a second identical operation.
				item.HistoriqueDocDetail.DocDetailId = System.Guid.Empty;
			}
		}

		/// <summary>
		/// Sauvegarde et trace dans la liste des documents supprimés.
		/// </summary>
		/// <returns>Résultat de la sauvegarde des documents supprimés.</returns>
		BusinessResult SauverDocumentSupprimeListeDepuisUpdatingEntity()
		{
			// With no detail lines nothing is saved and an empty result is returned.
			BusinessResult br = new BusinessResult();

			// on trace la modification dans la table des documents supprimés et le retour permet de revoir le ticket à la main
			if (!UpdatingEntity.CurrentItem.Details.IsNullOrEmpty())
			{
				// Document à tracer.
				DocumentSupprimeListe documentSupprimeListe = new DocumentSupprimeListe()
				{
					Id = System.Guid.NewGuid(),
					SocieteId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId,
					NrDocument = "0",
					TypeDocument = "TK",
					DateDocument = UpdatingEntity.CurrentItem.Dt,
					DateSuppression = DateTime.Now,
					DocumentId = CurrentEntity.Id,
					MontantHT = UpdatingEntity.CurrentItem.MontantHT,
					MontantTVA = UpdatingEntity.CurrentItem.MontantTVA,
					MontantTTC = UpdatingEntity.CurrentItem.MontantTTC,
					ModeDeSaisie = EnumHelper.GetDataValue<ModeSaisieDocumentSupprimeEnum>(ModeSaisieDocumentSupprimeEnum.Synchro)
				};

				// The client lookup result replaces br; the address text below is built from the
				// returned client whatever its result.
				Tiers.Client client = InstanceFor<ClientUIService>().DonnerElement(UpdatingEntity.CurrentItem.TiersId, out br);

				if (!string.IsNullOrWhiteSpace(client.AdrLiv.Titre))
				{
					// The address is built as title, name, " - " postcode, then town; empty parts
					// are skipped, so a client with only a town gives " " followed by the town.
					documentSupprimeListe.AdresseTiers += client.AdrLiv.Titre;
				}

				if (!string.IsNullOrWhiteSpace(client.NomComplet))
				{
					documentSupprimeListe.AdresseTiers += " " + client.NomComplet;
				}

				if (!string.IsNullOrWhiteSpace(client.AdrLiv.CodePostal))
				{
					documentSupprimeListe.AdresseTiers += " - " + client.AdrLiv.CodePostal;
				}

				if (!string.IsNullOrWhiteSpace(client.AdrLiv.Ville))
				{
					documentSupprimeListe.AdresseTiers += " " + client.AdrLiv.Ville;
				}

				var siteUIService = InstanceFor<SiteUIService>();

				BusinessResult<Site> brSite = siteUIService.DonnerElement(SiteCaisseId);

				br.Merge(brSite);

				// Reads the site code whatever the merged site result holds.
				documentSupprimeListe.SiteCode = brSite.Value.Code;
				documentSupprimeListe.Commentaire = UpdatingEntity.CurrentItem.Commentaire;
				documentSupprimeListe.EtatSynchroId = EnumHelper.GetDataValue<EtatSynchro>(EtatSynchroId);
				// Saved for the till site; errors are merged into the returned result.
				br.Merge(ServiceProviderHelper<IDocumentService>.Instance.SauverDocumentSupprime(documentSupprimeListe, SiteCaisseId));
			}

			return br;
		}

		#endregion

		#region Propriétés internes

		internal ContexteJournal ContexteJournal
		{
			get {
				// Built once, on first read; later changes to the current ticket or till site are
				// not reflected.
				if (_contexteJournal == null)
				{
					// Init le contexte journal sur le site caisse.
					_contexteJournal = JournalUIRules.DonnerContexteJournal(InfosDossierUIContext.DefaultContext, ClientContext.Current);
					// The journal context is tied to the till site rather than the default site.
					_contexteJournal.SiteId = SiteCaisseId;

					// Mise à jour Code site contexte journal.
					BusinessResult<Site> brSite = InstanceFor<SiteUIService>().DonnerElement(_contexteJournal.SiteId);
					if (CheckBusinessResult(brSite))
					{
						if (brSite.Value != null)
						{
							// A failed or empty site lookup leaves the site code as returned by
							// the journal rules.
							_contexteJournal.CodeSite = brSite.Value.Code;
						}
					}

					// Mettre à jour les ContexteJournal avec les données documents courants.
					if (CurrentItem != null)
					{
						// Company id and code from the ticket override the defaults only when they
						// are filled in.
						if (!GuidHelper.IsNullOrEmpty(CurrentItem.SocieteId))
						{
							_contexteJournal.SocieteId = CurrentItem.SocieteId;
						}

						if (!StringHelper.IsNullOrEmpty(CurrentItem.SocieteCode))
						{
							_contexteJournal.CodeSociete = CurrentItem.SocieteCode;
						}
					}
				}

				return _contexteJournal;
			}
		}

		#region ViewProperties (ex: IsolatedProperties)

		#region Utilisation balance

		/// <summary>
		/// Accesseur à l'indicateur indiquant si une liaison balance est utilisée appel en TPV.
		/// </summary>
		public bool UtiliseLienBalance
		{
			get { return GetValue(UtiliseLienBalanceProperty); }
			set { SetValue(UtiliseLienBalanceProperty, value); }
		}

		/// <summary>
		/// Permet de connaître le mode de fonctionnement avec la balance
		/// </summary>
		public ModeFonctionnementBalanceEnum ModeFonctionnementBalance
		{
			get { return GetValue(ModeFonctionnementBalanceProperty); }
			set { SetValue(ModeFonctionnementBalanceProperty, value); }
		}

		/// <summary>
		/// Gestionnaire du lien avec la balance
		/// </summary>
		public void DisposeManagerLienBalance()
		{
			if (_managerLienBalance != null)
			{
				// The serial port is closed before disposing, and the field is cleared so a second
				// call does nothing.
				_managerLienBalance.FermerPortCom();
				_managerLienBalance.Dispose();
				_managerLienBalance = null;
			}
		}

		#endregion

		#region Quantité

		/// <summary>
		/// <c>QuantiteRightType</c> : propriété d'accès pour les droits de la cellule quantité.
		/// </summary>
		[DependOn("CurrentItem.Details.CurrentItem.ProduitUtilise.ProduitPublication.EstPublieBalance")]
		[DependOn("CurrentItem.Details.CurrentItem.QuantiteUnitaire")]
		public RightType QuantiteRightType
		{
			get
			{
				// With no current line, quantity stays writable.
				if (CurrentItem != null && CurrentItem.Details != null && CurrentItem.Details.CurrentItem != null)
				{
					return TPVUIRules.DonnerRightTypeQuantite(ModeFonctionnementBalance, CurrentItem.Details.CurrentItem);
				}

				return RightType.Write;
			}
		}
		#endregion

		#region Tare

		/// <summary>
		/// <c>TareVisibilite</c> : propriété d'accès pour la visibilité de la cellule tare.
		/// </summary>
		[DependOn("CurrentItem.Details.CurrentItem.ProduitUtilise.Id")]
		[DependOn("CurrentItem.Details.CurrentItem.Tare")]
		public Visibility TareVisibilite
		{
			get
			{
				// With no current line, the tare cell is hidden.
				if (CurrentItem != null && CurrentItem.Details != null && CurrentItem.Details.CurrentItem != null)
				{
					return TPVUIRules.DonnerVisibiliteTare(ModeFonctionnementBalance, CurrentItem.Details.CurrentItem);
				}

				return Visibility.Collapsed;
			}
		}

		#endregion

		#endregion

		#region UpdatablePropertyChangedHandler (ex: PropertiesEvents)
		/// <summary>
		/// Handler du changement de la propriété <c>UtiliseAfficheurClient</c>.
		/// </summary>
		/// <param name="e"></param>
		private void UtiliseAfficheurClientProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<DocumentUI>, SaisieTicketModule, bool> e)
		{
			// Il n'est pas possible de demander une lecture balance sans afficheur.
			if (UtiliseLienBalance && !e.CurrentValue && ModeFonctionnementBalance == ModeFonctionnementBalanceEnum.LectureBalance)
			{
				// Scale reading needs the customer display, so turning the display off falls back
				// to manual entry.
				ModeFonctionnementBalance = ModeFonctionnementBalanceEnum.LectureManuelle;
			}
		}

		#endregion

		#region Méthodes appelées depuis le code Visuel
		/// <summary>
		/// Ouverture de la modale d'attente de poids après la recherche d'article.
		/// </summary>
		public bool OuvertureModaleAttentePoidsDepuisVisuel()
		{
			bool resultatAffichage = false;

			if (ModeFonctionnementBalance == ModeFonctionnementBalanceEnum.LectureBalance)
			{
				if(_produitRecherche != null)
				{
					ProduitBase produit = DonnerProduitBaseParId(_produitRecherche.Id);
					if(TPVRules.EstUtilisationBalance(ModeFonctionnementBalance, produit))
					{
						// True as soon as the dialog is shown, whether it is confirmed or
						// cancelled, so the caller knows the search was handled here.
						resultatAffichage = true;
						// Si la modale est validée on ajoute la ligne.
						// Sinon rien en cours.
						if(OuvertureModaleAttentePoids(produit))
						{
							AjouterNouvelleLigne(false, _produitRecherche.Id);
						}
						else
						{
							// A cancelled weighing drops the searched product so no line is added
							// for it later.
							_produitRecherche = null;
						}
					}
				}
			}

			return resultatAffichage;
		}

		/// <summary>
		/// Ouverture de la modale d'attente de poids.
		/// </summary>
		private bool OuvertureModaleAttentePoids(ProduitBase produitRecherche)
		{
			// The weighing state stays active for the whole time the dialog is open and is
			// released in finally, so a failing dialog never leaves the display stuck in weighing
			// mode.
			States.Include(_estPeseeEnCours);
			try
			{
				ParamAttenteBalanceUI paramAttenteBalanceUI = new ParamAttenteBalanceUI()
				{
					ModeLienBalance = ModeFonctionnementBalance,
					ManagerLienBalance = _managerLienBalance,
					ManagerAfficheurClient = _managerAfficheur,
					DonneesBalance = new AttenteBalanceUI()
					{
						CodeArticle = produitRecherche.Code,
						LibelleArticle = produitRecherche.LibCourt
					}
				};
                //Affectation du prix unitaire indicatif de l'article, en fonction de la catégorie tarifaire du bon.
                decimal? prixUnitaire = TPVRules.DonnerPrixTPV(produitRecherche, produitRecherche.UniteVenteCode, CurrentItem.CategorieTarifaire);
                if (prixUnitaire.HasValue)
                {
                    // The indicative price is rounded to 2 decimals with the mathematician
                    // rounding mode, then cast to double for the dialog; for example 1.235 gives
                    // 1.24 with round-half-up but may differ here on halves.
                    paramAttenteBalanceUI.DonneesBalance.PrixUnitaire = (double)Math.Round(Math.RoundKind.Mathematician, prixUnitaire.Value, 2);
                }		
				

				Windows.DialogResult resultatOuverture = Lanlavik.Windows.UIFormProxy<AffichageAttenteBalanceFormProxy>.Instance.AffichageAttente(paramAttenteBalanceUI);

				if(resultatOuverture == Lanlavik.Windows.DialogResult.Ok)
				{
					// The dialog may switch the scale mode, for example to manual entry, and that
					// choice becomes the mode of the screen.
					ModeFonctionnementBalance = paramAttenteBalanceUI.ModeLienBalance;
					if(ModeFonctionnementBalance == ModeFonctionnementBalanceEnum.LectureBalance)
					{
						// The weight is kept only when the mode is still scale reading; a manual
						// entry leaves the previous weight untouched.
						_poidsBalance = paramAttenteBalanceUI.DonneesBalance.Poids.GetValueOrDefault();
					}
				}

				// Any result other than Ok means the caller adds no line.
				return resultatOuverture == Lanlavik.Windows.DialogResult.Ok;
			}
			finally
			{
				States.Exclude(_estPeseeEnCours);
			}
		}

		/// <summary>
		/// Ajoute la gestion de pesée sur le changement de produit.
		/// </summary>
		/// <param name="produitSelectionneId">Id du produit sélectionné.</param>
		private void AjouterLigneSuivantProduit(Guid? produitSelectionneId)
		{
			// A null or empty id adds no line.
			if (!GuidHelper.IsNullOrEmpty(produitSelectionneId))
			{
				ProduitBase produit = DonnerProduitBaseParId(produitSelectionneId.Value);

				bool ouverture = true;
				// Products that do not need the scale in the current mode are added directly,
				// without the dialog.
				if(TPVRules.EstUtilisationBalance(ModeFonctionnementBalance, produit))
				{
					ouverture = OuvertureModaleAttentePoids(produit);
				}

				if(ouverture)
				{
					AjouterNouvelleLigne(false, produitSelectionneId);
				}
			}
		}

		/// <summary>
		/// Recherche le produit.
		/// </summary>
		/// <param name="produitId">Id du produit.</param>
		/// <returns>Le produit.</returns>
		private ProduitBase DonnerProduitBaseParId(Guid produitId)
		{
			ProduitBaseChargementEnum produitBaseChargementEnum =
					ProduitBaseChargementEnum.ChargerRalentisseurs
					| ProduitBaseChargementEnum.ChargerUniteVente
					| ProduitBaseChargementEnum.ChargerProduitRemiseMaximum;

			BusinessResult br;
			// Prices are loaded for the ticket's price category, so the same product can carry
			// different prices on different tickets.
			ProduitBase produitBase = ProduitDataProvider.ProduitBaseUIService.DonnerProduitBaseInfosParId(produitId, produitBaseChargementEnum, new ProduitBaseChargementFilterCompl() { CategTarifaire = CurrentItem.CategorieTarifaire }, out br);

			// A failed lookup is reported here, but the returned product is still passed on to the
			// caller.
			CheckBusinessResult(br);

			return produitBase;
		}
		#endregion

		#region Affichage afficheur client
		#region Affichage du total
		private void AfficherTotalSurAfficheurClient(decimal? montantTTC, decimal renduMonnaie, Devise devise, string codeReglement, string modeReglementEspece)
		{
			if (!EstAfficheurClientUtilisable()) return;

			// Stopping the timer keeps the total on screen; otherwise the next tick would replace
			// it with the general display.
			InterrompreAfficheurClientTemporaire();

			CheckBusinessResultAfficheur(_managerAfficheur.AfficherTotal(montantTTC, renduMonnaie, devise, codeReglement, modeReglementEspece));
		}
		#endregion

		#region Affichage des remiseS temporairement
		/// <summary>
		/// Affiche la remise pied temporairement.
		/// </summary>
		/// <param name="pourcentageRemise">Pourcentage de remise saisie.</param>
		private void AfficherTemporairementRemisePiedSurAfficheurClient(double? pourcentageRemise)
		{
			if (!EstAfficheurClientUtilisable()) return;

			// A null discount shows nothing and leaves the timer as it is.
			if (pourcentageRemise != null)
			{
				DemarrerAfficherTemporairementSurAfficheurClient(_managerAfficheur.AfficherRemisePied((double)pourcentageRemise));
			}
		}

		/// <summary>
		/// Affiche la remise ligne temporairement.
		/// </summary>
		/// <param name="libelle">Libellé ligne.</param>
		/// <param name="idProduit">Id produit associé à la ligne.</param>
		/// <param name="pourcentageRemise">Pourcentage de remise saisie.</param>
		private void AfficherTemporairementRemiseLigneSurAfficheurClient(String libelle, Guid idProduit, double? pourcentageRemise)
		{
			if (!EstAfficheurClientUtilisable()) return;

			if (pourcentageRemise != null)
			{
				DemarrerAfficherTemporairementSurAfficheurClient(_managerAfficheur.AfficherRemiseLigne(libelle, idProduit, (double)pourcentageRemise, this));
			}
		}

		/// <summary>
		/// Affiche l'opération de suppression de ligne temporairement.
		/// </summary>
		/// <param name="ligneSupprimee">Libellé de la ligne supprimée.</param>
		/// <param name="idProduitSupprime">Id produit associé à la ligne supprimée.</param>
		/// <param name="quantiteSupprime">Quantité ligne supprimée.</param>
		/// <param name="uniteVente">Libéllé de l'unité de vente.</param>
		private void AfficherTemporairementSuppressionLigneSurAfficheurClient(String ligneSupprimee, Guid? idProduitSupprime, String quantiteSupprime, string uniteVente)
		{
			if (!EstAfficheurClientUtilisable()) return;

			// Affiche l'opération de suppression de ligne.
			DemarrerAfficherTemporairementSurAfficheurClient(_managerAfficheur.AfficherSuppressionLigne(ligneSupprimee, idProduitSupprime, quantiteSupprime, uniteVente, this));
		}
		#endregion
		#region Affichage ligne courante
		private void AfficherTemporairementLigneCouranteSurAfficheurClient(string libelle, System.Guid idProduit, decimal? prixUnitaire, string quantite, decimal? montantTTC, string uniteVenteCode, Devise devise, IObjectProvider objectProvider, Guid? gratuiteId, bool estPeseeManuelle)
		{
			if (!EstAfficheurClientUtilisable()) return;

			DemarrerAfficherTemporairementSurAfficheurClient(_managerAfficheur.RafraichirLigneCourante(libelle, idProduit, prixUnitaire, quantite, montantTTC, uniteVenteCode, devise, objectProvider, gratuiteId, estPeseeManuelle));
		}
		#endregion
		#region Tools pour afficheur client
		private void DemarrerAfficherTemporairementSurAfficheurClient(BusinessResult brAffichageTemporaire)
		{
			ControlerResultatAfficheur(brAffichageTemporaire);
			// Initalise le timer pour le retour à l'affichage général.
			if (brAffichageTemporaire.IsSuccess && _timerAfficheurClientTemporaire != null)
			{
				// Stop then Start restarts the full interval, so each new temporary message gets
				// its whole display time and the general screen returns only after the last one.
				_timerAfficheurClientTemporaire.Stop();
				_timerAfficheurClientTemporaire.Start();
			}
		}

		/// <summary>
		/// Vérifie que le manager afficheur client existe et que l'utilisation de l'afficheur client est activée.
		/// </summary>
		/// <returns>Vrai si l'afficheur client est utilisable.</returns>
		private bool EstAfficheurClientUtilisable()
		{
			if (UtiliseAfficheurClient && _managerAfficheur != null) return true;

			return false;
		}
		#endregion
		#region Gestion des timers

		/// <summary>
		/// Initialistion des timers de l'afficheur secondaire.
		/// </summary>
		private void InitialiserAfficheurClientTemporaire()
		{
			// The timer is created only once, and only when the customer display is in use; later
			// calls keep the existing one.
			if (UtiliseAfficheurClient && _timerAfficheurClientTemporaire == null)
			{
				_timerAfficheurClientTemporaire = new Timer();
				// The interval sets how long a temporary message stays on the customer display
				// before the general screen comes back.
				_timerAfficheurClientTemporaire.Interval = _dureeAffichageClientTemporaire;
				_timerAfficheurClientTemporaire.Tick += AffichageClientTemporaire_Tick;
			}
		}

		/// <summary>
		/// Désactivation des timers de l'afficheur secondaire.
		/// </summary>
		private void DesactiverAfficheurClientTemporaire()
		{
			if (_timerAfficheurClientTemporaire != null)
			{
				_timerAfficheurClientTemporaire.Stop();
				// The handler is detached so a stopped timer can no longer call back into this
				// screen.
				_timerAfficheurClientTemporaire.Tick -= AffichageClientTemporaire_Tick;
			}
		}

		/// <summary>
		/// Annule l'affichage temporaire. 
		/// </summary>
		/// <remarks>Utile afin d'afficher le total.</remarks>
		private void InterrompreAfficheurClientTemporaire()
		{
			// Arrête le timer pour le retour à l'affichage général
			// afin que le Total affiché ne soit pas remplacé par l'affichage général.
			if (_timerAfficheurClientTemporaire != null)
			{
				_timerAfficheurClientTemporaire.Stop();
			}
		}

		/// <summary>
		/// Afficher l'affichage général de l'afficheur secondaire sur évènement tick.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void AffichageClientTemporaire_Tick(object sender, EventArgs e)
		{
			// Arrête le timer.
			if (_timerAfficheurClientTemporaire != null)
			{
				_timerAfficheurClientTemporaire.Stop();
			}

			// Affichage étoile en cours car TPV à l'attente d'un poids.
			if (!EstAfficheurClientUtilisable()) return;
			// While a weighing dialog is open, the tick shows the weighing-in-progress screen
			// instead of the line summary, so the display keeps showing that the till is waiting
			// for a weight.
			if (States.IsActive(_estPeseeEnCours))
			{
				ControlerResultatAfficheur(_managerAfficheur.AfficherPeseeEnCours());
			}
			else if (CurrentItem != null && CurrentItem.Details != null && CurrentItem.Details.CurrentItem != null)
			{
				// Uses the current grid line; a ticket with no current line falls to the waiting
				// message below.
				ControlerResultatAfficheur(_managerAfficheur.AfficherResumeLigne(CurrentItem.Details.CurrentItem.LibelleCourt, CurrentItem.Details.CurrentItem.Produit.Id, CurrentItem.Details.CurrentItem.MontantTTC, DeviseCourante, CurrentItem.Details.CurrentItem.GratuiteId, TPVRules.EstPeseeManuelle(CurrentItem.Details.CurrentItem.UpdatingEntity), this));
			}
			else
			{
				ControlerResultatAfficheur(_managerAfficheur.AfficherMessageAttente());
			}
		}
		#endregion

		#region Gestion du mail
		private void DesactiverAffichageClientMail()
		{
			BusinessResult<Guid> brParamClientMail = ServiceProviderHelper<IParametresInternetService>.Instance.LireParametrageMailPourUtilisateur();

			// Pop-ups are paused only when a mail setting is found for the user; otherwise nothing
			// is stored and restoring does nothing.
			if (CheckBusinessResult(brParamClientMail) && !Lanlavik.GuidHelper.IsNullOrEmpty(brParamClientMail.Value))
			{
				// Rechercher le paramétrage de messagerie.
				BusinessResult<MessagingParameter> brMessagingParameter = InstanceFor<MessagingParametersDataProvider>().GetMessagingParameter(brParamClientMail.Value);

				if (CheckBusinessResult(brMessagingParameter) && brMessagingParameter.Value != null)
				{
					_messagingParameter = brMessagingParameter.Value;

					// Stockage de la valeur d'origine.
					_precedentDisplayMessagingWindow = _messagingParameter.DisplayMessagingWindows;

					// Désactivation temporaire de l'affichage.
					brMessagingParameter.Value.DisplayMessagingWindows = false;
				}
			}
		}

		private void RestaurerAffichageClientMail()
		{
			if (_messagingParameter != null)
			{
				// Restores only when the pause step found a setting; calling it before that
				// changes nothing.
				_messagingParameter.DisplayMessagingWindows = _precedentDisplayMessagingWindow;
			}
		}
		#endregion
		#endregion
		#endregion
	}
}
