namespace Lanlavik.GC.GestionCom.TPV
{
	using Lanlavik.Components;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.GestionCom.Balance;
	using Lanlavik.GC.GestionCom.Tiers;
	using Lanlavik.GC.GestionCom.Utilitaires;
	using Lanlavik.ProgicielClient;
	using Lanlavik.Progiciel;
	using Lanlavik.Progiciel.ServiceModel;

	using Lanlavik.ServiceModel;
	using Lanlavik.StringExtensions;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Documents;
	using System.Windows.Media.Animation;

	public partial class ImpressionTPVZCaisseForm : UIFormGC
	{
		private void InitializeModule()
		{
			this.Module = UIModuleFactory.CreateModule<ImpressionTPVZCaisseModule>();
		}

		public new ImpressionTPVZCaisseModule Module
		{
			get { return (ImpressionTPVZCaisseModule)base.InternalModule; }
			set
			{
				base.InternalModule = value;
			}
		}

		public ImpressionTPVZCaisseForm()
		{
			this.InitializeComponent();
			this.InitializeModule();

			this.PrepareParamChanged += this.ImpressionTPVZCaisseForm_PrepareParamChanged;
			this.ParamChanged += this.ImpressionTPVZCaisseForm_ParamChanged;

			this.Closed += this.ImpressionTPVZCaisseForm_Closed;
		}


		/// <summary>
		/// Événement déclenché à la fermeture de la fenêtre
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImpressionTPVZCaisseForm_Closed(object sender, EventArgs e)
		{
			// Printing on close runs only when the dialog ends with Yes. Closes done by the load
			// checks are not expected to produce Yes, so they do not print a second time.
			if (this.DialogResult == DialogResult.Yes)
			{
				this.Module.ImprimerCommand.Execute();
			}
		}

		/// <summary>
		/// On charge les critères
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImpressionTPVZCaisseForm_ParamChanged(object sender, ParamChangeEventArgs e)
		{
			BusinessResult lRes = new BusinessResult();

			if (InfosDossierUIContext.DefaultContext.EstCompteursTicketParametresAuMoinsUnSite)
			{
				//Le paramètres de type d'édition (XCaisse) et le site doivent être initialisé quoi qu'il arrive
				if (this.Module.TypeEdition == TPVCst.TypeEditionEnum.XCaisse && this.Module.SiteId != Guid.Empty
					&& this.Module.LookupSiteMonoSelectVisibilite != Visibility.Visible)
				{
					if (this.Module.ExisteCaisse)
					{
						BusinessResult<TPVJourneeCaisse> lResultat = this.Module.InstanceFor<JourneeCaisseUIService>()
							.DonnerElementParSiteId(this.Module.SiteId);
						lRes.Merge(lResultat);
						// A missing day and a closed day are handled the same way: both show the
						// "register closed" message and close the form.
						if (lRes.IsSuccess && lResultat.Value != null && lResultat.Value.EstOuverte == true)
						{
							// A single company entry on the open day means there is nothing to
							// choose, so the report prints and the form closes before it is shown.
							if (lRes.IsSuccess && lResultat.Value.ListeJourneeCaisseSociete.Count == 1)
							{
								//Si le site est mono société on imprime directement un X Caisse
								//sans afficher le critère
								this.Module.ImprimerCommand.Execute();
								this.Close();
							}
						}
						else
						{
							DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.ImpressionTPVZCaisseForm.CaisseFermee"), MessageBoxButton.OK);
							this.Close();
						}
					}
					else
					{
						DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.ImpressionTPVZCaisseForm.CaisseFermee"), MessageBoxButton.OK);
						this.Close();
					}
				}
			}
			else
			{
				string lStrTypeEdition = "";
				if (this.Module.TypeEdition == TPVCst.TypeEditionEnum.XCaisse)
				{
					lStrTypeEdition = ApplicationResources.Instance.GetString("GestionCom.TPV.ImpressionTPVZCaisseForm.XCaisse");
				}
				else
				{
					lStrTypeEdition = ApplicationResources.Instance.GetString("GestionCom.TPV.ImpressionTPVZCaisseForm.ZCaisse");
				}

				DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.ImpressionTPVZCaisseForm.PasSiteTPV"),
				  MessageBoxButton.OK, new object[] { lStrTypeEdition });

				this.Close();
			}

			// This runs after the form may already be closed, so errors from reading the register
			// day still surface.
			this.Module.ThrowBusinessResult(lRes);
		}

		private void ImpressionTPVZCaisseForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
		{
			// When a window-open test is active, the form is always opened as a closing report,
			// whatever parameter the caller passed.
			if (this.EstTestOuvertureFenetreActif)
				e.Param = TPVCst.ZCaisse;

			if (e.Param != null && e.Param is string)
			{
				var lStr = e.Param as string;

				if (!lStr.IsNullOrEmpty() && lStr == TPVCst.XCaisse)
				{
					this.Module.BeginEdit();
					this.Module.TypeEdition = TPVCst.TypeEditionEnum.XCaisse;
					this.Title = ApplicationResources.Instance.GetString("GestionCom.TPV.ImpressionTPVZCaisseForm.XCaisse");

					// The interim form is kept small because at most the site picker is shown.
					this.Height = 50;
					this.Width = 240;

					//Si il existe au moins une caisse utilisée sur une journée on init la
					if (this.Module.ExisteCaisse)
					{
						BusinessResult<TPVJourneeCaisse> lResultat = this.Module.InstanceFor<JourneeCaisseUIService>()
							.DonnerElementParSiteId(this.Module.SiteId);

						if (lResultat.IsSuccess && lResultat.Value != null && lResultat.Value.EstOuverte == true)
						{
							this.Module.InitialiserEditionCaisse();
						}

						// Reports the lookup result even when the day is missing or closed.
						this.Module.CheckBusinessResult(lResultat);
					}
				}

				if (!lStr.IsNullOrEmpty() && lStr == TPVCst.ZCaisse)
				{
					this.Module.BeginEdit();
					this.Module.TypeEdition = TPVCst.TypeEditionEnum.ZCaisse;
					this.Title = ApplicationResources.Instance.GetString("GestionCom.TPV.ImpressionTPVZCaisseForm.ZCaisse");

					// Positionement du siteId qd on est pas central
					if (!InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
					{
						this.Module.SiteId = InfosDossierUIContext.DefaultContext.SiteId;
					}
					else
					{
						this.Module.InitialiserEditionCaisse();
					}
				}
			}
		}

		/// <summary>
		/// On affiche l'écran de critères si le site est multi sociétés
		/// Sinon on imprime directement la XCaisse
		/// </summary>
		/// <param name="siteId"></param>
		public DialogResult ImprimerTPVXCaisse(Guid? siteId)
		{
			var lResult = new BusinessResult();
			var lReponse = DialogResult.Cancel;


			SiteCaisseOuvertureClotureFiltre lCriteltreFiltre = new SiteCaisseOuvertureClotureFiltre
			{
				EstCaisseOuverte = true,
				EstFiltreSurCaisseNonUtilisee = false,
				EstCaisseSurSD = false
			};

			List<string> lstNomSites;
			// The site list is filled by the service and is used for the error message when no
			// register is open.
			var lRetourResultat = ServiceProviderHelper<ICaisseService>.Instance.ExisteCaisseDisponible(lCriteltreFiltre,
				InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral, InfosDossierUIContext.DefaultContext.SiteId,
				ClientContext.Current.AuthenticatedUser.Id, out lstNomSites);
			lResult.Merge(lRetourResultat);

			if (lResult.IsSuccess && lRetourResultat.Value)
			{
				this.Module.TypeEdition = TPVCst.TypeEditionEnum.XCaisse;
				bool lIsSiteMultiSociete = false;
				//Si site non sélectionné
				if (siteId.IsNullOrEmpty())
				{
					//On regarde si on est sur un site avec le droit TPV en réseau, Si on est pas sur un poste central
					//le siteId du module est initialisé avec le site du poste
					if (!InfosDossierUIContext.DefaultContext.PossedeModuleTPVReseau || !InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
					{
						this.Module.SiteId = InfosDossierUIContext.DefaultContext.SiteId;
					}
					else
					{
						lIsSiteMultiSociete = true;
						//Sinon on affiche le ccombo pour sélectionner le site
						this.Module.LookupSiteMonoSelectVisibilite = Visibility.Visible;
					}
				}
				else
				{
					//si site non nulle on le renseigne dans le module
					this.Module.SiteId = siteId.Value;
				}
				// The multi-company check may replace the forced true with false when a site is
				// already set on the module.
				if (!this.Module.SiteId.IsNullOrEmpty())
				{
					//verification de si site multi sociétés
					var isMultiResult = this.EstMultiSociete(this.Module.SiteId);
					lResult.Merge(isMultiResult);
					if (lResult.IsSuccess)
					{
						lIsSiteMultiSociete = isMultiResult.Value;
					}
				}
				else
				{
					//si site nul on prend le premier site ayant une caisse ouverte
					var lListSiteResult = this.Module.InstanceFor<SiteUIService>().DonnerListe();

					lResult.Merge(lListSiteResult);

					if (lResult.IsSuccess)
					{
						SiteCaisseOuvertureClotureFiltre lSiteCauisseFiltre = new SiteCaisseOuvertureClotureFiltre
						{
							EstCaisseOuverte = true
						};
						BusinessResult<List<Site>> lListSite = TPVUIRules.FiltrerSiteCaisse(lListSiteResult.Value, lSiteCauisseFiltre, this.Module);
						lResult.Merge(lListSite);
						if (lResult.IsSuccess)
						{
							// Takes the first site left after filtering on an open register. If
							// the filter leaves no site, First() throws instead of returning a
							// business error.
							this.Module.SiteId = lListSite.Value.First().Id;
						}
					}
				}

				if (lResult.IsSuccess)
				{
					//Si on est sur un poste central et que c'est un site multisosiété on affiche l'écran de critère permettant
					//de sélectionner le site
					if (lIsSiteMultiSociete)
					{
						lReponse = this.ShowDialog(TPVCst.XCaisse);
					}
					else
					{
						//Sinon on imprime
						this.Module.ImprimerCommand.Execute();
					}
				}
			}
			else
			{
				TPVUIRules.AfficherErreurAucuneCaisseDispo("GestionCom.TPV.SaisieTicketForm.AucuneCaisseOuverte", lstNomSites);
			}
			this.Module.CheckBusinessResult(lResult);

			return lReponse;
		}

		/// <summary>
		/// Verification de si le site séléctionné est multi sociétés
		/// </summary>
		/// <param name="siteId"> id du site a vérifier </param>
		/// <returns> boolean </returns>
		private BusinessResult<bool> EstMultiSociete(Guid siteId)
		{
			var lResultat = new BusinessResult<bool>();

			var lRepCaisseResult = this.Module.InstanceFor<SiteCaisseUIService>().DonnerListe();
			lResultat.Merge(lRepCaisseResult);

			// Multi-company is reported only when site registers exist, a register day has been
			// used and the site's open day has more than one company entry. In every other case
			// the result stays false, so the caller prints directly.
			if (lResultat.IsSuccess && !lRepCaisseResult.Value.IsEmpty() && this.Module.ExisteCaisse)
			{
				//une journée caisse ouverte sur un site utilisée pour prendre un ticket
				var lJourneeCaisseResult = this.Module.InstanceFor<JourneeCaisseUIService>()
							.DonnerElementParSiteId(siteId);
				lResultat.Merge(lJourneeCaisseResult);

				if (lResultat.IsSuccess && lJourneeCaisseResult.Value != null && lJourneeCaisseResult.Value.EstOuverte == true
							&& lJourneeCaisseResult.Value.ListeJourneeCaisseSociete.Count > 1)
				{
					lResultat.Value = true;
				}
			}

			return lResultat;
		}



		/// <summary>
		/// Méthode chargé d'imprimer la ZCaisse
		/// </summary>
		public void ImprimerZCaisse(DateTime date, Guid siteId)
		{
			// BeginEdit is called only when not already editing, so repeated calls on the same
			// form are allowed.
			if (this.Module.IsEditing == false)
				this.Module.BeginEdit();
			if (this.Module.ImpressionTPVCritereFiltre.IsEditing == false)
				this.Module.ImpressionTPVCritereFiltre.BeginEdit();

			this.Module.SiteId = siteId;
			this.Module.TypeEdition = TPVCst.TypeEditionEnum.ZCaisse;
			this.Module.FormatEditionTPV = TPVCst.FormatEditionTPVEnum.Ticket;
			this.Module.ImpressionTPVCritereFiltre.DateDebut = date;
			this.Module.ImpressionTPVCritereFiltre.DateFin = date;

			this.Module.ImprimerCommand.Execute();
		}


		/// <summary>
		/// The dates are widened to whole months. For example, a start date of the 15th of one
		/// month and an end date in another month cover the 1st of the first month through the last
		/// day of the second.
		/// </summary>
		public void ImprimerZCaisseMensuel(DateTime dateDebut, DateTime dateFin, Guid siteId)
		{
			if (this.Module.IsEditing == false)
				this.Module.BeginEdit();
			if (this.Module.ImpressionTPVCritereFiltre.IsEditing == false)
				this.Module.ImpressionTPVCritereFiltre.BeginEdit();

			this.Module.SiteId = siteId;
			this.Module.TypeEdition = TPVCst.TypeEditionEnum.ZCaisseMensuel;
			this.Module.TypeEditionZCaisse = TPVCst.TypeEditionZCaisseEnum.TotalMois;
			this.Module.FormatEditionTPV = TPVCst.FormatEditionTPVEnum.Ticket;
			this.Module.ImpressionTPVCritereFiltre.DateDebut = DateTimeHelper.DonnerDateDebutMois(dateDebut);
			this.Module.ImpressionTPVCritereFiltre.DateFin = DateTimeHelper.DonnerDateFinMois(dateFin);

			this.Module.ImprimerCommand.Execute();
		}

		[UIFormProxyOpenerInitializeMethod()]
		public void MethodePourTestOuvertureFenetres()
		{
			// Read by PrepareParamChanged to force the closing-report mode.
			this.EstTestOuvertureFenetreActif = true;
		}
	}
}
