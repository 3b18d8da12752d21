using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Problems;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Stock.ConsultStock;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
    /// <para />Module : module de la fonctionnalité de consultation de stock.
    /// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Tests")]
	public partial class ConsultStockModule : UICustomModule<ConsultStockUI> 
	{

		#region Methodes

		#region GestionDetail

		/// <summary>
		/// Loads sub-elements the first time an element is expanded; later expansions reuse them
		/// because EstDetailsCharge is set.
		/// </summary>
		private void IsExpandedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ConsultStockElement, ConsultStockElementView, bool> e)
		{
			// si ce n'est pas un element dont le détail peut s'afficher, on retoure pas de détail
			if (!e.EntityView.AvecSousDetails)
				return;

			// Si on charge les id des produit depuis leurs cbarres ou reference externe ( EN) on retouren pas de détail
			if (States.IsActive(EnChargementProduitIdAutomatique))
				return;


			// si la consultation de stock est faite par dépôt pour un produit standard (seuls les immos ont une structure par dépôt), on retourne pas de détail 
			if ((e.EntityView.Entity.ConsultStockCritere == ConsultStockCritere.Depot && e.EntityView.Entity.ConsultStockTypeProduit == ConsultStockTypeProduit.PRODUIT))
				return;			
			

			if (!e.EntityView.EstDetailsCharge) // (si les  détails sont uniquement chargés à la première demande d'ouverture de l'élément)
			{
				ConsultStockRequete _req = new ConsultStockRequete();
				_req.ConsultStockCriteresInfo = new ConsultStockCriteresInfo();
				Wait.EnableWaitStatus();
				try
				{
					List<ConsultStockElement> _lstConsultStockElement;
					// These two product types build their children from their structure rather
					// than from a stock request.
					if (e.EntityView.ConsultStockTypeProduit == ConsultStockTypeProduit.AMQ || e.EntityView.ConsultStockTypeProduit == ConsultStockTypeProduit.VQ4)
					{
						_lstConsultStockElement = ChargerListeSousElementsStructure(e.EntityView);
					}
					else
					{
						// A lot-division part is expanded with the variant that forces the stock
						// level, any other element with the plain lot-division criterion.
						if(e.EntityView.ConsultStockCritere != ConsultStockCritere.PartieDivisionLot)
							_req.ConsultStockCritere = ConsultStockCritere.PartieDivisionLot;
						else // si Element choisi n'est pas un stock mais une partie de division de lot 
							_req.ConsultStockCritere = ConsultStockCritere.PartieDivisionLotForcerStock;

						// Fixed assets are grouped by depot, then product family, then lot
						// division, so each level sets the criterion or ids for the level below.
						if (e.EntityView.ConsultStockTypeProduit == ConsultStockTypeProduit.IMMO)
						{
							if(e.EntityView.ConsultStockCritere == ConsultStockCritere.Depot)
								_req.ConsultStockCritere=ConsultStockCritere.Familleproduit;
							else if (e.EntityView.ConsultStockCritere == ConsultStockCritere.Familleproduit)
								_req.ConsultStockCriteresInfo.FamPdtId =e.EntityView.IdTechnique;
							else if(e.EntityView.ConsultStockCritere == ConsultStockCritere.PartieDivisionLot && e.EntityView.ParentView != null && e.EntityView.ParentView is ConsultStockElementView)
							{
								_req.ConsultStockCriteresInfo.FamPdtId = ((ConsultStockElementView)e.EntityView.ParentView).IdTechnique; 
								_req.ConsultStockCriteresInfo.ProduitId =  e.EntityView.IdTechnique;// le stockid si l'élement choisie est unestock 
							}
						}
						else
						{
							_req.ConsultStockCriteresInfo.ProduitId = e.EntityView.IdTechnique; // on met la valeur produit parcque l'on choisit pas, le critere imm ou la famille
						}

						_req.ConsultStockCriteresInfo.ConsultStockTypeProduit =  e.EntityView.Entity.ConsultStockTypeProduit;
						//Ici on met l'id du dépot dans la liste
						_req.ListeDepots.Items.Clear();
						_req.ListeSocietes.Items.Clear();
						_req.ListeEmplacements.Items.Clear();

						if (!GuidHelper.IsNullOrEmpty(this.DepotId))
						{
							_req.ListeDepots.Items.Add(new GuidContainer() { GuidId = this.DepotId.Value });
						}

						if (!GuidHelper.IsNullOrEmpty(this.SocieteId))
						{
							_req.ListeSocietes.Items.Add(new GuidContainer() { GuidId = this.SocieteId.Value });
						}

						_req.AfficherLotsStockZero = this.AfficherLotsStockZero;
						_lstConsultStockElement = ChargerListeSousElements(_req);
						e.EntityView.EstDetailsCharge = true;
					}

					if(_lstConsultStockElement != null)
					{
						foreach (ConsultStockElement _Sousiround  in _lstConsultStockElement)
						{
							e.EntityView.Entity.Details.Add(_Sousiround);
						}
						
						e.EntityView.Details.Refresh();
					}

				}
				finally
				{ 
					Wait.DisableWaitStatus();
				}
				// on indique que l'on a fait la requete vers le serveur une fois, donc pas la peine de la refaire
				e.EntityView.EstDetailsCharge = true;
				// Ends the edit opened by the expansion so the new state is committed.
				e.EntityView.EndEdit();
			}
		}

		/// <summary>
		/// Loads every chunk of sub-elements for one request and concatenates them in arrival
		/// order; an empty first chunk with _haveMore false yields an empty list, not null.
		/// </summary>
		private List<ConsultStockElement> ChargerListeSousElements(ConsultStockRequete req)
		{
			int _currentChunkNumber = 0; // le 1er chunk envoyé est à la position 0
			bool _haveMore = true;
			List<ConsultStockElement> _lstRetour = new List<ConsultStockElement>();
			while (_haveMore) // tant qu'il y a un chunk à recevoir, on boucle
			{
				DateTime dtDernierMvt;
				BusinessResult _res;
				// Each call fetches one chunk, numbered from 0; the service reports through
				// _haveMore whether another chunk follows, and the loop ends only when it returns
				// false.
				var lstConsultStockElement = ServiceProviderHelper<IStockService>.Instance.DonnerListeStockElementSuivantCritere(req, ConsultStockParam.UpdatingEntity, _currentChunkNumber, out _haveMore,out dtDernierMvt, out _res);
				// on passera au prochain chunk
				_currentChunkNumber++;

				if (_res.HasViolations())
				{
					ThrowBusinessResult(_res);
					// ThrowBusinessResult is expected to raise; the break only stops the loop if
					// it returns, so later chunks are never requested after a violation.
					break;
				}
				// mise à jour de la date du dernier mouvement
				this.DtDernierMvtStock = dtDernierMvt;

				_lstRetour.AddRange(lstConsultStockElement); // on charge les chuncks reçues dans la liste final 
			}

			return _lstRetour;
		}

		/// <summary>
		/// Charge le détail documentaire des commandes
		/// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODOTested")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Tests")]
        private void ChargerDetailDocumentCommande(bool forcerRafraichissement)
		{
			Wait _waitStatus = new Wait();
			Wait.EnableWaitStatus();
			try
			{
                _waitStatus.Start(WaitOptions.None, 100, ApplicationResources.Instance.GetString(ObtenirResource("ChargementDonnees")));
                try
                {
                    _waitStatus.Position = 0;

                    // Reloads only when forced, or when commands were never loaded, or when the
                    // document filter differs from the one recorded on the element by the previous
                    // load; the same filter twice is skipped.
                    if (forcerRafraichissement || (
                        !(this.ElementSelectionne.EstDetailCommandeCharge &&
                        this.ElementSelectionne.EstFiltreDetailParDepotIdentique(this.UpdatingEntity.FiltreSocietesDetailDoc, this.UpdatingEntity.FiltreDepotsDetailDoc, this.UpdatingEntity.FiltreEmplacementsDetailDoc))))
                    {
                        BusinessResult _res;
                        ConsultStockRequete _consulStockReq = DonnerRequeteSuivantElementCourant(this.ElementSelectionne, false);

                        // on recupere les depots et les sociétés
                        _consulStockReq.ListeDepots.Items.Clear();
                        foreach (Guid _depotId in this.FiltreDepotsDetailDoc)
                        {
                            _consulStockReq.ListeDepots.Items.Add(new GuidContainer() { GuidId = _depotId });
                        }

                        _consulStockReq.ListeSocietes.Items.Clear();
                        foreach (Guid _societeId in this.FiltreSocietesDetailDoc)
                        {
                            _consulStockReq.ListeSocietes.Items.Add(new GuidContainer() { GuidId = _societeId });
                        }

                        _consulStockReq.ListeEmplacements.Items.Clear();
                        foreach (Guid _emplacementId in this.FiltreEmplacementsDetailDoc)
                        {
                            _consulStockReq.ListeEmplacements.Items.Add(new GuidContainer() { GuidId = _emplacementId });
                        }

                        _waitStatus.Position = 50; // Terminé le chargement des lignes de détail classiques des commandes
                        List<ConsultStockDetailDocument> _lstCommande = ConsultStockInteropServiceProxy.Instance.DonnerListeCommandes(_consulStockReq, ConsultStockParam.UpdatingEntity, out _res);
                        if (!_res.IsSuccess)
                        {
                            ThrowBusinessResult(_res);
                            // Returning here skips recording the filter and leaves
                            // EstDetailCommandeCharge as it was, so the load is attempted again on
                            // the next change; the outer finally blocks still stop the wait
                            // status.
                            return;
                        }

                        // si la somme des quantites des lignes de commande est inférieur à la quantite totale connue de la commande , cela signifie qu'il peut y avoir des lignes article assemblé
                        if (Math.Round(Math.RoundKind.Standard, this.ElementSelectionne.QteCommande.GetValueOrDefault(), 0) != Math.Round(Math.RoundKind.Standard, _lstCommande.Sum(c => c.Qte), 0))
                        {
                            _waitStatus.Position = 75; // Terminé le chargement des lignes de détail classiques des commandes

                            // Vérification s'il existe des articles assemblés
                            _waitStatus.Status = ApplicationResources.Instance.GetString(ObtenirResource("ChargementArtAss"));
                            // Its result is not checked for failure before use; the list is merged
                            // into the command lines only when it has entries.
                            List<ConsultStockDetailDocument> _lstCommandeArtAss = ConsultStockInteropServiceProxy.Instance.DonnerListeCommandesArtAss(_consulStockReq, ConsultStockParam.UpdatingEntity, out _res);
                            if (_lstCommandeArtAss.Count > 0)
                            {
                                _lstCommande.AddRange(_lstCommandeArtAss);
                            }
                        }

                        // The list is refreshed once after all lines are added rather than per
                        // added line.
                        this.ElementSelectionne.AjouterDetailsDocumentCommande(_lstCommande);
                        // Finalement on raffraichi, car ça ne sert à rien de le faire à chaque extrenale
                        this.ElementSelectionne.Commandes.Refresh();

                        _waitStatus.Position = 100; // Terminé le chargement

                        // on indique que l'on a fait la requete au bon filtre
                        this.ElementSelectionne.FiltreDepotDetailCmd.Clear();
                        this.ElementSelectionne.FiltreSocieteDetailCmd.Clear();
                        this.ElementSelectionne.FiltreEmplacementDetailCmd.Clear();
                        this.ElementSelectionne.FiltreDepotDetailCmd.AddRange(this.UpdatingEntity.FiltreDepotsDetailDoc);
                        this.ElementSelectionne.FiltreSocieteDetailCmd.AddRange(this.UpdatingEntity.FiltreSocietesDetailDoc);
                        this.ElementSelectionne.FiltreEmplacementDetailCmd.AddRange(this.UpdatingEntity.FiltreEmplacementsDetailDoc);

                        // Positions the view on the first document so the detail shows a current
                        // line after reload.
                        this.ElementSelectionne.Commandes.MoveCurrentToFirst();
                    }
                }
                finally
                {
                    _waitStatus.Stop();
                }
			}
			finally
			{
				Wait.DisableWaitStatus();
			}
		}

		/// <summary>
		/// Charge le détail documentaire des réservations
		/// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODOTested")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Tests")]
        private void ChargerDetailDocumentReservation(bool forcerRafraichissement)
		{
			Wait _waitStatus = new Wait();
			Wait.EnableWaitStatus();
			try
			{
                _waitStatus.Start(WaitOptions.None, 100, ApplicationResources.Instance.GetString(ObtenirResource("ChargementDonnees")));
                try
                {
                    _waitStatus.Position = 0;

                    // Same skip rule as for commands, based on EstDetailReservationCharge and the
                    // document filter stored for reservations.
                    if (forcerRafraichissement ||
                        !(this.ElementSelectionne.EstDetailReservationCharge &&
                        this.ElementSelectionne.EstFiltreDetailParDepotIdentique(this.UpdatingEntity.FiltreSocietesDetailDoc, this.UpdatingEntity.FiltreDepotsDetailDoc, this.UpdatingEntity.FiltreEmplacementsDetailDoc)))
                    {
                        BusinessResult _res;
                        ConsultStockRequete _consulStockReq = DonnerRequeteSuivantElementCourant(this.ElementSelectionne, false);

                        // on recupere les depots et les sociétés
                        _consulStockReq.ListeDepots.Items.Clear();
                        foreach (Guid _depotId in this.FiltreDepotsDetailDoc)
                        {
                            _consulStockReq.ListeDepots.Items.Add(new GuidContainer() { GuidId = _depotId });
                        }

                        _consulStockReq.ListeSocietes.Items.Clear();
                        foreach (Guid _societeId in this.FiltreSocietesDetailDoc)
                        {
                            _consulStockReq.ListeSocietes.Items.Add(new GuidContainer() { GuidId = _societeId });
                        }

                        _consulStockReq.ListeEmplacements.Items.Clear();
                        foreach (Guid _emplacementId in this.FiltreEmplacementsDetailDoc)
                        {
                            _consulStockReq.ListeEmplacements.Items.Add(new GuidContainer() { GuidId = _emplacementId });
                        }

                        _waitStatus.Position = 50; // Terminé le chargement des lignes de détail classiques des réservations
                        List<ConsultStockDetailDocument> _lstReservation = ConsultStockInteropServiceProxy.Instance.DonnerListeReservations(_consulStockReq, ConsultStockParam.UpdatingEntity, out _res);
                        if (!_res.IsSuccess)
                        {
                            ThrowBusinessResult(_res);
                            return;
                        }

                        // si la somme des quantites des lignes de commande est inférieur à la quantite totale connue de la commande , cela signifie qu'il peut y avoir des lignes article assemblé
                        if (Math.Round(Math.RoundKind.Standard, this.ElementSelectionne.QteReserve.GetValueOrDefault(), 0) != Math.Round(Math.RoundKind.Standard, _lstReservation.Sum(c => c.Qte), 0))
                        {
                            _waitStatus.Position = 75; // Terminé le chargement des lignes de détail classiques des commandes

                            // Vérification s'il existe des articles assemblés
                            _waitStatus.Status = ApplicationResources.Instance.GetString(ObtenirResource("ChargementArtAss"));
                            List<ConsultStockDetailDocument> _lstReservationArtAss = ConsultStockInteropServiceProxy.Instance.DonnerListeReservationsArtAss(_consulStockReq, ConsultStockParam.UpdatingEntity, out _res);
                            if (_lstReservationArtAss.Count > 0)
                            {
                                _lstReservation.AddRange(_lstReservationArtAss);
                            }
                        }

                        this.ElementSelectionne.AjouterDetailsDocumentReservation(_lstReservation);
                        this.ElementSelectionne.Reservations.Refresh();

                        _waitStatus.Position = 100; // Terminé le chargement

                        // on indique que l'on a fait la requete au bon filtre
                        this.ElementSelectionne.FiltreDepotDetailRes.Clear();
                        this.ElementSelectionne.FiltreSocieteDetailRes.Clear();
                        this.ElementSelectionne.FiltreEmplacementDetailRes.Clear();
                        this.ElementSelectionne.FiltreDepotDetailRes.AddRange(this.UpdatingEntity.FiltreDepotsDetailDoc);
                        this.ElementSelectionne.FiltreSocieteDetailRes.AddRange(this.UpdatingEntity.FiltreSocietesDetailDoc);
                        this.ElementSelectionne.FiltreEmplacementDetailRes.AddRange(this.UpdatingEntity.FiltreEmplacementsDetailDoc);

                        this.ElementSelectionne.Reservations.MoveCurrentToFirst();
                    }
                }
                finally
                {
                    _waitStatus.Stop();
                }
			}
			finally
			{
				Wait.DisableWaitStatus();
			}
		}

		/// <summary>
		/// Charge le détail du document.
		/// </summary>
		/// <param name="forcerRafraichissement">Indique si le détail doit être rafraichi.</param>
		private void ChargerDetailDocument(bool forcerRafraichissement)
		{
			// Nothing is loaded while the document panel is collapsed or no element is selected;
			// the flag then chooses commands or reservations, reservations being the default.
			if (this.DetailParDocumentExpanded && this.ElementSelectionne != null)
			{
				if (EstDetailParCommandeSelectionne)
				{
					ChargerDetailDocumentCommande(forcerRafraichissement);
				}
				else
				{
					ChargerDetailDocumentReservation(forcerRafraichissement);
				}

				// Raised even when the load was skipped, so bindings on the selected element are
				// re-read.
				RaisePropertyChanged("ElementSelectionne");
			}
		}

		private void DetailParDocumentExpandedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, bool> e)
		{
            if (this.DetailParDocumentExpanded && this.ElementSelectionne != null)
            {
                ChargerDetailDocument(false);
            }
		}

		private void EstDetailParReservationSelectionneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, bool> e)
		{
			ChargerDetailDocument(false);
		}

		private void EstDetailParCommandeSelectionneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, bool> e)
		{
			ChargerDetailDocument(false);
		}

		/// <summary>
		/// Etat des stocks - Chargement de l'etat des stocks en detail par depot pour le stock sélectionné.
		/// </summary>
		/// <param name="forcerRafraichissement">Indique si le détail doit être rafraichi.</param>
		private void ChargerDetailParDepot(bool forcerRafraichissement)
		{
			if (!this.DetailParDepotExpanded)
				return;

            List<ConsultStockDetail> _detailsParDepot = null;
            // Elements already grouped by depot get no per-depot detail.
            if (this.ElementSelectionne != null && this.ElementSelectionne.ConsultStockCritere != ConsultStockCritere.Depot)
            {
                // Reloads only when forced or when the depot/company/location filter differs from
                // the one stored on the element by the last successful load.
                if (forcerRafraichissement || 
                    !(this.ElementSelectionne.EstDetailDepotCharge && 
                    this.ElementSelectionne.EstFiltreDetailParDepotIdentique(this.UpdatingEntity.FiltreSocietesStockDepot,this.UpdatingEntity.FiltreDepotsStockDepot, this.UpdatingEntity.FiltreEmplacementsStockDepot)))
                {
                    Wait w = new Wait();
                    Wait.EnableWaitStatus();
                    try
                    {
                        w.Start(WaitOptions.None, 100, ApplicationResources.Instance.GetString(ObtenirResource("ChargementDonnees")));
                        try
                        {
                            w.Position = 0;

                            ConsultStockRequete _consulStockReq = DonnerRequeteSuivantElementCourant(this.ElementSelectionne, false);

                            // on recupere les depots et les sociétés
                            _consulStockReq.ListeDepots.Items.Clear();
                            foreach (Guid _depotId in this.FiltreDepotsStockDepot)
                            {
                                _consulStockReq.ListeDepots.Items.Add(new GuidContainer() { GuidId = _depotId });
                            }

                            _consulStockReq.ListeSocietes.Items.Clear();
                            foreach (Guid _societeId in this.FiltreSocietesStockDepot)
                            {
                                _consulStockReq.ListeSocietes.Items.Add(new GuidContainer() { GuidId = _societeId });
                            }

                            _consulStockReq.ListeEmplacements.Items.Clear();
                            foreach (Guid _emplacementId in this.FiltreEmplacementsStockDepot)
                            {
                                _consulStockReq.ListeEmplacements.Items.Add(new GuidContainer() { GuidId = _emplacementId });
                            }

                            _consulStockReq.AfficherLotsStockZero = this.AfficherLotsStockZero;

                            // Without a criterion the request is not sent and the stored filter
                            // stays unchanged, so the next call tries again.
                            if (_consulStockReq.ConsultStockCritere != null)
                            {
                                BusinessResult _res;
                                _detailsParDepot = ServiceProviderHelper<IStockService>.Instance.ChargerDetailParDepotConsultStock(_consulStockReq, ConsultStockParam.UpdatingEntity, out _res);
                                w.Position = 50; //50 % Terminé
                                if (!_res.IsSuccess)
                                {
                                    ThrowBusinessResult(_res);
                                    // A failed depot load also puts the module in a critical
                                    // state, unlike the document loads.
                                    IsCriticalState = true;
                                    return;
                                }

                                this.ElementSelectionne.AjouterDetailsParDepot(_detailsParDepot);
                                this.ElementSelectionne.Detail.Refresh();

                                w.Position = 100; //100 % Terminé

                                // on indique que l'on a fait la requete au bon filtre
                                this.ElementSelectionne.FiltreDepotsStockDepot.Clear();
                                this.ElementSelectionne.FiltreSocieteStockDepot.Clear();
                                this.ElementSelectionne.FiltreEmplacementStockDepot.Clear();
                                this.ElementSelectionne.FiltreDepotsStockDepot.AddRange(this.UpdatingEntity.FiltreDepotsStockDepot);
                                this.ElementSelectionne.FiltreSocieteStockDepot.AddRange(this.UpdatingEntity.FiltreSocietesStockDepot);
                                this.ElementSelectionne.FiltreEmplacementStockDepot.AddRange(this.UpdatingEntity.FiltreEmplacementsStockDepot);
                            }
                        }
                        finally
                        {
                            w.Stop();
                        }
                    }
                    finally
                    {
                        Wait.DisableWaitStatus();
                    }
                }
            }
		}

		private void DetailParDepotExpandedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, bool> e)
		{
			ChargerDetailParDepot(false);
		}

		#endregion  GestionDetail

		/// <summary>
		/// Changer le depot et la societe sélectionnées 
		/// </summary>
		/// <param name="depotId">Guid du depot</param>
		/// <param name="societeId">Guid de la société </param>
		public void ChangerDeDepotSociete(Guid? depotId, Guid? societeId)
		{
			// Nothing happens when both ids are unchanged, so repeated calls with the same pair
			// cost no reload.
			if((depotId != DepotId) || (societeId != SocieteId)) 
			{ 
				// Blocks the data loads that the property changes would start; one refresh is done
				// explicitly after the state is cleared.
				States.Include(NePasLancerChargementDonnees);
				try
				{
					// BeginEdit and EndEdit are paired only when no outer edit is running; an
					// outer edit keeps control of its own commit.
					var IsEditingExterne = IsEditing;

					BeginEdit();
					SocieteId = societeId;
					DepotId = depotId;
					if (!IsEditingExterne)
						EndEdit();
				}
				finally
				{
					// Cleared in finally so a failing edit does not leave loading blocked.
					States.Exclude(NePasLancerChargementDonnees);
				}
				// Called after the state is excluded, otherwise the refresh would be suppressed.
				RaffraichirElementsCharges(false);
			}
		}
		#endregion Methodes
	}
}
