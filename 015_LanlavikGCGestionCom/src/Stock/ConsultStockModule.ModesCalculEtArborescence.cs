/*
 * Switches the stock consultation between quantity, fiscal state and duty-holding calculation
 * modes, and builds the tree of stock rows along with the queries that load each row's children.
 * Checking one mode box clears the other two, and the mode-change state keeps those cascading
 * property sets from re-entering the handlers. At initialisation the saved parameters are loaded,
 * given default sort criteria for the kind of application, and downgraded to quantity mode when a
 * right is missing, before the fixed root rows are built. Query building walks from a row up
 * through its ancestors, copying each level's id into the criteria info, and takes the next level
 * from the sort criteria.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.ConsultStock;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ConsultStockModule : UICustomModule<ConsultStockUI>
    {
        #region Méthodes Callback des propriétés

        /// <summary>
        /// Acts only when the box becomes checked and no mode change is already running. Unchecking
        /// a box does nothing, so the stored mode stays as it was.
        /// </summary>
        private void DetailParEtatFiscalProperty_Changed( object sender, UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, bool> e )
        {
            if ( this.States.IsActive( EnChangementModeCalculState ) == false && e.CurrentValue )
            {
                // The state is raised before the two sibling properties are set. Their handlers
                // then see it active and return at once, so the cascade does not recurse; it is
                // lowered again only after the refresh.
                this.States.Include( EnChangementModeCalculState );
                this.ConsultStockParam.BeginEdit();

                if ( e.CurrentValue )
                {
                    this.ConsultStockParam.ConsultStockModeCalcul = ConsultStockModeCalcul.EtatFiscal;
                    // Inside this block CurrentValue is true, so both expressions give false and
                    // uncheck the other two modes.
                    this.DetailParDetentionDroit = ( e.CurrentValue == false );
                    this.DetailParQuantite = ( e.CurrentValue == false );
                }

                // Reloads the rows already loaded so that their figures follow the newly chosen
                // calculation mode.
                this.RaffraichirElementsCharges( true );
                this.States.Exclude( EnChangementModeCalculState );
            }
        }


        /// <summary>
        /// Same pattern as the fiscal state handler: checking quantity mode stores Quantite and
        /// clears the fiscal state and duty-holding boxes, guarded by the same state.
        /// </summary>
        private void DetailParQuantiteProperty_Changed( object sender, UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, bool> e )
        {
            if ( this.States.IsActive( EnChangementModeCalculState ) == false && e.CurrentValue )
            {
                this.States.Include( EnChangementModeCalculState );
                this.ConsultStockParam.BeginEdit();

                if ( e.CurrentValue )
                {
                    this.ConsultStockParam.ConsultStockModeCalcul = ConsultStockModeCalcul.Quantite;
                    this.DetailParEtatFiscal = ( e.CurrentValue == false );
                    this.DetailParDetentionDroit = ( e.CurrentValue == false );
                }
                this.RaffraichirElementsCharges( true );
                this.States.Exclude( EnChangementModeCalculState );
            }
        }

        /// <summary>
        /// Same pattern for the duty-holding mode: it stores DetentionDroit and clears the fiscal
        /// state and quantity boxes.
        /// </summary>
        private void DetailParDetentionDroitProperty_Changed( object sender, UpdatablePropertyChangedEventArgs<ConsultStockUI, ConsultStockModule, bool> e )
        {
            if ( this.States.IsActive( EnChangementModeCalculState ) == false && e.CurrentValue )
            {
                this.States.Include( EnChangementModeCalculState );
                this.ConsultStockParam.BeginEdit();

                if ( e.CurrentValue )
                {
                    this.ConsultStockParam.ConsultStockModeCalcul = ConsultStockModeCalcul.DetentionDroit;
                    this.DetailParEtatFiscal = ( e.CurrentValue == false );
                    this.DetailParQuantite = ( e.CurrentValue == false );
                }

                this.RaffraichirElementsCharges( true );
                this.States.Exclude( EnChangementModeCalculState );
            }
        }

        /// <summary>
        /// A change of stock unit reloads the loaded rows only outside the viticole application;
        /// there the change has no effect here.
        /// </summary>
        private void UniteStockIdProperty_Changed( object sender, UpdatablePropertyChangedEventArgs<ConsultStockParam, ConsultStockParamView, string> e )
        {
            if ( !UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole )
            {
                this.RaffraichirElementsCharges( true );
            }
        }

        /// <summary>
        /// When the Ok command is about to run, the current selection is kept in
        /// DernierElementSelectionneAvantValidation, and only then is CancelEdit called.
        /// </summary>
        private void Manager_PreviewCommandExecuted( object sender, PreviewCommandEventArgs e )
        {
            if ( e.Command.Equals( UICommands.Ok ) )
            {
                this.DernierElementSelectionneAvantValidation = this.ElementSelectionne;
                this.CancelEdit();
            }
        }

        #endregion

        #region Methodes privées/internes
        private void InitialiserDonnees()
        {
            BusinessResult result;

            ConsultStockUI consultStockUI = new ConsultStockUI();

            // Each service call is followed by ThrowBusinessResult, so a failed load stops
            // initialisation before its result is used.
            ConsultStockParam consultStockParam = ServiceProviderHelper<IParamStockService>.Instance.ChargerConsultStockParam( out result );
            this.ThrowBusinessResult( result );

            // Viticole application, not cuve, with no saved criteria: Famille comes first, then
            // Cuvee, Millesime and Conditionnement, each only if that notion is part of the
            // product code composition. For example, a code holding cuvee and vintage gives
            // [Famille, Cuvee, Millesime].
            if ( UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole == true && UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve == false && consultStockParam.CriteresTri.Count == 0 )
            {
                consultStockParam.CriteresTri.Add( ConsultStockCritere.Famille );

                BusinessResult resultat;
                bool estCuvee = this.ProduitDataProvider.CompoCodeUIService.EstNotionDansCompCode( ProduitCst.CompoCodeNotion.Cuvee, out resultat );
                this.ThrowBusinessResult( resultat );
                if ( estCuvee )
                {
                    consultStockParam.CriteresTri.Add( ConsultStockCritere.Cuvee );
                }

                BusinessResult result2;
                bool estMillesime = this.ProduitDataProvider.CompoCodeUIService.EstNotionDansCompCode( ProduitCst.CompoCodeNotion.Millesime, out result2 );
                this.ThrowBusinessResult( result2 );
                if ( estMillesime )
                {
                    consultStockParam.CriteresTri.Add( ConsultStockCritere.Millesime );
                }

                BusinessResult result3;
                bool estConditionnement = this.ProduitDataProvider.CompoCodeUIService.EstNotionDansCompCode( ProduitCst.CompoCodeNotion.Conditionnement, out result3 );
                this.ThrowBusinessResult( result3 );
                if ( estConditionnement )
                {
                    consultStockParam.CriteresTri.Add( ConsultStockCritere.Conditionnement );
                }
            }
            else if ( UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve == true )
            {
                // The cuve application always discards the saved criteria and keeps Famille alone.
                // After this if/else chain the criteria list is never empty, because every branch
                // that could leave it empty adds Famille.
                consultStockParam.CriteresTri.Clear();
                consultStockParam.CriteresTri.Add( ConsultStockCritere.Famille );
            }
            else if ( consultStockParam.CriteresTri.Count == 0 )
            {
                consultStockParam.CriteresTri.Add( ConsultStockCritere.Famille );
            }

            consultStockUI.ConsultStockParam = consultStockParam;

            // A missing stock unit defaults to the quantity unit.
            if ( string.IsNullOrEmpty( consultStockUI.ConsultStockParam.UniteStockId ) )
            {
                consultStockUI.ConsultStockParam.UniteStockId = StockCst.UniteStockCode.Quantite;
            }

            // A saved mode the user has no right to falls back to Quantite. For example, a saved
            // EtatFiscal with fiscal-stock access set to NoAccess opens in quantity mode.
            if ( StockFiscalisationDroit == RightType.NoAccess && consultStockUI.ConsultStockParam.ConsultStockModeCalcul == ConsultStockModeCalcul.EtatFiscal )
            {
                consultStockUI.ConsultStockParam.ConsultStockModeCalcul = ConsultStockModeCalcul.Quantite;
            }
            if ( StockDetentionDroit == RightType.NoAccess && consultStockUI.ConsultStockParam.ConsultStockModeCalcul == ConsultStockModeCalcul.DetentionDroit )
            {
                consultStockUI.ConsultStockParam.ConsultStockModeCalcul = ConsultStockModeCalcul.Quantite;
            }

            // Exactly one of the three flags ends up true, since the mode holds a single value.
            this.Entity.DetailParQuantite = ( consultStockUI.ConsultStockParam.ConsultStockModeCalcul == ConsultStockModeCalcul.Quantite );
            this.Entity.DetailParEtatFiscal = ( consultStockUI.ConsultStockParam.ConsultStockModeCalcul == ConsultStockModeCalcul.EtatFiscal );
            this.Entity.DetailParDetentionDroit = ( consultStockUI.ConsultStockParam.ConsultStockModeCalcul == ConsultStockModeCalcul.DetentionDroit );

            this.Entity.ConsultStockParam = consultStockUI.ConsultStockParam;

            // The root rows are built before property changes are raised and before
            // MettreAJourViewTechniqueApresInit, which reads the views of those rows.
            this.InitialiserStocksElementSuivantParametrage();
            this.RaisePropertiesChanged();
            this.MettreAJourViewTechniqueApresInit();
            this.LargeurColonnes = ConsultStockParam.LargeurColonnes.Value;
            // A stored column width of zero or less is replaced by 75 in the parameters, under an
            // edit opened here.
            if ( ConsultStockParam.LargeurColonnes <= 0 )
            {
                this.ConsultStockParam.BeginEdit();
                this.ConsultStockParam.LargeurColonnes = 75;
            }
        }

        /// <summary>
        /// The first root row gets a title when it is a grouping row (criterion Aucun). The
        /// AutresArticles group is marked as loaded because its children are built locally into its
        /// Details and are not fetched from the service.
        /// </summary>
        private void MettreAJourViewTechniqueApresInit()
        {
            if ( this.Stocks.Count > 0 && this.Stocks[0].ConsultStockCritere == ConsultStockCritere.Aucun )
            {
                this.Stocks[0].EstViewAvecTitre = true;
            }

            ConsultStockElementView consultStockEltAutresArticlesView = this.Stocks.FirstOrDefault( v => v.ConsultStockTypeProduit == ConsultStockTypeProduit.AutresArticles );

            if ( consultStockEltAutresArticlesView != null )
            {
                consultStockEltAutresArticlesView.EstDetailsCharge = true;
            }
        }

        /// <summary>
        /// Builds the fixed top-level rows, all with criterion Aucun. elementsCible starts as the
        /// root list; in the viticole application it is redirected to the Details of an
        /// AutresArticles root, so the non-wine groups sit under that node. Example: viticole, not
        /// Spain, quantity mode, no ERP module gives roots [VinEtAlcool, AutresArticles], and
        /// AutresArticles holds ArticlesStruc, ArticlesNonStruct, Capsules, Palettes,
        /// Conditionnements, Emballages, ProduitOenologique and ProduitAdditionnel.
        /// </summary>
        private List<ConsultStockElement> ConstruireListeElementsFixe()
        {
            ConsultStockElement consultstockElementvinEtAlcoView;
            ConsultStockElement consultstockElementAutreArtView;
            List<ConsultStockElement> lesStocksElement = new List<ConsultStockElement>();
            List<ConsultStockElement> elementsCible = lesStocksElement;

            // The cuve application skips the structured, non-structured, capsule and pallet
            // groups, and starts directly with Conditionnements at root level.
            if ( UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve == false )
            {
                if ( UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole )
                {
                    consultstockElementvinEtAlcoView = new ConsultStockElement
                    {
                        ConsultStockTypeProduit = ConsultStockTypeProduit.VinEtAlcool,
                        ConsultStockCritere = ConsultStockCritere.Aucun,
                        Libelle = ApplicationResources.Instance.GetString( ObtenirResource( "VinEtAlcool" ) )
                    };
                    lesStocksElement.Add( consultstockElementvinEtAlcoView );

                    // Reads the mode from UpdatingEntity, the value being edited. In fiscal state
                    // or duty-holding mode the viticole tree holds only the wine and alcohol root.
                    if ( this.ConsultStockParam.UpdatingEntity.ConsultStockModeCalcul == ConsultStockModeCalcul.EtatFiscal || this.ConsultStockParam.UpdatingEntity.ConsultStockModeCalcul == ConsultStockModeCalcul.DetentionDroit )
                    {
                        return lesStocksElement;
                    }

                    consultstockElementAutreArtView = new ConsultStockElement
                    {
                        ConsultStockTypeProduit = ConsultStockTypeProduit.AutresArticles,
                        ConsultStockCritere = ConsultStockCritere.Aucun,
                        Libelle = ApplicationResources.Instance.GetString( ObtenirResource( "AutresArticles" ) )
                    };
                    lesStocksElement.Add( consultstockElementAutreArtView );
                    // From here on, every group below is added under AutresArticles and not at
                    // root level.
                    elementsCible = consultstockElementAutreArtView.Details;
                }

                consultstockElementvinEtAlcoView = new ConsultStockElement
                {
                    ConsultStockTypeProduit = ConsultStockTypeProduit.ArticlesStruc,
                    ConsultStockCritere = ConsultStockCritere.Aucun,
                    Libelle = ApplicationResources.Instance.GetString( ObtenirResource( "ArticlesStruc" ) )
                };
                elementsCible.Add( consultstockElementvinEtAlcoView );

                consultstockElementAutreArtView = new ConsultStockElement
                {
                    ConsultStockTypeProduit = ConsultStockTypeProduit.ArticlesNonStruct,
                    ConsultStockCritere = ConsultStockCritere.Aucun,
                    Libelle = ApplicationResources.Instance.GetString( ObtenirResource( "ArticlesNonStruct" ) )
                };
                elementsCible.Add( consultstockElementAutreArtView );

                // Capsules are shown for the viticole application, except in the Spanish one.
                if ( UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole && !UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliEspagne )
                {
                    consultstockElementAutreArtView = new ConsultStockElement
                    {
                        ConsultStockTypeProduit = ConsultStockTypeProduit.Capsules,
                        ConsultStockCritere = ConsultStockCritere.Aucun,
                        Libelle = ApplicationResources.Instance.GetString( ObtenirResource( "Capsules" ) )
                    };
                    elementsCible.Add( consultstockElementAutreArtView );
                }

                consultstockElementAutreArtView = new ConsultStockElement
                {
                    ConsultStockTypeProduit = ConsultStockTypeProduit.Palettes,
                    ConsultStockCritere = ConsultStockCritere.Aucun,
                    Libelle = ApplicationResources.Instance.GetString( ObtenirResource( "Palettes" ) )
                };
                elementsCible.Add( consultstockElementAutreArtView );
            }

            consultstockElementAutreArtView = new ConsultStockElement
            {
                ConsultStockTypeProduit = ConsultStockTypeProduit.Conditionnements,
                ConsultStockCritere = ConsultStockCritere.Aucun,
                Libelle = ApplicationResources.Instance.GetString( ObtenirResource( "Conditionnements" ) )
            };
            elementsCible.Add( consultstockElementAutreArtView );

            consultstockElementAutreArtView = new ConsultStockElement
            {
                ConsultStockTypeProduit = ConsultStockTypeProduit.Emballages,
                ConsultStockCritere = ConsultStockCritere.Aucun,
                Libelle = ApplicationResources.Instance.GetString( ObtenirResource( "Emballages" ) )
            };
            elementsCible.Add( consultstockElementAutreArtView );

            // Dry goods, plus maintenance products when that module is active, are shown for the
            // cuve application or when the ERP module is active.
            if ( UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif )
            {
                if ( UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleEntretiensActif )
                {
                    consultstockElementAutreArtView = new ConsultStockElement
                    {
                        ConsultStockTypeProduit = ConsultStockTypeProduit.ProduitEntretien,
                        ConsultStockCritere = ConsultStockCritere.Aucun,
                        Libelle = ApplicationResources.Instance.GetString( ObtenirResource( "ProduitEntretien" ) )
                    };
                    elementsCible.Add( consultstockElementAutreArtView );
                }

                consultstockElementAutreArtView = new ConsultStockElement
                {
                    ConsultStockTypeProduit = ConsultStockTypeProduit.MatiereSeche,
                    ConsultStockCritere = ConsultStockCritere.Aucun,
                    Libelle = ApplicationResources.Instance.GetString( ObtenirResource( "MatiereSeche" ) )
                };
                elementsCible.Add( consultstockElementAutreArtView );
            }

            if ( UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole || UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif )
            {
                consultstockElementAutreArtView = new ConsultStockElement
                {
                    ConsultStockTypeProduit = ConsultStockTypeProduit.ProduitOenologique,
                    ConsultStockCritere = ConsultStockCritere.Aucun,
                    Libelle = ApplicationResources.Instance.GetString( ObtenirResource( "ProduitOenologique" ) )
                };
                elementsCible.Add( consultstockElementAutreArtView );
            }

            if ( UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole || UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve )
            {
                consultstockElementAutreArtView = new ConsultStockElement
                {
                    ConsultStockTypeProduit = ConsultStockTypeProduit.ProduitAdditionnel,
                    ConsultStockCritere = ConsultStockCritere.Aucun,
                    Libelle = ApplicationResources.Instance.GetString( ObtenirResource( "ProduitAdditionnel" ) )
                };
                elementsCible.Add( consultstockElementAutreArtView );
            }
            return lesStocksElement;
        }

        /// <summary>
        /// The initial fill appends the rows to the entity's Stocks collection without clearing it,
        /// so it is meant for the first load.
        /// </summary>
        private void InitialiserStocksElementSuivantParametrage()
        {
            this.Entity.Stocks.AddRange( ConstruireListeElementsFixe() );
        }

        /// <summary>
        /// Rebuilds the root rows. The current edit on Stocks is ended before Clear and a new one
        /// begun, the rebuilt rows are added through the entity, and Refresh is called. The view
        /// flags are then set again, because the new views start without them.
        /// </summary>
        private void EffacerEtInitialiserStocksElementSuivantParametrage()
        {
            this.Stocks.EndEdit();
            this.Stocks.Clear();
            this.Stocks.BeginEdit();

            foreach ( ConsultStockElement consultStockElement in this.ConstruireListeElementsFixe() )
            {
                this.Entity.Stocks.Add( consultStockElement );
            }

            this.Stocks.Refresh();

            this.MettreAJourViewTechniqueApresInit();
        }

        /// <summary>
        /// Adds the module's depot and company filters, each only when its id is set, to the query
        /// built for the row.
        /// </summary>
        private ConsultStockRequete DonnerRequeteSuivantElementCourantAvecFiltre( ConsultStockElementView view, bool critereSuivantAAppliquer )
        {
            ConsultStockRequete consultStockRequete = DonnerRequeteSuivantElementCourant( view, critereSuivantAAppliquer );

            if ( !GuidHelper.IsNullOrEmpty( DepotId ) )
            {
                consultStockRequete.ListeDepots.Items.Add( new GuidContainer { GuidId = DepotId.Value } );
            }

            if ( !GuidHelper.IsNullOrEmpty( SocieteId ) )
            {
                consultStockRequete.ListeSocietes.Items.Add( new GuidContainer { GuidId = SocieteId.Value } );
            }

            return consultStockRequete;
        }

        /// <summary>
        /// Builds the query for a row. When critereSuivantAAppliquer is true it targets the row's
        /// children, and when false the row's own level. Non-structured types follow a fixed
        /// Famille, Produit, NumeroDeLot chain; ArticlesStruc and VinEtAlcool rows follow the
        /// configured sort criteria.
        /// </summary>
        private ConsultStockRequete DonnerRequeteSuivantElementCourant( ConsultStockElementView view, bool critereSuivantAAppliquer )
        {
            ConsultStockRequete consultStockRequete = new ConsultStockRequete();
            consultStockRequete.ConsultStockCriteresInfo = new ConsultStockCriteresInfo();

            int currentCriteriaIndex = 0;
            if ( view.ConsultStockTypeProduit != ConsultStockTypeProduit.ArticlesStruc && view.ConsultStockTypeProduit != ConsultStockTypeProduit.VinEtAlcool )
            {
                // Lot level applies to a lot row, or to a product row whose children are being
                // requested.
                if ( view.ConsultStockCritere == ConsultStockCritere.NumeroDeLot || ( view.ConsultStockCritere == ConsultStockCritere.Produit && critereSuivantAAppliquer ) )
                {
                    consultStockRequete.ConsultStockCritere = ConsultStockCritere.NumeroDeLot;
                    consultStockRequete.ConsultStockCriteresInfo.ConsultStockTypeProduit = view.ConsultStockTypeProduit;

                    // LotId is set only when the lot itself is queried. For a product's children,
                    // every lot of that product is wanted.
                    if ( !critereSuivantAAppliquer )
                    {
                        consultStockRequete.ConsultStockCriteresInfo.LotId = view.IdTechnique;
                    }

                    // For a lot row the product is its parent; for a product row the product is
                    // the row itself.
                    if ( view.ConsultStockCritere == ConsultStockCritere.NumeroDeLot && view.ParentView is ConsultStockElementView )
                    {
                        consultStockRequete.ConsultStockCriteresInfo.ProduitId = ( ( ConsultStockElementView )view.ParentView ).IdTechnique;
                    }
                    else
                    {
                        consultStockRequete.ConsultStockCriteresInfo.ProduitId = view.IdTechnique;
                    }

                    // For a non-structured lot row whose grandparent is a family row, the family
                    // id is added as well.
                    if ( view.ConsultStockTypeProduit == ConsultStockTypeProduit.ArticlesNonStruct && view.ParentView != null &&
                        view.ParentView is ConsultStockElementView &&
                        ( ( ConsultStockElementView )( view.ParentView ) ).ParentView != null &&
                        ( ( ConsultStockElementView )( view.ParentView ) ).ParentView is ConsultStockElementView &&
                        ( ( ConsultStockElementView )( ( ConsultStockElementView )( view.ParentView ) ).ParentView ).ConsultStockCritere == ConsultStockCritere.Famille )
                    {
                        consultStockRequete.ConsultStockCriteresInfo.FamPdtId = ( ( ConsultStockElementView )( ( ConsultStockElementView )( view.ParentView ) ).ParentView ).IdTechnique;
                    }
                }
                else
                {
                    // The non-structured chain takes the row's own criterion, then fills the
                    // family id for a family row, or the family and product ids for a product row
                    // under a family.
                    if ( view.ConsultStockTypeProduit == ConsultStockTypeProduit.ArticlesNonStruct )
                    {
                        consultStockRequete.ConsultStockCritere = view.ConsultStockCritere;

                        if ( view.ConsultStockCritere == ConsultStockCritere.Famille )
                        {
                            consultStockRequete.ConsultStockCriteresInfo.FamPdtId = view.IdTechnique;
                        }

                        if ( view.ConsultStockCritere == ConsultStockCritere.Produit && view.ParentView != null && view.ParentView is ConsultStockElementView )
                        {
                            consultStockRequete.ConsultStockCriteresInfo.FamPdtId = ( ( ConsultStockElementView )view.ParentView ).IdTechnique;
                            consultStockRequete.ConsultStockCriteresInfo.ProduitId = view.IdTechnique;
                        }

                        // Moves one step down the chain: Aucun gives Famille, and Famille gives
                        // Produit. Each test reads the row's criterion, not the one just written,
                        // so only one step is taken.
                        if ( critereSuivantAAppliquer )
                        {
                            if ( view.ConsultStockCritere == ConsultStockCritere.Aucun )
                            {
                                consultStockRequete.ConsultStockCritere = ConsultStockCritere.Famille;
                            }
                            if ( view.ConsultStockCritere == ConsultStockCritere.Famille )
                            {
                                consultStockRequete.ConsultStockCritere = ConsultStockCritere.Produit;
                            }
                            if ( view.ConsultStockCritere == ConsultStockCritere.Produit )
                            {
                                consultStockRequete.ConsultStockCritere = ConsultStockCritere.NumeroDeLot;
                            }
                        }
                    }
                    else
                    {
                        // The other non-structured groups (capsules, pallets, packaging and so on)
                        // go directly to product level. ProduitId is set only when the row's own
                        // level is queried.
                        consultStockRequete.ConsultStockCritere = ConsultStockCritere.Produit;
                        if ( !critereSuivantAAppliquer )
                        {
                            consultStockRequete.ConsultStockCriteresInfo.ProduitId = view.IdTechnique;
                        }
                    }
                    consultStockRequete.ConsultStockCriteresInfo.ConsultStockTypeProduit = view.ConsultStockTypeProduit;
                }
            }
            else
            {
                if ( critereSuivantAAppliquer == true )
                {
                    // A grouping root row takes the first configured sort criterion as its
                    // children's level.
                    if ( view.Entity.ConsultStockCritere == ConsultStockCritere.Aucun && this.ConsultStockParam.CriteresTri.Count > 0 )
                    {
                        consultStockRequete.ConsultStockCritere = this.ConsultStockParam.CriteresTri[ 0 ];
                    }
                    else
                    {
                        // Finds the row's criterion in the sort list and takes the next one. Past
                        // the end of the list, products follow, then lots. Example with [Famille,
                        // Cuvee, Millesime]: a Cuvee row gives index 1 and Millesime; a Millesime
                        // row gives index 2, so Produit; a Produit row is not in the list, so its
                        // index is 3 and gives NumeroDeLot.
                        foreach ( ConsultStockCritere critereTri in this.ConsultStockParam.CriteresTri )
                        {
                            if ( critereTri == view.Entity.ConsultStockCritere )
                            {
                                break;
                            }

                            currentCriteriaIndex++;
                        }
                        if ( currentCriteriaIndex + 1 < this.ConsultStockParam.CriteresTri.Count )
                        {
                            consultStockRequete.ConsultStockCritere = this.ConsultStockParam.CriteresTri[ currentCriteriaIndex + 1 ];
                        }
                        else if ( view.Entity.ConsultStockCritere == ConsultStockCritere.Produit )
                        {
                            consultStockRequete.ConsultStockCritere = ConsultStockCritere.NumeroDeLot;
                        }
                        else
                        {
                            consultStockRequete.ConsultStockCritere = ConsultStockCritere.Produit;
                        }
                    }
                }
                else
                {
                    consultStockRequete.ConsultStockCritere = view.ConsultStockCritere;
                }

                // Ancestor ids are gathered only when a level was chosen.
                if ( consultStockRequete.ConsultStockCritere != null )
                {
                    ConsultStockElementView parentConsultStockElementView = view;
                    // The product type comes from the starting row itself.
                    consultStockRequete.ConsultStockCriteresInfo.ConsultStockTypeProduit = parentConsultStockElementView.Entity.ConsultStockTypeProduit;
                    // Walks from the row up through every ancestor that is a
                    // ConsultStockElementView, each level filling its own field. Grouping rows add
                    // nothing. Example: a lot under a product under a vintage under a family sets
                    // LotId, ProduitId, MillesimeId and FamPdtId. Characteristic and colour levels
                    // use IdString where the others use IdTechnique.
                    do
                    {
                        switch ( parentConsultStockElementView.ConsultStockCritere )
                        {
                            case ConsultStockCritere.Aucun:
                                break;
                            case ConsultStockCritere.Famille:
                                consultStockRequete.ConsultStockCriteresInfo.FamPdtId = parentConsultStockElementView.Entity.IdTechnique;
                                break;
                            case ConsultStockCritere.Millesime:
                                consultStockRequete.ConsultStockCriteresInfo.MillesimeId = parentConsultStockElementView.Entity.IdTechnique;
                                break;
                            case ConsultStockCritere.Conditionnement:
                                consultStockRequete.ConsultStockCriteresInfo.CondiId = parentConsultStockElementView.Entity.IdTechnique;
                                break;
                            case ConsultStockCritere.Cuvee:
                                consultStockRequete.ConsultStockCriteresInfo.CuveeId = parentConsultStockElementView.Entity.IdTechnique;
                                break;
                            case ConsultStockCritere.Emballage:
                                consultStockRequete.ConsultStockCriteresInfo.EmballageId = parentConsultStockElementView.Entity.IdTechnique;
                                break;
                            case ConsultStockCritere.Caracteristique1:
                                consultStockRequete.ConsultStockCriteresInfo.Carac1 = parentConsultStockElementView.Entity.IdString;
                                break;
                            case ConsultStockCritere.Caracteristique2:
                                consultStockRequete.ConsultStockCriteresInfo.Carac2 = parentConsultStockElementView.Entity.IdString;
                                break;
                            case ConsultStockCritere.Caracteristique3:
                                consultStockRequete.ConsultStockCriteresInfo.Carac3 = parentConsultStockElementView.Entity.IdString;
                                break;
                            case ConsultStockCritere.Caracteristique4:
                                consultStockRequete.ConsultStockCriteresInfo.Carac4 = parentConsultStockElementView.Entity.IdString;
                                break;
                            case ConsultStockCritere.Caracteristique5:
                                consultStockRequete.ConsultStockCriteresInfo.Carac5 = parentConsultStockElementView.Entity.IdString;
                                break;
                            case ConsultStockCritere.Caracteristique6:
                                consultStockRequete.ConsultStockCriteresInfo.Carac6 = parentConsultStockElementView.Entity.IdString;
                                break;
                            case ConsultStockCritere.Caracteristique7:
                                consultStockRequete.ConsultStockCriteresInfo.Carac7 = parentConsultStockElementView.Entity.IdString;
                                break;
                            case ConsultStockCritere.Caracteristique8:
                                consultStockRequete.ConsultStockCriteresInfo.Carac8 = parentConsultStockElementView.Entity.IdString;
                                break;
                            case ConsultStockCritere.Caracteristique9:
                                consultStockRequete.ConsultStockCriteresInfo.Carac9 = parentConsultStockElementView.Entity.IdString;
                                break;
                            case ConsultStockCritere.Couleur:
                                consultStockRequete.ConsultStockCriteresInfo.CouleurId = parentConsultStockElementView.Entity.IdString;
                                break;
                            case ConsultStockCritere.Produit:
                                consultStockRequete.ConsultStockCriteresInfo.ProduitId = parentConsultStockElementView.Entity.IdTechnique;
                                break;
                            case ConsultStockCritere.NumeroDeLot:
                                consultStockRequete.ConsultStockCriteresInfo.LotId = parentConsultStockElementView.Entity.IdTechnique;
                                break;
                        }
                    } while ( ( parentConsultStockElementView = ( parentConsultStockElementView.ParentView as ConsultStockElementView ) ) != null );
                }

            }

            return consultStockRequete;
        }

        /// <summary>
        /// Loads a row's children. It returns null, without any service call, when no next level
        /// applies, so callers must handle null.
        /// </summary>
        private List<ConsultStockElement> ChargerListeSousElementsStructure( ConsultStockElementView view )
        {
            List<ConsultStockElement> lesStocksElement = null;

            ConsultStockRequete consultStockRequete;
            consultStockRequete = DonnerRequeteSuivantElementCourant( view, true );
            // The depot, company and location lists are emptied. Only the module's current depot
            // and company filters are then added back, and no location filter is sent.
            consultStockRequete.ListeDepots.Items.Clear();
            consultStockRequete.ListeSocietes.Items.Clear();
            consultStockRequete.ListeEmplacements.Items.Clear();

            if ( !GuidHelper.IsNullOrEmpty( DepotId ) )
            {
                consultStockRequete.ListeDepots.Items.Add( new GuidContainer { GuidId = DepotId.Value } );
            }

            if ( !GuidHelper.IsNullOrEmpty( SocieteId ) )
            {
                consultStockRequete.ListeSocietes.Items.Add( new GuidContainer { GuidId = SocieteId.Value } );
            }

            // Passes the module's AfficherLotsStockZero setting on to the query.
            consultStockRequete.AfficherLotsStockZero = AfficherLotsStockZero;

            if ( consultStockRequete.ConsultStockCritere != null )
            {
                lesStocksElement = this.ChargerListeSousElements( consultStockRequete );
            }

            return lesStocksElement;
        }
        #endregion
    }
}
