using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Stock.SaisieInventaire;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.ComptaMat.Parametre;
using System.Windows;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Prototype;
using Lanlavik.Data.QueryCriteria;
using Lanlavik.GC.Common.UIQueries.Editing;
using Lanlavik.GC.GestionCom.UIQueries;
using Lanlavik.GC.Common.UIQueries.Creation;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common.DataProviders;
using Lanlavik.GC.Common.Client.Droits;
using Lanlavik.GC.Common.Client.Transactions.Stock;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Droits.FonctionnalitesVitiMag;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Lookup.SaisiesModulees;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Common.Rules.Impressions;
using Lanlavik.GC.Common.Rules.Impressions.Clientes;
using Lanlavik.GC.Common.Rules.Impressions.Stock;
using Lanlavik.GC.Common.Rules.LotLieuxDeStock;
using Lanlavik.GC.Common.Rules.Stock;
using Lanlavik.GC.Common.Rules.Stock.Inventaire;
using Lanlavik.GC.Common.UIQueries;
using Lanlavik.GC.Common.UIQueries.Impressions;
using Lanlavik.GC.Common.UIQueries.LotLieuxStocks;
using Lanlavik.GC.Common.UIQueries.Stock;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.ComptaMat.Client;
using Lanlavik.GC.ComptaMat.Rules.Parametre;
using Lanlavik.GC.ComptaMat.UIQueries;
using Lanlavik.GC.ComptaMat.UIQueries.Parametre;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.UIQueries.Facturation;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module de saisie d'un inventaire.
    /// </summary>
	public partial class SaisieInventaireModule : UIItemModuleGC<Inventaire, SaisieInventaire.InventaireView, InventaireListe, InventaireNavigationModule>, IDisposable, IInventaireRulesDataProvider
    {
        #region Non Blind Mode

        public void LancerImpression(List<ImpressionStockAvanceColonneAEditer> listeColonnes)
        {
            string libelleCategPdtImposable = ""; 
            if (!DroitsRules.PossedeDroit(CodeFonctionnaliteEdition))
                return;

            List<ImpressionStockAvanceColonneARegrouper> listeColonnesARegrouper = new List<ImpressionStockAvanceColonneARegrouper>();
            // The second grouping level is only used when a first level exists. A lone second
            // level is ignored.
            if (!string.IsNullOrEmpty(RgpPremierNiveau))
            {
                listeColonnesARegrouper.Add(new ImpressionStockAvanceColonneARegrouper
                {
                    NomColonneARegrouper = RgpPremierNiveau,
                    NomRegroup = "Rgp1"
                });
                if (!string.IsNullOrEmpty(RgpSecondNiveau))
                {
                    listeColonnesARegrouper.Add(new ImpressionStockAvanceColonneARegrouper
                    {
                        NomColonneARegrouper = RgpSecondNiveau,
                        NomRegroup = "Rgp2"
                    });
                }
            }

            // Clear pour remettre à zéro la cache
            ImpressionEnteteInventaireCache.Clear();
            ImpressionEnteteInventaire entete = new ImpressionEnteteInventaire
            {
                Id = CurrentItem.Id,
                DateInventaire = CurrentItem.Dt.Value,
                Commentaire = CurrentItem.Commentaire,
                DetentionDroitId = CurrentItem.DetentionDroitId,
                NrPiece = CurrentItem.NrPiece.Value,
                TypeArtInventaireId = CurrentItem.TypeArtInventaireId
            };

            BusinessResult result;
            EntrepriseFacturante entrepriseFcte = InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(CurrentItem.SocieteId, out result);
            // Any business error from the lookup is thrown before anything is printed.
            ThrowBusinessResult(result);
            if (entrepriseFcte != null)
                entete.CodeSociete = entrepriseFcte.Dossier.Code;

            // The separator starts empty and becomes ", " after the first depot found. For
            // example, depots D1 and D2 give "D1, D2", and depots not found add nothing.
            string virgule = "";
            foreach (Guid depotId in CurrentItem.DepotsId)
            {
                Depot depot = InstanceFor<DepotUIService>().DonnerElement(depotId, out result);
                ThrowBusinessResult(result);
                if (depot != null)
                {
                    entete.CodesDepots += virgule + depot.Code;
                    virgule = ", ";
                }
            }
            // The header is stored under key 0, and the lines use their position in Details as
            // key.
            ImpressionEnteteInventaireCache.Add(0, entete);


            // Clear pour remettre à zéro la cache
            ImpressionLigneInventaireCache.Clear();

            for (int i = 0; i <= CurrentItem.Details.Count - 1; i++)
            {
                var ligne = CurrentItem.Details.GetItemView(i);
                // The label is reset for every line so that a line without a taxable category does
                // not inherit the previous one.
                libelleCategPdtImposable = "";
                if (!String.IsNullOrEmpty(ligne.CategPdtImposable))
                {
                    libelleCategPdtImposable = this.InstanceFor<ParametreComptaMatDataProvider>().CategPdtImposableUIService.DonnerElement(ligne.CategPdtImposable, out result).Libelle;
                }
                if (ligne != null)
                    ImpressionLigneInventaireCache.Add(i, new GestionCom.Interop.ImpressionLigneInventaire
                    {
                        Id = ligne.Id,
                        CodeDepot = ligne.CodeDepot,
                        CodeLot = ligne.CodeLot,
                        CodeMillesime = ligne.CodeMillesime,
                        CodeProduit = ligne.CodeProduit,
                        DegreInventaire = ligne.DegreInventaire,
                        Designation = ligne.Designation,
                        DetentionDroitId = ligne.DetentionDroitId,
                        Ecart = ligne.Ecart,
                        EstPriseEnCompte = ligne.EstPriseEnCompte.Value,
                        EtatFiscalLogeId = ligne.EtatFiscalLogeId,
                        LibelleConditionnement = ligne.LibelleConditionnement,
                        LibelleCuvee = ligne.LibelleCuvee,
                        LibelleEmplacement = ligne.LibelleEmplacement,
                        LibelleFamille = ligne.LibelleFamille,
                        LibelleUniteStock = ligne.LibelleUniteStock,
                        QtInventaire = ligne.QtInventaire.Value,
                        QtTheorique = ligne.QtTheorique.Value,
                        VolAlcPurInventaire = ligne.VolAlcPurInventaire,
                        VolAlcPurTheorique = ligne.VolAlcPurTheorique,
                        VolInventaire = ligne.VolInventaire,
                        VolTheorique = ligne.VolTheorique,
                        PmpaInventaire = ligne.PmpaInventaire,
                        PmpaTheorique = ligne.PmpaTheorique,
                        CategPdtImposable=libelleCategPdtImposable,
                        TypeCommercialisationLibelle = ligne.TypeCommercialisationLib,
                        DateTirage  = ligne.DtTirage
                    });
            }
            // The report reads its header and lines from the two caches filled above.
            ReportTInteropServiceProxy.Instance.ImprimerInventaire(listeColonnes, listeColonnesARegrouper, out result);
            CheckBusinessResult(result);

            // Clear pour remettre à zéro la cache
            ImpressionEnteteInventaireCache.Clear();
            ImpressionLigneInventaireCache.Clear();
        }
        #endregion

        /// <summary>
        /// Coche de prise en compte de l'entête
        /// </summary>
        public bool EstCocheeEntetePriseEnCompte
        {
            get
            {
                return GetValue<bool>(EstCocheeEntetePriseEnCompteProperty);
            }
            set
            {
                SetValue<bool>(EstCocheeEntetePriseEnCompteProperty, value);
            }
        }
		
		private void EstCocheeEntetePriseEnCompteProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Lanlavik.Windows.Data.ItemOfEntity<Inventaire>, SaisieInventaireModule, bool> e)
		{
            // A final inventory is never changed. The change is cancelled before the confirmation
            // below is asked.
            if (CurrentItem != null && CurrentItem.TypeEdition == TypeEditionEnum.Definitif)
            {
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieInventaireForm.ModifImpossibleDefinitive"));
                e.CancelValue = true;
                return;
            }

            //Si on décoche alors qu'il y a au moins une ligne, on affiche une confirmation
            if (e.CurrentValue && !e.ProposedValue && CurrentItem != null && CurrentItem.Details.Count > 0)
            {
                if (DialogBox.ShowMessage("GestionCom.Stock.SaisieInventaireForm.MsgConfirmDecocheEntetePriseEnCompte", MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    e.CancelValue = true;
                    return;                    
                }
            } 
		}
		
		private void EstCocheeEntetePriseEnCompteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Lanlavik.Windows.Data.ItemOfEntity<Inventaire>, SaisieInventaireModule, bool> e)
		{
            // This flag guards against re-entry. Ticking lines here can raise per-line events that
            // would otherwise trigger header processing again; the flag is always reset in the
            // finally block.
            if (!_cocheEnteteEnCoursTraitement)
            {
                try
                {
                    //Je me mets en mode coche / décoche de l'entête de la prise en compte
                    _cocheEnteteEnCoursTraitement = true;

                    if (CurrentItem != null)
                    {
                        // Si des cases se coche / décoche automatiquement lors du changement d'entête (premier cas d'occurence:
                        // inventaire de type 3, il faut capturer et traiter les éventuels messages d'avertissements générés par le traitement.
                        BeginAggregateBusinessResult();
                        try
                        {
                            // (UC) - Liste des vues in case il ya des modif sur les entetes (Inventaire type 2 and 3), qui ont provoquée la modif sur les lignes
                            List<InventaireDetailView> listeLignesATraiter = new List<InventaireDetailView>();

                            foreach (var vue in CurrentItem.Details)
                            {
                                // Ticking applies to every line. Unticking only applies to lines
                                // whose take-into-account cell is editable, so locked lines keep
                                // their value.
                                if ((e.CurrentValue || (!e.CurrentValue && vue.CelluleEstPriseEnCompteRightType == RightType.Edition)))
                                {
                                    // A Cave inventory not covered by the cellar register goes
                                    // through the incomplete-family path. Incomplete lines are
                                    // collected for the table instead of being set directly.
                                    if (CurrentItem.TypeInventaireId != StockCst.TypeInventaireEnum.Cave || EstConcerneRegistreCave().Value)
                                    {
                                        vue.BeginEdit();
                                        vue.EstPriseEnCompte = e.CurrentValue;
                                        vue.EndEdit();
                                        continue;
                                    }
                                    else
                                    {
                                        // Here vueSource is null and appliquerSurFamille is false,
                                        // so every line is processed. Incomplete lines without
                                        // stock are not collected, because
                                        // traiterLignesIncompletesSansStock is false.
                                        TraiterLignePourMAJ(e.CurrentValue, false, false, null, listeLignesATraiter, vue);
                                    }
                                }
                            }

                            if (EnumerableHelper.IsNotNullOrEmpty(listeLignesATraiter))
                            {
                                OuvrirSaisieLigneTableauModification(listeLignesATraiter);
                            }

                            //US 5921 : tous les produits de l'inventaire doivent être décochés à l'entregistrement
                            //en cas d'inventaire par désignation ou douanier (dont produits mis à jour par codes à barres) ou de 
                            //tout type d'inventaire dès l'instant que la famille est modifiée
                            AnnulerPriseEnCompteSurFamilleIncompletesSiDemarrageOuDouane(e.CurrentValue);
                        }
                        finally
                        {
                            EndAggregateBusinessResult();
                        }
                    }
                }
                finally
                {
                    //Je sors du mode de coche / décoche de la prise en compte
                    _cocheEnteteEnCoursTraitement = false;
                }
            }
		}

        /// <summary>
        /// Permet de décocher  la prise en compte automatiquement la prise en compte sur les lignes de type familles incomplètes lorsque
        /// l'inventaire est de type démarrage ou douanier
        /// </summary>
        /// <param name="valeurPriseEnCompte"></param>
        private void AnnulerPriseEnCompteSurFamilleIncompletesSiDemarrageOuDouane(bool valeurPriseEnCompte)
        {
            // Only a tick triggers the reset. An untick has already unticked the lines, so there
            // is nothing more to undo.
            if (valeurPriseEnCompte)
            {
                if (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Cave
                    || CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Demarrage)
                {
                    AnnulerPriseEnCompteSurFamilleIncompletes(null);
                }
            }
        }

        /// <summary>
        /// Modifier la valeur de la prise en compte. Cette méthode intervient sur la décocheetteEntete.
        /// </summary>
        /// <param name="valeurPriseEnCompte">Nouvelle valeur de la prise en compte</param>
        /// <param name="traiterLignesIncompletesSansStock">Dans le cas où la liste des produits ne se prend pas en compte, 
        /// on souhaite savoir (true) si on doit traîter les produits incomplets sans stocks comme les autres types de produits</param>
        /// <returns>True si l'utilisateur annule l'opération</returns>
        private bool ModifierPriseEnCompte(bool valeurPriseEnCompte, bool traiterLignesIncompletesSansStock)
        {
            return ModifierPriseEnCompteInternal(valeurPriseEnCompte, traiterLignesIncompletesSansStock, false, null);
        }

        /// <summary>
        /// Modifier la valeur de la prise en compte sur toute la famille à laquelle appartient la ligne sur laquelle le changement a été effectué.
        /// Cette méthode intervient sur la décoche de la prise en compte (Ligne de type familles incomplètes).
        /// </summary>
        /// <param name="valeurPriseEnCompte">Nouvelle valeur de la prise en compte</param>
        /// <param name="traiterLignesIncompletesSansStock">Dans le cas où la liste des produits ne se prend pas en compte, 
        /// on souhaite savoir (true) si on doit traîter les produits incomplets sans stocks comme les autres types de produits</param>
        /// <param name="vueSource">Vue sur laquelle l'utilisateur a effectué le changement</param>
        /// <returns>True si l'utilisateur annule l'opération</returns>
        private bool ModifierPriseEnCompteSurFamille(bool valeurPriseEnCompte, bool traiterLignesIncompletesSansStock, InventaireDetailView vueSource)
        {
            return ModifierPriseEnCompteInternal(valeurPriseEnCompte, traiterLignesIncompletesSansStock, true, vueSource);
        }

        /// <summary>
        /// The re-entry flag and the message aggregation are both released in the finally block,
        /// even if a dialog or rule throws. The return value is always the cancel result from
        /// OuvrirSaisieLigneEnModification; the Cave path never sets it and returns false.
        /// </summary>
        private bool ModifierPriseEnCompteInternal(bool valeurPriseEnCompte, bool traiterLignesIncompletesSansStock, bool appliquerSurFamille, InventaireDetailView vueSource)
        {
            bool cancelModif = false;
            try
            {
                //Je me mets en mode coche / décoche de l'entête de la prise en compte
                _cocheEnteteEnCoursTraitement = true;

                //Tous les messages remonté doivent être comptabilisés sinon les messages s'affichent en plusieurs fois à chaque traitement
                BeginAggregateBusinessResult();

                if (CurrentItem.TypeInventaireId != StockCst.TypeInventaireEnum.Cave || EstConcerneRegistreCave().Value)
                {
                    cancelModif = OuvrirSaisieLigneEnModification(valeurPriseEnCompte, traiterLignesIncompletesSansStock, appliquerSurFamille, vueSource, cancelModif);
                }
                else
                {
                    // (UC) US 5922 : Avertissement de la mise à jour des lignes incomplètes par code à barres
                    // Avertissement de mise à jour des autres lignes du montant, du stock théorique correspondant.
                    // Application de la prise en compte ou non pour effectuer une mise à jour des stocks à null si nécessaire.
                    List<InventaireDetailView> listeLignesATraiter = new List<InventaireDetailView>();

                    foreach (var vue in CurrentItem.Details)
                    {
                        TraiterLignePourMAJ(valeurPriseEnCompte, traiterLignesIncompletesSansStock, appliquerSurFamille, vueSource, listeLignesATraiter, vue);
                    }

                    if (EnumerableHelper.IsNotNullOrEmpty(listeLignesATraiter))
                    {
                        OuvrirSaisieLigneTableauModification(listeLignesATraiter);
                    }
                }
            }
            finally
            {
                EndAggregateBusinessResult();
                _cocheEnteteEnCoursTraitement = false;
            }
            return cancelModif;
        }

        /// <summary>
        /// Ajout d'une ligne à la liste des lignes à traiter pour modif des stocks values et prix values lorsque:
        /// - On traite toutes les lignes de l'inventaire OU
        /// - Toutes les lignes de l'inventaire faisant parti d'une famille donnée et la ligne sur laquelle le traitement est lancé ne fait pas partie des
        ///   lignes à traiter (Si on ne la retire pas de la liste, le message d'avertissement sera affiché avec pour cause la modification de la dite ligne)
        /// </summary>
        /// <param name="valeurPriseEnCompte">Nouvelle valeur de la prise en compte</param>
        /// <param name="traiterLignesIncompletesSansStock">Dans le cas où la liste des produits ne se prend pas en compte, 
        /// on souhaite savoir (true) si on doit traîter les produits incomplets sans stocks comme les autres types de produits</param>
        /// <param name="appliquerSurFamille">Permet de savoir si la modification porte sur la famille (True) ou la globalité des produits faisant parti de l'inventaire</param>
        /// <param name="vueSource">Vue sur laquelle s'est effectué la modification. Cette vue n'est jamais ajoutée à la liste des vues</param>
        /// <param name="listeLignesIncompletes">Liste des lignes à traiter : Si le specs indique de ne pas traiter une ligne alors qu'on est en train de traiter tous les
        /// autres produits (ex : US 5922)</param>
        /// <param name="vue"> Ligne en cours de traitement</param>
        private static void TraiterLignePourMAJ(bool valeurPriseEnCompte, bool traiterLignesIncompletesSansStock, bool appliquerSurFamille, InventaireDetailView vueSource, List<InventaireDetailView> listeLignesIncompletes, InventaireDetailView vue)
        {
            // The line the user changed is never added or modified here. Otherwise the warning
            // would name that line as the cause of its own change.
            if (vueSource != null && vue.Equals(vueSource))
                return;

            // In family mode only lines of the source family are touched. If vueSource is null in
            // family mode, nothing matches and no line is processed.
            if (!appliquerSurFamille || (vueSource != null && vue.FamPdtId.Equals(vueSource.FamPdtId)))
            {
                vue.BeginEdit();
                MAJValeurInventaireSiPasPrisEnCompte(valeurPriseEnCompte, vue);
                RepererErreursOuValiderPriseEnCompte(valeurPriseEnCompte, traiterLignesIncompletesSansStock, listeLignesIncompletes, vue);
                vue.EndEdit();
            }
        }

        private static void RepererErreursOuValiderPriseEnCompte(bool valeurPriseEnCompte, bool traiterLignesIncompletesSansStock, List<InventaireDetailView> listeLignesIncompletes, InventaireDetailView vue)
        {
            BusinessResult<bool> estLigneIncomplete = vue.EstLigneIncomplete();
            // If the incomplete-line check fails, the line is neither collected nor ticked. Only
            // its inventory values may already have been reset.
            if (vue.CheckBusinessResult(estLigneIncomplete))
            {
                if (estLigneIncomplete.Value)
                {
                    //Ajout de la ligne à la liste des lignes à traîter si :
                    //- on traîte toutes les lignes
                    //- on veut traîter toutes les lignes (PossedeDuStock || traiterLignesIncompletesSansStock)
                    //   En principe, dans le deuxième cas, la ligne n'est pas ajoutée à la liste des lignes à traiter puisque
                    //   nous somme à l'origine du changement sur cette ligne.
                    if (vue.PossedeDuStock || traiterLignesIncompletesSansStock)
                    {
                        listeLignesIncompletes.Add(vue);
                    }
                }
                else
                {
                    vue.EstPriseEnCompte = valeurPriseEnCompte;
                }
            }
        }

        private bool GererAnnulationModification(bool valeurPriseEnCompte, bool doitAnnuler, List<Guid> listeFamilleLignesIncompletesAnnulees, InventaireDetailView vue, bool cancelModif)
        {
            // With no cancellation the line is simply ticked. On cancellation, only Cave
            // inventories ask the user, and only for an incomplete line with stock whose value
            // would change.
            if (cancelModif)
            {
                if (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Cave)
                {
                    var estLigneIncomplete = vue.EstLigneIncomplete();
                    if (CheckBusinessResult(estLigneIncomplete) && estLigneIncomplete.Value)
                    {
                        if (vue.EstPriseEnCompte != valeurPriseEnCompte && vue.PossedeDuStock)
                        {
                            //Si l'annulation de la modif n'a déjà pas été faite, on l'affiche
                            doitAnnuler = GererAnnulationModification(doitAnnuler, vue);

                            // famille non completes annulee, plus de stock pour si ctrl dans signaleur nbr 1546
                            if (doitAnnuler && (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Cave || CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Demarrage))
                            {
                                listeFamilleLignesIncompletesAnnulees.Add(vue.FamPdtId.Value);
                            }
                        }
                    }
                }
            }
            else
            {
                vue.EstPriseEnCompte = true;
            }
            return doitAnnuler;
        }

        private bool GererAnnulationModification(bool doitAnnule, InventaireDetailView vue)
        {
            // The confirmation is shown again for as long as OuvrirSaisieLigneEnModification
            // returns true. Leaving the loop therefore needs either Cancel on the dialog or a
            // false return from that call.
            do
            {
                if (DialogBox.ShowMessage("GestionCom.Stock.SaisieInventaireForm.MsgConfirmAnnulLigneIncompleteAvecStock", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                {
                    doitAnnule = true;
                    break;
                }

                //Tant que la proposition d'ouverture de la saisie associée à la ligne ne 
                //s'est pas échappée, je n'ai pas le droit d'aller plus loin dans le processus
            } while (OuvrirSaisieLigneEnModification(vue));

            return doitAnnule;
        }

        private static void MAJValeurInventaireSiPasPrisEnCompte(bool valeurPriseEnCompte, InventaireDetailView vue)
        {
            // Unticking copies the theoretical quantity, weighted average price and degree into
            // the inventory values. The difference on that line is then no longer applied. The
            // quantity is only assigned when it differs, which avoids a change notification for an
            // identical value.
            if (!valeurPriseEnCompte)
            {
                if (vue.QtInventaire != vue.QtTheorique)
                {
                    vue.QtInventaire = vue.QtTheorique;
                }
                vue.PmpaInventaire = vue.PmpaTheorique;
                vue.DegreInventaire = vue.DegreTheorique;
            }
        }

        private void OuvrirSaisieLigneTableauModification(List<InventaireDetailView> listeLignesIncompletesView)
        {
            //J'initialise les guids provisoires necessaire pour le traitement du tableau.
            DefinirGuidProvisoire();

            List<InventaireDetailView> listeDoublonView = new List<InventaireDetailView>();

            // Provisional ids exist only for the duration of the table edit. They let duplicates
            // be matched back to their lines, and they are wiped after either branch, so the lines
            // return to an empty id.
            if (!OuvrirSaisieLigneTableauModification(listeLignesIncompletesView, listeDoublonView))
            {
                //Appel à la méthode endEdit qui attribue les guid permanents en virant les guid provisoires
                foreach (InventaireDetailView vue in listeLignesIncompletesView)
                {
                    vue.EstPriseEnCompte = true;

                    if (listeDoublonView.IsNotNullOrEmpty())
                    {
		                // dans le case il ya eu une erreur de doublon sur ctrl pour les produits non completes, alors il faut decocher le pris en compte
                        foreach (InventaireDetailView vue3 in listeDoublonView)
                        {
                            // A line flagged as a duplicate stays untaken into account. Every
                            // other line from the table is ticked. EndEdit closes the edit opened
                            // when the table data was copied back.
                            if (GuidHelper.IsEqual(vue.Id, vue3.Id))
                            {
                                vue.EstPriseEnCompte = false;
                            }
                        }
                    }
                    vue.EndEdit();
                }
            }
            else
            {

                // When the table is cancelled, every line of each family that was sent to it is
                // unticked. One edited line per family is enough to untick the whole family,
                // including lines that were never in the table.
                foreach (InventaireDetailView ligne in CurrentItem.Details)
                {
                    //Recherche des lignes modifiées associées à la famille
                    foreach (InventaireDetailView vueLigneTableau in listeLignesIncompletesView)
                    {
                        if (GuidHelper.IsEqual(ligne.FamPdtId, vueLigneTableau.FamPdtId))
                        {
                            //On fait :
                            //   -  un retour vers la liste des produits de l'inventaire pour modifier les 
                            //      valeurs de la prise en compte des familles modifiées
                            ligne.BeginEdit();
                            ligne.EstPriseEnCompte = false;
                            ligne.EndEdit();
                        }
                    }
                }
            }
            //J'efface les guids provisoires
            EffacerGuidProvisoire();
        }

        
        private bool OuvrirSaisieLigneTableauModification(List<InventaireDetailView> listeLignesIncompletesView, List<InventaireDetailView> listeDoublonView)
        {
            bool cancelModif = false;
            //Travail sur une seule liste pour les clefs primaires, le traitement et la réference 
            List<InventaireDetail> listeLignesIncompletes = listeLignesIncompletesView.Select(x => x.UpdatingEntity).ToList();
            List<InventaireDetail> listedoublon;
            //Ouverture et traitement de la saisie de la liste des articles incomplets associés à l'intentaire.
            if (UIFormProxy<SaisieInventaireTableauDetailFormProxy>.Instance.ShowModal(CurrentItem.UpdatingEntity, listeLignesIncompletes, out listedoublon) != DialogResult.OK
                || !listedoublon.IsNotNullOrEmpty())
            {
                DialogBox.Warning("GestionCom.Stock.SaisieInventaireForm.MsgAvertAnnulLignesTableauIncomplete");
                cancelModif = true;
            }
            else
            {
                //Recherche des lignes fautives à partir des guid provisoires
                List<InventaireDetailView> listeDetailSansLigneAvecDoublon = new List<InventaireDetailView>();
                listeDetailSansLigneAvecDoublon.AddRange(CurrentItem.Details);

                // The lines sent to the table are removed from the comparison set. A returned line
                // is then never reported as a duplicate of itself. Removal relies on view
                // equality, which holds while the provisional ids are still set.
                foreach (InventaireDetailView ligne in listeLignesIncompletesView)
                {
                    // At this point the guid are provisional.
                    listeDetailSansLigneAvecDoublon.Remove(ligne);
                }

                // A returned line that duplicates another inventory line is only collected and is
                // not copied back. Every other returned line is matched by its provisional id and
                // has its values copied into the view, which is left in edit mode for the caller
                // to close.
                foreach (InventaireDetail inventaireDetailResult in listedoublon)
                {

                    InventaireDetailView inventaireDetailDoublonView = ChercherDoublons(listeDetailSansLigneAvecDoublon, inventaireDetailResult);
                    if (inventaireDetailDoublonView != null)
                    {
                        listeDoublonView.Add(inventaireDetailDoublonView);
                        continue;
                    }

                    InventaireDetailView inventaireDetailSelectView = CurrentItem.Details.FirstOrDefault(x => object.Equals(x.Id, inventaireDetailResult.Id));
                    if (inventaireDetailSelectView != null)
                    {
                        inventaireDetailSelectView.BeginEdit();
                        inventaireDetailSelectView.RecopierDonnees(inventaireDetailResult);
                    }
                }

                if (listeDoublonView.IsNotNullOrEmpty())
                {
                    StringBuilder stb = new StringBuilder();
                    List<string> le = new List<string>();
                    foreach (InventaireDetailView invdet in listeDoublonView)
                    {
                        le.Add(invdet.Designation);
                    }
                    // Each designation is quoted and joined with commas. For example, A and B give
                    // 'A', 'B'.
                    string libDoublon = stb.Append(String.Join(", ", le.Select(l => String.Format(CultureInfo.InvariantCulture, "'{0}'", l)))).ToString();

                    DialogBox.Warning("GestionCom.Stock.SaisieInventaireForm.MsgAvertModifLignesEnDoublon", libDoublon);
                }
            }
            return cancelModif;
        }

        private void EffacerGuidProvisoire()
        {
            // Resets every id to Guid.Empty without going through edit mode, so the reset does not
            // mark the lines as modified.
            foreach (InventaireDetailView vue in CurrentItem.Details)
            {
                //Set Id directly due to wrong is modified status
                vue.SetValueWithoutEdit(InventaireDetailView.IdProperty, System.Guid.Empty);
            }
        }

        /// <summary>
        /// Affecter l'Id de la ligne des données d'inventaire
        /// </summary>
        private void DefinirGuidProvisoire()
        {
            // Every line gets a fresh provisional id. Lines not yet saved may all share an empty
            // id, and matching by id would otherwise hit every one of them. This always runs
            // before the table form opens and is undone by EffacerGuidProvisoire.
            foreach (InventaireDetailView vue in CurrentItem.Details)
            {
                //Set Id directly due to wrong is modified status
                vue.SetValueWithoutEdit(InventaireDetailView.IdProperty, System.Guid.NewGuid());
            }
        }


        private void AnnulerPriseEnCompteSurFamilleIncompletes(Guid? famPdtId)
        {
            List<Guid> listeFamille = new List<Guid>();

            //Si l'id de la fam n'est pas nul alors on met à jour que ses lignes, 
            //sinon on met à jour la liste des familles incomplètes
            if (famPdtId.HasValue)
            {
                listeFamille.Add(famPdtId.Value);
            }
            else
            {
                // FamPdtId.Value is read on every candidate line, so each line here must have a
                // family.
                listeFamille = CurrentItem.Details.Where(ligne => ligne.PossedeDuStock)
                                                  .Where(ligne =>
                                                  {
                                                      BusinessResult<bool> estLigneIncomplete = ligne.EstLigneIncomplete();
                                                      return CheckBusinessResult(estLigneIncomplete) && estLigneIncomplete.Value;
                                                  })
                                                  .Select(ligne => ligne.FamPdtId.Value).Distinct().ToList();
            }

            if (listeFamille.Count > 0)
            {
                try
                {
                    // The flag stops the per-line untick below from starting take-into-account
                    // processing again.
                    _cocheEnteteEnCoursTraitement = true;

                    List<string> listeLibFamAAfficher = new List<string>();

                    foreach (InventaireDetailView vue in CurrentItem.Details)
                    {
                        if (listeFamille.Contains(vue.FamPdtId.Value))
                        {
                            if (!listeLibFamAAfficher.Contains(vue.LibelleFamille))
                            {
                                listeLibFamAAfficher.Add(vue.LibelleFamille);
                            }

                            vue.BeginEdit();
                            // Each line gets its inventory values reset to the theoretical ones
                            // and is unticked, as for a manual untick.
                            if (vue.QtInventaire != vue.QtTheorique)
                            {
                                vue.QtInventaire = vue.QtTheorique;
                            }
                            vue.PmpaInventaire = vue.PmpaTheorique;
                            vue.DegreInventaire = vue.DegreTheorique;
                            vue.EstPriseEnCompte = false;
                            vue.EndEdit();
                        }
                    }

                    string strtToDisplay = string.Empty;

                    // The labels are collected once per family in line order and are kept quoted
                    // and comma-separated.
                    foreach (string libFam in listeLibFamAAfficher)
                    {
                        if (!String.IsNullOrEmpty(strtToDisplay))
                        {
                            strtToDisplay += ", ";
                        }
                        strtToDisplay += "'" + libFam + "'";
                    }

                    DialogBox.Warning("GestionCom.Stock.SaisieInventaireForm.MsgAvertArtsFamilleNonPrisEnCompte");
                }
                finally
                {
                    _cocheEnteteEnCoursTraitement = false;
                }
            }
        }
    }
}
