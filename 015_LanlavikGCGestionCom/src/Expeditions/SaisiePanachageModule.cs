using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Contracts;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    using Common = Lanlavik.GC.Common; // Lanlavik.GC.GestionCom.Common would hide it otherwise
    public class SaisiePanachageModule : UIItemModule<PanachageUI, SaisiePanachage.PanachageUIView>
    {
        #region Variables Privées
        private static ArticleInteropListeLookupFilter _parametresLookupProduits;
        private bool _nePasVerifierNbColisAZero;
        private UIFormatStateManager _formatStateManager;
        private EtatFenetre infosEtatFenetre;
        internal bool EstEnMajElementsEtapeSuivante;
        private List<EtapePanachage> _etapesRePanachage = new List<EtapePanachage>(); 
        /// <summary>
        /// Dernier module abonné aux événements statiques (la saisie est modale).
        /// </summary>
        private static SaisiePanachageModule _moduleAbonne;
        #endregion


        /// <summary>
        /// Constructeur du module
        /// </summary>
        public SaisiePanachageModule()
            : base()
        {
            // Les événements sont statiques : le module précédent, fermé, est d'abord désabonné
            if (_moduleAbonne != null)
            {
                SaisiePanachage.EtapePanachageView.EtapePanachageViewInstance.SetDefaultValues -= _moduleAbonne.EtapePanachageViewInstance_SetDefaultValues;
                SaisiePanachage.EtapePanachageView.EtapePanachageViewInstance.Validating -= _moduleAbonne.EtapePanachageViewInstance_Validating;
                SaisiePanachage.EtapePanachageView.ElementsProperty.AddItem -= _moduleAbonne.ElementsProperty_AddItem;
                SaisiePanachage.EtapePanachageView.ElementsProperty.PreviewAddItem -= _moduleAbonne.ElementsProperty_PreviewAddItem;
                SaisiePanachage.ElementAColiserView.ElementAColiserViewInstance.Initialized -= _moduleAbonne.ElementAColiserViewInstance_Initialized;
                SaisiePanachage.ElementAColiserView.ElementAColiserViewInstance.SetDefaultValues -= _moduleAbonne.ElementAColiserViewInstance_SetDefaultValues;
                SaisiePanachage.PanachageUIView.EtapesProperty.CurrentItemChange -= _moduleAbonne.EtapesProperty_CurrentItemChange;
                SaisiePanachage.PanachageUIView.PanachageUIViewInstance.SetDefaultValues -= _moduleAbonne.PanachageUIViewInstance_SetDefaultValues;
                ExternalLookupModule<ArticleInteropLookupModule, Produit, Guid, ArticleInteropListeLookupFilter>.LookupEvents[SaisiePanachage.ElementAColiserView.ProduitIdProperty].Initialize -= _moduleAbonne.SaisiePanachageModule_Initialize;
            }
            _moduleAbonne = this;

            // On ajoute les callBacks pour les events traitant le panachage
            #region Etape Panachage
            SaisiePanachage.EtapePanachageView.EtapePanachageViewInstance.SetDefaultValues += EtapePanachageViewInstance_SetDefaultValues;
            SaisiePanachage.EtapePanachageView.EtapePanachageViewInstance.Validating += EtapePanachageViewInstance_Validating;
            SaisiePanachage.EtapePanachageView.ElementsProperty.AddItem += ElementsProperty_AddItem;
            SaisiePanachage.EtapePanachageView.ElementsProperty.PreviewAddItem += ElementsProperty_PreviewAddItem;

            // On ajoute les callBacks pour les events traitant les éléments à coliser
            SaisiePanachage.ElementAColiserView.ElementAColiserViewInstance.Initialized += ElementAColiserViewInstance_Initialized;
            SaisiePanachage.ElementAColiserView.ElementAColiserViewInstance.SetDefaultValues += ElementAColiserViewInstance_SetDefaultValues;

            // On ajoute les callBacks pour les events traitant le panachage
            SaisiePanachage.PanachageUIView.EtapesProperty.CurrentItemChange += EtapesProperty_CurrentItemChange;
            SaisiePanachage.PanachageUIView.PanachageUIViewInstance.SetDefaultValues += PanachageUIViewInstance_SetDefaultValues;
            #endregion

            _parametresLookupProduits = new ArticleInteropListeLookupFilter();
            _parametresLookupProduits.ArticleDisponnibleTPV = false;
            _parametresLookupProduits.TypeFamArt = FamArtKind.Indifferent;
            _parametresLookupProduits.TypeListe = ArtListKind.Indifferent;

            // Paramétrage du lookup d'ajout du produit cadeau
            ExternalLookupModule<ArticleInteropLookupModule, Produit, Guid, ArticleInteropListeLookupFilter>.LookupEvents[SaisiePanachage.ElementAColiserView.ProduitIdProperty].Initialize += SaisiePanachageModule_Initialize;

            #region Gêre la persistance de la date d'expédition
            
            infosEtatFenetre = new EtatFenetre();
            infosEtatFenetre.FenetreId = Common.CommonCst.Fenetre.SaisiePanachage;

            ((UIModuleManager)Manager).LoadFormatState += new EventHandler<FormatStateEventArgs>(Manager_LoadFormatState);
            ((UIModuleManager)Manager).SaveFormatState += new EventHandler<FormatStateEventArgs>(Manager_SaveFormatState);

            #endregion
        }

        #region Propriétés

        /// <summary>
        /// Etape suivante à insérer après l'étape en cours.
        /// </summary>
        internal EtapePanachage _etapeSuivante { get; set; }

        /// <summary>
        /// Identifiant de l'article cadeau, garde la valeur entre la notification de l'ajout d'une ligne
        /// et les valeurs par défaut du la ligne. Peut être Guid.Empty (si aucun article choisi).
        /// </summary>
        internal Guid _articleCadeauId { get; set; }

        /// <summary>
        /// Qté par colis avant une navigation, utilisée pour savoir si on a changé la qté
        /// par colis de manière à déclencher un avertissement.
        /// </summary>
        internal double? _qtParColisAvantNavigation { get; set; } 
        #endregion

        #region Callbakcs
        #region Etapes du panachage
        private void EtapePanachageViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<EtapePanachage, SaisiePanachage.EtapePanachageView> e)
        {
            // ETAPE CREATION ETAPE SUIVANTE
            if (_etapeSuivante != null)
            {
                // On met les quantités concernées à 0
                foreach (ElementAColiser eac in _etapeSuivante.Elements)
                {
                    // Carried-over lines start with nothing placed in the new parcel. Only their
                    // remaining quantity is inherited.
                    eac.QtParColis = 0;
                }

                // On ajoute les éléments
                e.EntityView.Entity.Elements.AddRange(_etapeSuivante.Elements);

                // On met à jour l'emballage concerné
                e.EntityView.Entity.EmballageId = _etapeSuivante.EmballageId;

                // Nombre de colis
                e.EntityView.Entity.NbColis = _etapeSuivante.NbColis;
                
                // Numéro de l'étape
                e.EntityView.Entity.NrEtape = _etapeSuivante.NrEtape;

                // On met à jour la quantité par colis de l'emballage
                BusinessResult br;
                Emballage ee = e.EntityView.Module.InstanceFor<EmballageUIService>().DonnerElement(_etapeSuivante.EmballageId, out br);
                // A failed package lookup throws here, before the default quantity per parcel is
                // set.
                this.ThrowBusinessResult(br);

                if (ee != null)
                {
                    // SetValueWithoutEdit sets the package's default capacity without marking the
                    // new step as edited.
                    e.EntityView.SetValueWithoutEdit(SaisiePanachage.EtapePanachageView.QteParColisProperty, (double?)ee.QtColis);
                }

                // Vider _etapeSuivante
                _etapeSuivante = null;
            }
        }

        private void PanachageUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<PanachageUI, SaisiePanachage.PanachageUIView> e)
        {
            // Steps queued in EtapesRePanachage are moved into the new item once and then cleared,
            // so they are not added again on a later creation.
            e.NewEntity.Etapes.AddRange(EtapesRePanachage);
            EtapesRePanachage.Clear();
        }

        #region Colonne lot

        /// <summary>
        /// Controle lorsque l'on affiche une étape, si l'on utilisera la colonne lot comme colonne éditable ou non
        /// </summary>
        /// <remarks>
        /// Appelé lors du changement d'étape
        /// </remarks>
        private void EtapesProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<SaisiePanachage.EtapePanachageView> e)
        {
            // Nothing to configure when the selection is cleared.
            if (e.NewCurrentItem == null)
                return;

            // Par défaut on cache la colonne lot
            e.NewCurrentItem.VisibiliteColonneLot = System.Windows.Visibility.Collapsed;

            // Pour chaque ligne d'étape, on va regarder dans la liste des lignes synchronisées, si plusieurs lignes on le même produit avec 2 lots différents
            foreach (ElementAColiser ligne in e.NewCurrentItem.Entity.Elements)
            {
                BusinessResult br;
                // ProduitId.Value throws for a line without a product; every line is expected to
                // carry one.
                Produit produitLigne = e.NewCurrentItem.Module.InstanceFor<ProduitUIService>().DonnerElement(ligne.ProduitId.Value, out br);

                if (produitLigne != null && br.IsSuccess)
                {
                    // On vérifie si il y a une gestion des lots sur cet article (utilisation des lots)
                    if (produitLigne.GestionStockLot || produitLigne.IndicationLot)
                    {
                        // On cherche dans la liste des lignes a coliser les lignes correspondant au même produit
                        List<ElementAColiser> listeLigneProduit = e.NewCurrentItem.Entity.Elements.FindAll(delegate(ElementAColiser ligneProduit)
                        {
                            return GuidHelper.IsEqual(ligneProduit.ProduitId, produitLigne.Id);
                        });

                        // Il y a au moins deux lignes on regarde
                        Guid idLot = Guid.Empty;
                        // The lot column is shown only when one product appears on two or more
                        // lines with two different non-empty lots. Lines without a lot are
                        // ignored, and one difference is enough.
                        if (listeLigneProduit.Count > 1)
                        {
                            // Pour chaque ligne on vérifie si les lots correspondent
                            foreach (ElementAColiser ligneP in listeLigneProduit)
                            {
                                // Si le premier lot n'est pas vide
                                if (!GuidHelper.IsNullOrEmpty(ligneP.LotId))
                                {
                                    if (GuidHelper.IsNullOrEmpty(idLot))
                                    {
                                        // Alors on met à jour l'identifiant du lot.
                                        idLot = ligneP.LotId.Value;
                                    }
                                    // Sinon on compare l'identifiant du lot
                                    else if (!GuidHelper.IsEqual(idLot, ligneP.LotId))
                                    {
                                        // Si on a plusieurs articles (mais la même référence) avec différents lots
                                        // on arrete on affiche la colonne lot et on bosse plus
                                        e.NewCurrentItem.VisibiliteColonneLot = System.Windows.Visibility.Visible;
                                        // This break only leaves the inner loop; the outer loop
                                        // keeps checking the other products, which cannot hide the
                                        // column again.
                                        break;
                                    }
                                }
                            }

                        }
                    }
                    // else, il n'y a pas de gestion des lots sur cette article, on ne change rien, la colonne lot reste cachée
                }
            }
        }

        /// <summary>
        /// Evénement levé lorsqu'un élément est ajouté, traité uniquement
        /// si l'ajout n'est pas fait par l'intermédiaire du code ("EstEnMajElementsEtapeSuivante" à False)
        /// </summary>
        private void ElementsProperty_AddItem(object sender, AddItemEventArgs<SaisiePanachage.ElementAColiserView> e)
        {
            // While code is filling the next step, cloned elements keep their own Id and document.
            if (!EstEnMajElementsEtapeSuivante)
            {
                // Nouvel identifiant pour l'élément ajouté
                e.NewItem.SetValueWithoutEdit(SaisiePanachage.ElementAColiserView.IdProperty, Guid.NewGuid());

                // On reprend le document des éléments existants
                if (e.ListView.Any())
                {
                    // A manually added line takes the document of the first existing line, so all
                    // parcel details of a step share one document.
                    e.NewItem.SetValueWithoutEdit(SaisiePanachage.ElementAColiserView.DocumentIdProperty, e.ListView.First().DocumentId);
                }
            }
        }

        /// <summary>
        /// Evénement levé lorsque l'utilisateur demande l'ajout d'un élément, apparait uniquement
        /// si l'ajout n'est pas fait par l'intermédiaire du code, qui met "EstEnMajElementsEtapeSuivante" à False
        /// </summary>
        private void ElementsProperty_PreviewAddItem(object sender, PreviewAddItemEventArgs<SaisiePanachage.ElementAColiserView> e)
        {
            // Vérification si l'ajout passe par l'UI naturellement
            if (!EstEnMajElementsEtapeSuivante)
            {
                // Appel du lookup produit
                BusinessResult businessResult;
                // Opens the product list with the filter set in the constructor, the same values
                // that SaisiePanachageModule_Initialize copies into the lookup parameters.
                Article produit = Lanlavik.GC.GestionCom.Interop.ArticleInteropServiceProxy.Instance.OuvrirListeArticles(Guid.Empty, _parametresLookupProduits.TypeListe, _parametresLookupProduits.TypeFamArt, _parametresLookupProduits.ArticleDisponnibleTPV, out businessResult);

                // Si ajout OK (ajout produit cadeau)
                if (businessResult.IsSuccess && produit != null && !GuidHelper.IsNullOrEmpty(produit.ProduitId))
                {
                    // On met à jour l'identifiant de l'article (pour l'affecter dans l'élément lors de son initialisation)
                    _articleCadeauId = produit.ProduitId;
                }
                // Sinon on refuse l'ajout de l'élément
                else
                {
                    // Cancelling or choosing nothing refuses the new line.
                    e.Handled = true;
                }
            }
        }

        private void ElementAColiserViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ElementAColiser, SaisiePanachage.ElementAColiserView> e)
        {
            // Si élément coliseur manuel
            if (e.EntityView.EstColisageManuel.Value)
            {
                // S'il y a un identifiant de document détail
                if (!GuidHelper.IsNullOrEmpty(e.EntityView.DocDetailId))
                {
                        // Calcul de la quantité
                        SaisiePanachage.EtapePanachageView sp = (SaisiePanachage.EtapePanachageView)e.EntityView.ParentView;

                        // Si mode de saisie quantité globale
                        if (e.EntityView.QtParColis != null && sp != null && sp.NbColis != null)
                        {
                            // Remaining quantity is the ordered quantity minus quantity per parcel
                            // times parcel count. Example: 30 ordered, 4 per parcel, 5 parcels →
                            // 20 mixed, 10 remaining.
                            e.EntityView.QtePanachee = e.EntityView.QtParColis.Value * sp.NbColis.Value;
                        }

                        e.EntityView.QteRestante = e.EntityView.Quantite - e.EntityView.QtePanachee;
                    
                }
                // Si elément créé ici (pas de docdetailid)
                else
                {
                    // On initialise à vide et on peut saisir
                    e.EntityView.QteRestante = null;
                }
            }
            else // Pas d'élément coliseur manuel
            {
                // On initialise la quantité restante si elle est null
                if (e.EntityView.QteRestante == null)
                {
                    // A value already present, for example from an earlier step, is kept.
                    e.EntityView.QteRestante = e.EntityView.Quantite;
                }
                // else on garde les valeurs venues d'autre part
            }

        }

        /// <summary>
        /// Une ligne d'élément a coliser a été initialisé avec des valeurs par défaut
        /// </summary>
        /// <remarks>
        /// Si l'article cadeau n'est pas vide on met à jour l'identifiant du produit.
        /// (si c'est vide on arrive la par un ajout manuel, mais pas par le bouton suivant)
        /// </remarks>
        private void ElementAColiserViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ElementAColiser, SaisiePanachage.ElementAColiserView> e)
        {
            // Si l'article cadeau n'est pas vide on met à jour l'identifiant
            if (!GuidHelper.IsNullOrEmpty(_articleCadeauId))
            {
                e.NewEntity.ProduitId = _articleCadeauId;
                // A gift defaults to one unit per parcel.
                e.NewEntity.QtParColis = 1;

                // Sinon l'élément ne reste pas inséré
                // il n'a pas l'air modifié...
                e.IsRecordable = true;

                // On repasse l'idee cadeau à Empty
                _articleCadeauId = Guid.Empty;
            }
        }

        /// <summary>
        /// Callback déclenché sur la validation d'une étape de panachage, il permet de
        /// réaliser des validations inter-éléments (ce que les commandes métiers ne disposent pas).
        /// </summary>
        /// <remarks>
        /// Si plusieurs éléments à coliser avec une qtParColis = 0 et aucun document détail rattaché, 
        /// alors on retourne une erreur.
        /// </remarks>
        void EtapePanachageViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<EtapePanachage, SaisiePanachage.EtapePanachageView> e)
        {
            SaisiePanachage.EtapePanachageView etapeCourrante = e.EntityView;

            // On recupère la liste des colis à panacher
            var listeEA = from ec in etapeCourrante.Elements
                          where GuidHelper.IsNullOrEmpty(ec.DocDetailId)
                          select ec;

            double somQteParColis = 0;

            // On fait le total des quantités des colis
            foreach (var item in listeEA)
            {
                // QtParColis.Value throws if a line has no quantity per parcel; every line reached
                // here is expected to carry one, as element creation sets it to 0 or 1.
                somQteParColis += item.QtParColis.Value;
            }

            // On sait que c'est des colis de cadeaux, pas des colis de panachage
            bool elementsARemplir = false;

            bool qteColisSup0 = false;

            // Sets the error flag only when some line without a document detail has a quantity and
            // no line with a document detail has one, so a step made only of gift items is
            // refused. The early break only shortens the loop once both flags are set.
            foreach (var item in etapeCourrante.Elements)
            {
                if (item.QtParColis > 0)
                {
                    if (GuidHelper.IsNullOrEmpty(item.DocDetailId))
                    {
                        elementsARemplir = true;
                    }
                    else
                    {
                        qteColisSup0 = true;

                        if (elementsARemplir)
                        {
                            break;
                        }
                    }
                }
            }

            if ((elementsARemplir == true) && (qteColisSup0 == false))
            {
                // Génération d'un messages d'erreur
                e.BusinessResult.AddError(() => etapeCourrante.Elements, BusinessErrorKindsGestionCom.Colisage.PasQueArticleCadeau, BusinessErrorResGestionCom.Colisage.PasQueArticleCadeau);
            }

            // On fait le total des quantités des colis
            double toto = 0;

            foreach (var item in etapeCourrante.Elements)
            {
                toto += item.QtParColis.Value;
            }

            // Only lines linked to a document detail count towards the parcel capacity: the
            // gift-line sum computed above is subtracted from the grand total before comparing
            // with QteParColis. Example: lines 4 and 3 plus a gift of 2 give 9 - 2 = 7, accepted
            // for a capacity of 7 or more.
            if ((toto - somQteParColis) > etapeCourrante.QteParColis.Value)
            {
                e.BusinessResult.AddError(() => etapeCourrante.QteParColis, BusinessErrorKindsGestionCom.Colisage.QtTotSupQtParCol, BusinessErrorResGestionCom.Colisage.QtTotSupQtParCol);
                // Returning here skips the zero parcel-count check, so an over-capacity step
                // reports only this error.
                return;
            }

            // _nePasVerifierNbColisAZero is raised only around MoveCurrentToPrevious when the step
            // holds no quantity per parcel, so an empty step can be left backwards without the
            // zero-count error.
            if ((etapeCourrante.NbColis == 0) && (_nePasVerifierNbColisAZero == false))
            {
                e.BusinessResult.AddError(() => etapeCourrante.NbColis, BusinessErrorKindsGestionCom.Colisage.NombreColisAZero, BusinessErrorResGestionCom.Colisage.NombreColisAZero);
            }
        }
        #endregion

        /// <summary>
        /// Catch the lookup event that is going to be launch so we can modify its parameters
        /// </summary>
        void SaisiePanachageModule_Initialize(object sender, InitializeLookupModuleEventArgs<ArticleInteropListeLookupFilter> e)
        {
            // Keeps the cell lookup on the same filter as the add-line lookup.
            e.Params.TypeFamArt = _parametresLookupProduits.TypeFamArt;
            e.Params.TypeListe = _parametresLookupProduits.TypeListe;
            e.Params.ArticleDisponnibleTPV = _parametresLookupProduits.ArticleDisponnibleTPV;
        }

        /// <summary>
        /// Enregistrement des informations de l'état de la fenêtre
        /// </summary>
        private void Manager_SaveFormatState(object sender, FormatStateEventArgs e)
        {
            // Récupère l'état de la fenêtre
            if (infosEtatFenetre != null)
            {
                BusinessResult businessResult;
                // Sauvegarde l'état de la fenêtre 
                Common.EtatFenetreSaisieMetierManager.Sauver(this, e.MainFormatState, infosEtatFenetre.FenetreId, null, out businessResult);
                this.ThrowBusinessResult(businessResult);
            }
        }

        /// <summary>
        /// Chargement des informations de l'état de la fenêtre
        /// </summary>
        private void Manager_LoadFormatState(object sender, FormatStateEventArgs e)
        {
            // The format-state manager is captured once, from the first sender that is a
            // UIFormBase.
            if (_formatStateManager == null)
            {
                UIFormBase uiFormBase = sender as UIFormBase;

                if (uiFormBase != null)
                {
                    _formatStateManager = uiFormBase.FormatStateManager;
                }
            }

            if (infosEtatFenetre != null)
            {
                BusinessResult businessResult;
                // Charge l'état de la fenêtre 
                Lanlavik.Data.FormatState.MainFormatState resultat = Common.EtatFenetreSaisieMetierManager.Charger(this, infosEtatFenetre.FenetreId, null, out businessResult);
                this.ThrowBusinessResult(businessResult);

                if (resultat != null)
                {
                    // A stored state replaces the default only when one exists.
                    e.MainFormatState = resultat;
                }

            }
        }

        #endregion
        #endregion

        #region Command Precedent

        /// <summary>
        /// Module Command for <see cref="PrecedentCommandProperty"/> property
        /// </summary>
        public static readonly ViewCommandProperty<SaisiePanachageModule> PrecedentCommandProperty = new ViewCommandProperty<SaisiePanachageModule>(
            "PrecedentCommand",
            PrecedentCommandProperty_Execute,
            PrecedentCommandProperty_CanExecute);

        /// <summary>
        /// Allow to execute the Command for <see cref="PrecedentCommandProperty"/> property
        /// </summary>
        public ViewCommand PrecedentCommand
        {
            get { return GetValue(PrecedentCommandProperty); }
        }

        /// <summary>
        /// CanExecute event for <see cref="PrecedentCommandProperty"/> property
        /// </summary>
        private static void PrecedentCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisiePanachageModule> e)
        {
            // Previous is disabled on step 1 only. With no item or step selected the command stays
            // enabled.
            if (e.EntityView.CurrentItem != null && System.Linq.Enumerable.Any(e.EntityView.CurrentItem.Etapes) && e.EntityView.CurrentItem.Etapes.CurrentItem != null)
            {
                if (e.EntityView.CurrentItem.Etapes.CurrentItem.NrEtape == 1)
                {
                    e.CanExecute = false;
                    return;
                }
            }
            e.CanExecute = true;
        }

        /// <summary>
        /// Execute event for <see cref="PrecedentCommandProperty"/> property
        /// </summary>
        private static void PrecedentCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisiePanachageModule> e)
        {
            SaisiePanachage.EtapePanachageView etapeSuivante = null;
            SaisiePanachage.EtapePanachageView etapeCourrante = e.EntityView.CurrentItem.Etapes.CurrentItem;

            // VALIDE MISE EN EDIT POUR UNE CREATION / FORCE CLEAN TOTAL SI ADDED
            if (etapeCourrante.EditState != Data.EditState.Added)
            {
                // A newly added step is not toggled, so its creation can still be cancelled below
                // with CancelEdit and removal.
                etapeCourrante.MiseEnEdit = !etapeCourrante.MiseEnEdit;
            }

            // SI L'ON A AUCUNE QUANTITE PAR COLIS ET UN ELEMENT -> POPUP D'INFORMATION
            if (etapeCourrante.Elements.DataTotal.GetTotal("QtePanachee") <= 0 && etapeCourrante.NbColis > 0)
            {
                Windows.DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisiePanachageForm.MsgInfoBesoinQtParColis"), System.Windows.MessageBoxButton.OK);
                return;
            }

            // SINON SI DES LES ELEMENTS REMPLIS OU UN NBCOLIS
            if (etapeCourrante.Elements.DataTotal.GetTotal("QtePanachee") != 0 || etapeCourrante.NbColis != 0)
            {
                // SI L'ON PEUT QUITTER SANS ERREUR ET LA QRESTANTE NEST PAS MAUVAISE ALORS ON PEUT CONTINUER
                if (!etapeCourrante.Validate(System.Globalization.CultureInfo.CurrentUICulture) || VerifierQuantiteMin(e, etapeCourrante) == false)
                {
                    return;
                }
            }

            // SI L'ON QUITTE ET QUE CEST UNE CREATION ALORS ON ANNULE LA CREATION
            if (!etapeCourrante.IsRecordable && !etapeCourrante.IsAdded && etapeCourrante.IsAdding)
            {
                etapeCourrante.CancelEdit();
                e.EntityView.CurrentItem.Etapes.Remove(etapeCourrante);
                etapeCourrante = null;
            }
            // SINON SI L'ON A UN ELEMENT REMPLIS OU UN NB COLIS
            else if (etapeCourrante.Elements.DataTotal.GetTotal("QtePanachee") != 0 || etapeCourrante.NbColis != 0)
            {
                // ON VALIDE AVANT DE SAUVEGARDER LFE SELECTEUR DAPPEL 
                etapeCourrante.Validate(System.Globalization.CultureInfo.CurrentUICulture);
            }

            // SI ETAPE MODIFIE
            if (etapeCourrante != null)
            {
                // ON RECUPERE LA LISTE DES ELEMENTS ASSOCIES A LETAPE EN COURS
                foreach (var item in etapeCourrante.Elements)
                {
                    ElementAColiser elementACOLSrc = e.EntityView.ListeParallelleElementsAColiser.Find(delegate(ElementAColiser esac)
                    {
                        return GuidHelper.IsEqual(esac.DocDetailId, item.DocDetailId);
                    });

                    if (elementACOLSrc != null)
                    {
                        // QteRestante.Value throws if a matched line has no remaining quantity.
                        elementACOLSrc.Quantite = item.QteRestante.Value;
                    }
                }
            }

            etapeSuivante = RecuperationEtapePrecedente(e);

            if (etapeSuivante != null)
            {
                List<SaisiePanachage.ElementAColiserView> elementsARetirer = new List<SaisiePanachage.ElementAColiserView>();

                // ON PARCOURT LES ELEMENTS A AJOUTER A Cette etape
                foreach (var item in etapeSuivante.Elements)
                {
                    ElementAColiser elementACOLSrc = e.EntityView.ListeParallelleElementsAColiser.Find(delegate(ElementAColiser esac)
                    {
                        return GuidHelper.IsEqual(esac.DocDetailId, item.DocDetailId);
                    });

                    if (elementACOLSrc != null)
                    {
                        // The previous step is refreshed from the shared list so it reflects what
                        // the current step has taken.
                        item.QteRestante = elementACOLSrc.Quantite;

                        // SI UN ELEMENTS PALETTISABLE EST 0 ET QUIL NE CONTIENT PAS DE QUANTITE ON VIRE CET ELEMENT
                        if (item.QtParColis == 0 && item.QteRestante == 0)
                        {
                            elementsARetirer.Add(item);
                        }
                    }
                }

                bool aEteModifier = false;

                try
                {
                    // The flag stops the add-item handlers from assigning new ids or opening the
                    // product lookup while elements are added by code. The finally block resets it
                    // even if cloning fails.
                    e.EntityView.EstEnMajElementsEtapeSuivante = true;

                    foreach (var element in e.EntityView.ListeParallelleElementsAColiser)
                    {
                        // SI L'ELEMENT COURRANT N'EXISTE PAS DANS LES COLIS SUIVANT ET QU'IL RESTE UNE QUANTITE ALORS ON L'AJOUTE
                        if (!etapeSuivante.Elements.Any(p => GuidHelper.IsEqual(p.Id, element.Id)) && element.Quantite > 0)
                        {
                                // Clonage de l'élément d'où que l'on vient
                                ElementAColiser nouvelElement = Lanlavik.Data.CloneableManager.DeepCopy(element);

                                // Nullifications des quantités par colis
                                nouvelElement.QtParColis = 0;

                                // Ajout dans la liste des elements
                                etapeSuivante.Elements.AddEntityWithoutMove(nouvelElement);

                                // MAJ EN COURS
                                aEteModifier = true;
                        }
                    }
                }
                finally
                {
                    e.EntityView.EstEnMajElementsEtapeSuivante = false;
                }

                // ON RETIRE LES ELEMENTS VIDES
                foreach (SaisiePanachage.ElementAColiserView elementARetirer in elementsARetirer)
                {
                    etapeSuivante.Elements.Remove(elementARetirer);
                    aEteModifier = true;
                }

                // SI DES ELEMENTS ONT ETE AJOUTER
                if (aEteModifier)
                {
                    etapeSuivante.MiseEnEdit = !etapeSuivante.MiseEnEdit;
                    etapeSuivante.Elements.EndEdit(); // CET APPEL NE MET PAS EDITSTATE = NotEdited

                }

            }
            if (etapeCourrante != null)
            {
                try
                {
                    // Any QtParColis total of zero, including an empty step, suppresses the zero
                    // parcel-count error for the step being left during the move.
                    if (etapeCourrante.Elements.DataTotal.GetTotal("QtParColis") == 0)
                    {
                        e.EntityView._nePasVerifierNbColisAZero = true;
                    }
                    // The move triggers validation of the step being left, which reads
                    // _nePasVerifierNbColisAZero; the finally block always clears the flag
                    // afterwards.
                    e.EntityView.CurrentItem.Etapes.MoveCurrentToPrevious();
                }
                finally
                {
                    e.EntityView._nePasVerifierNbColisAZero = false;
                }
            }
        }

        /// <summary>
        /// Ne permet de revenir au niveau de l'étape précedente que si l'on a pas changé de qté par colis
        /// de l'étape courante, sans panacher tous les colis.
        /// </summary>
        /// <param name="e">Le viewCommmand.</param>
        /// <param name="etapeCourrante">L'étape sélectionnée.</param>
        private static bool VerifierQuantiteMin(ViewCommandExecutedEventArgs<SaisiePanachageModule> e, SaisiePanachage.EtapePanachageView etapeCourrante)
        {
            // Calcul de la quantité par colis colisée (Somme(qt par colis x nombre de colis))
            bool erreur = false;
            double qtParColisPanachee = 0;

            if (etapeCourrante.Elements.DataTotal.GetTotal("QtParColis") != null)
            {
                qtParColisPanachee = System.Convert.ToDouble(etapeCourrante.Elements.DataTotal.GetTotal("QtParColis").Value);

                // The warning applies only when the step is partly filled: nothing entered (0) or
                // exactly full gives no warning.
                if (etapeCourrante.QteParColis > qtParColisPanachee && qtParColisPanachee > 0)
                {
                    // Gestion d'un warning sur la première navigation 
                    // Les navigations suivantes ne sont pas bloqués
                    if (e.EntityView._qtParColisAvantNavigation == null)
                    {
                        erreur = true;
                        e.EntityView._qtParColisAvantNavigation = qtParColisPanachee;
                    }
                    else if (e.EntityView._qtParColisAvantNavigation == qtParColisPanachee)
                    {
                        e.EntityView._qtParColisAvantNavigation = null;
                    }
                    else
                    {
                        erreur = true;

                        e.EntityView._qtParColisAvantNavigation = qtParColisPanachee;
                    }
                }
            }

            // Message de la modification de la qté par colis
            if (erreur)
            {
                var res = new BusinessResult();
                res.AddWarning(
                () => etapeCourrante.QteParColis,
                BusinessErrorKindsGestionCom.Colisage.AvertissementColisNonPlein,
                BusinessErrorResGestionCom.Colisage.AvertissementColisNonPlein, etapeCourrante.QteParColis, qtParColisPanachee);
                // ThrowBusinessResult receives a warning-only result, and the method still returns
                // false, so the caller stops the navigation this time.
                e.EntityView.ThrowBusinessResult(res);
            }

            return !erreur;
        }

        /// <summary>
        /// Retourne l'étape précédente dans la liste des différents colis à panacher.
        /// </summary>
        /// <param name="e">Le viewCommmand.</param>
        private static SaisiePanachage.EtapePanachageView RecuperationEtapePrecedente(ViewCommandExecutedEventArgs<SaisiePanachageModule> e)
        {
            foreach (SaisiePanachage.EtapePanachageView etape in e.EntityView.CurrentItem.Etapes)
            {
                // Finds the step numbered current - 1 and returns null when there is none.
                if (etape.NrEtape == e.EntityView.CurrentItem.Etapes.CurrentItem.NrEtape - 1)
                {
                    return etape;
                }
            }

            return null;
        }
        #endregion

        #region Command Suivant
        /// <summary>
        /// Module Command for <see cref="SuivantCommandProperty"/> property
        /// </summary>
        public static readonly ViewCommandProperty<SaisiePanachageModule> SuivantCommandProperty = new ViewCommandProperty<SaisiePanachageModule>(
            "SuivantCommand",
            SuivantCommandProperty_Execute,
            SuivantCommandProperty_CanExecute);

        /// <summary>
        /// Allow to execute the Command for <see cref="SuivantCommandProperty"/> property
        /// </summary>
        public ViewCommand SuivantCommand
        {
            get { return GetValue(SuivantCommandProperty); }
        }

        /// <summary>
        /// CanExecute event for <see cref="SuivantCommandProperty"/> property
        /// </summary>
        private static void SuivantCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisiePanachageModule> e)
        {
            e.CanExecute = false;

            if (e.EntityView.CurrentItem != null && System.Linq.Enumerable.Any(e.EntityView.CurrentItem.Etapes) && e.EntityView.CurrentItem.Etapes.CurrentItem != null)
            {
                // Next is allowed while any line of the current step still has a remaining
                // quantity, or when a later step already exists to move to.
                if (e.EntityView.CurrentItem.Etapes.CurrentItem.Elements.Any(p => (p.QteRestante > 0)))
                {
                    e.CanExecute = true;
                    return;
                }
                else if (e.EntityView.CurrentItem.Etapes.Any(etp => etp.NrEtape > e.EntityView.CurrentItem.Etapes.CurrentItem.NrEtape))
                {
                    e.CanExecute = true;
                }
            }
        }

        /// <summary>
        /// Execute event for <see cref="SuivantCommandProperty"/> property
        /// 
        /// - On note les modifs faites sur l'étape
        /// - On repercute les modifs sur les éléments synchronisés entre étapes
        /// - On crée une nouvelle étape pour contnuer la saisie
        /// </summary>
        private static void SuivantCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisiePanachageModule> e)
        {
            SaisiePanachage.EtapePanachageView etapeCourrante = e.EntityView.CurrentItem.Etapes.CurrentItem;

            // Unlike Previous, the toggle is also applied to an added step.
            etapeCourrante.MiseEnEdit = !etapeCourrante.MiseEnEdit;

            // SI L'ON A AUCUNE QUANTITE PAR COLIS ET UN ELEMENT -> POPUP D'INFORMATION  erreur.            
            if (etapeCourrante.Elements.DataTotal.GetTotal("QtePanachee") <= 0 && etapeCourrante.NbColis > 0)
            {
                Windows.DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisiePanachageForm.MsgInfoBesoinQtParColis"), System.Windows.MessageBoxButton.OK);
                return;
            }

            // Si l'étape ne contient pas d'erreur et que l'on ne tombe pas dans le cas d'un warning sur la qté par colis.
            if (!etapeCourrante.Validate(System.Globalization.CultureInfo.CurrentUICulture) || VerifierQuantiteMin(e, etapeCourrante) == false)
            {
                return;
            }

            // On dépile les éléments de l'étape.
            foreach (SaisiePanachage.ElementAColiserView eacv in etapeCourrante.Elements)
            {
                // Récupère l'élément à traiter dans la source
                ElementAColiser elementACOLSrc = e.EntityView.ListeParallelleElementsAColiser.Find(delegate(ElementAColiser esac)
                {
                    return GuidHelper.IsEqual(esac.DocDetailId, eacv.DocDetailId);
                });

                if (elementACOLSrc != null)
                {
                    if (eacv.QteRestante.HasValue)
                    {
                        elementACOLSrc.Quantite = eacv.QteRestante.Value;
                    }
                }
            }

            // On vérifie que c'était pas le dernier colis, (auquel cas on doit pas créer de colis en attendant)
            if (e.EntityView.CurrentItem.Etapes.Last().NrEtape != etapeCourrante.NrEtape)
            {
                // L'étape suivante existe déjà, on va la chercher
                SaisiePanachage.EtapePanachageView etapeSuivante = null;
                // The numbers are expected to be contiguous; with no step numbered current + 1,
                // this returns null and the loop below throws.
                etapeSuivante = RecuperationEtapeSuivante(e);
                List<SaisiePanachage.ElementAColiserView> elementsVidesETP0 = new List<SaisiePanachage.ElementAColiserView>();

                // Pour chaque élément de cette étape suivante
                foreach (var item in etapeSuivante.Elements) 
                {
                    // C'est un article standard
                    if (!GuidHelper.IsNullOrEmpty(item.DocDetailId))
                    {
                        // Récupère l'élément à traiter dans la source
                        ElementAColiser elementACOLSrc = e.EntityView.ListeParallelleElementsAColiser.Find(delegate(ElementAColiser esac)
                        {
                            return GuidHelper.IsEqual(esac.DocDetailId, item.DocDetailId);
                        });

                        // On met à jour la quantité restante avec les info théoriques de la liste des articles à coliser
                        item.QteRestante = elementACOLSrc.Quantite;

                        // Si il n'y a plus rien à palettiser on souhaite supprimer les lignes
                        if (item.QteRestante == 0 && item.QtePanachee == 0 && item.QtParColis == 0)
                        {
                            elementsVidesETP0.Add(item);
                        }
                    }
                }
                e.EntityView.MajListeElementsEtapeSuivante(e.EntityView.ListeParallelleElementsAColiser, etapeSuivante, elementsVidesETP0);
                e.EntityView.CurrentItem.Etapes.MoveCurrentToNext();
            }
            else // C'est le dernier colis de panachage, on en crée un autre pour le cadeau, s'il n'y en a pas déjà un
            {
                // Only lines with something left are carried into the new step. They are deep
                // copies, so editing them leaves the shared list unchanged.
                var liste = e.EntityView.ListeParallelleElementsAColiser.FindAll(esac => esac.Quantite > 0);
                // _etapeSuivante is picked up by EtapePanachageViewInstance_SetDefaultValues when
                // Etapes.Add() creates the entity, so it must be set before that call.
                e.EntityView._etapeSuivante = new EtapePanachage();
                e.EntityView._etapeSuivante.Elements.AddRange(Lanlavik.Data.CloneableManager.DeepCopy(liste));
                e.EntityView._etapeSuivante.EmballageId = etapeCourrante.EmballageId;
                // NrEtape.Value throws if the current step has no number.
                e.EntityView._etapeSuivante.NrEtape = etapeCourrante.NrEtape.Value + 1;

                e.EntityView.CurrentItem.Etapes.Add();
                e.EntityView.CurrentItem.Etapes.MoveCurrentToLast();
            }
        }

        /// <summary>
        /// Retourne l'étape suivante dans la liste des différents colis à panacher.
        /// </summary>
        /// <param name="e">Le viewCommmand.</param>
        private static SaisiePanachage.EtapePanachageView RecuperationEtapeSuivante(ViewCommandExecutedEventArgs<SaisiePanachageModule> e)
        {
            foreach (SaisiePanachage.EtapePanachageView etape in e.EntityView.CurrentItem.Etapes)
            {
                if (etape.NrEtape == e.EntityView.CurrentItem.Etapes.CurrentItem.NrEtape + 1)
                {
                    return etape;
                }
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Met à jour la liste des éléments à coliser pour l'étape suivante
        /// </summary>
        private void MajListeElementsEtapeSuivante(List<ElementAColiser> listeParallelleElementsAColiser, SaisiePanachage.EtapePanachageView etapeSuivante, List<SaisiePanachage.ElementAColiserView> elementsARetirer)
        {
            // Pour détecter si modif ou pas (pour éviter les EndEdit inutiles)
            bool aEteModifier = false;
            // Empty elements are removed before missing ones are added.
            foreach (SaisiePanachage.ElementAColiserView elementAretirer in elementsARetirer)
            {
                etapeSuivante.Elements.Remove(elementAretirer);
                aEteModifier = true;
            }

            try
            {
                EstEnMajElementsEtapeSuivante = true;

                foreach (var element in listeParallelleElementsAColiser)
                {
                    // Si l'élément courrant n'existe pas dans les colis suivant alors on l'ajoute
                    if (!etapeSuivante.Elements.Any(p => GuidHelper.IsEqual(p.DocDetailId, element.DocDetailId)))
                    {
                        // Si la quantité à coliser n'est pas a 0 alors on peu afficher l'élément coliser  
                        if (element.Quantite > 0)
                        {
                            // Clonage de l'élément d'où que l'on vient
                            ElementAColiser nouvelElement = Lanlavik.Data.CloneableManager.DeepCopy(element);

                            // Nullifications des quantités par colis
                            nouvelElement.QtParColis = 0;

                            // Ajout dans la liste des elements
                            etapeSuivante.Elements.AddEntityWithoutMove(nouvelElement);

                            // MAJ EN COURS
                            aEteModifier = true;
                        }
                    }
                }
            }
            finally
            {
                EstEnMajElementsEtapeSuivante = false;
            }

            // SI DES ELEMENTS ONT ETE AJOUTER
            if (aEteModifier)
            {
                etapeSuivante.Elements.EndEdit(); // CET APPEL NE MET PAS EDITSTATE = NotEdited
            }
        }

        /// <summary>
        /// Terminer la saisie du panachage.
        /// </summary>
        public void Terminer()
        {
            // On termine proprement la saisie de la dernière étape.

            // Validation / fermeture si pas de modif dans les articles ou le bandeau,
            // ou plus d'article restant à palettiser dans la ligne selon les nouvelles règles (qtéPlaParPal modif a partir du vidage de la qtrestante), 
            // sinon cela fait bugger le multi zoom (car loose le focus sur l'élément en cours)
            if (CurrentItem.Etapes.CurrentItem.Elements != null &&
                CurrentItem.Etapes.CurrentItem.Elements.EditState != Data.EditState.NotEdited &&
                CurrentItem.Etapes.CurrentItem.Elements.IsModified &&
                CurrentItem.Etapes.CurrentItem.Elements.Any() ||
                CurrentItem.Etapes.CurrentItem.EditState != Data.EditState.NotEdited)
            {
                // Si l'entité en cours n'est pas valide alors on ne change pas d'étape
                if (!CurrentItem.Etapes.CurrentItem.Validate(CultureInfo.CurrentUICulture))
                {
                    return;
                }
            }
            else
            {
                // On annule les modifs, la modif potentielle effectuée n'aura servie à rien (comme la sélection d'album dans le colis actuel). On envisage pas de la résoudre.
                CurrentItem.Etapes.CurrentItem.CancelEdit();
            }
            BusinessResult businessResult;
            ParamExped paramExpedBD = base.InstanceFor<ParamExpedUIService>().DonnerElement(out businessResult);
            ThrowBusinessResult(businessResult);
            // Shipping parameters are required for regrouping; on failure the whole entry is
            // cancelled.
            if (!businessResult.IsSuccess)
            {
                CancelEdit();
                return;
            }

            // On reporte les quantités restantes dans la liste détaillée du panachage
            if (CurrentItem.Etapes.CurrentItem != null)
            {
                // On récupère les quantités restantes de l'étape courante
                foreach (var eacv in CurrentItem.Etapes.CurrentItem.Elements)
                {
                    // Récupère l'élément à traiter dans la source
                    ElementAColiser elementACOLSrc = this.ListeParallelleElementsAColiser.Find(delegate(ElementAColiser esac)
                    {
                        return GuidHelper.IsEqual(esac.DocDetailId, eacv.DocDetailId);
                    });

                    if (elementACOLSrc != null)
                    {
                        if (eacv.QteRestante.HasValue)
                        {
                            elementACOLSrc.Quantite = eacv.QteRestante.Value;
                        }
                    }
                }
            }

            // On créé les différents colis
            // On commence par dépiler les différentes étapes
            foreach (var etapeIT in CurrentItem.Etapes)
            {
                // Détermine la liste des éléments avec une vraie qté par colis
                System.Collections.Generic.IEnumerable<SaisiePanachage.ElementAColiserView> colisSource = etapeIT.Elements.Where(elem => elem.QtParColis > 0);

                // Liste contenant les colis de détail, afin de générer le colisage complet
                List<ColisageDetail> colisDetailList = new List<ColisageDetail>();

                // Détermine la liste des colis
                Guid colisId = Guid.NewGuid();

                // Génère n-éléments pour chaque colis
                Guid documentId = Guid.Empty;

                string libDes = string.Empty;

                int nrOrdre = 0;

                foreach (var elem in colisSource)
                {
                    if (elem.NrOrdre.HasValue)
                    {
                        nrOrdre = elem.NrOrdre.Value;
                    }
                    else
                    {
                        nrOrdre = 0;
                    }
                    libDes = string.Empty;
                    // Label priority: the substitute label first, then the product's short label
                    // for a gift line, else empty.
                    if (!String.IsNullOrEmpty(elem.LibSubst))
                    {
                        libDes = elem.LibSubst;
                    }
                    else
                        if (GuidHelper.IsNullOrEmpty(elem.DocDetailId) && elem.ProduitCourant != null)
                    {
                        libDes = elem.ProduitCourant.LibCourt;
                    }
                    // PoidsBrut, PoidsNet and LibarId are read with .Value and throw for any line
                    // missing them.
                    colisDetailList.Add(ColisageRules.CreeColisageDetail(colisId, elem.QtParColis.Value, elem.ProduitId, elem.LotId, libDes, elem.DocDetailId, elem.PoidsBrut.Value, elem.PoidsNet.Value, elem.GTIN, elem.ConditionnementId, elem.Volume, elem.QuantiteEq75, elem.DLUO, elem.DLC, elem.LibarId.Value, elem.ArtAssEnId, nrOrdre, true));

                    // Mise à jour de l'identifiant du document parent (pour la génération du colis à la fin)
                    documentId = elem.DocumentId;
                }

                BusinessResult br;
                // Génération du produit la palette
                ProduitBase empaquetage = base.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitBaseUIService>().DonnerProduitBaseInfosParId(etapeIT.EmballageId, ProduitBaseChargementEnum.Simple, out br);
                ThrowBusinessResult(br);
                // A failed package lookup cancels everything, including records already built for
                // earlier steps.
                if (!br.IsSuccess)
                {
                    CancelEdit();
                    return;
                }

                // Création du colis
                Colisage colisage = ColisageRules.CreeColisage(colisId, new List<ColisIdentite>(), colisDetailList, documentId, etapeIT.EmballageId, true, true, Guid.Empty, etapeIT.NbColis.Value, 0, 0, new List<PalettisationDetail>(), paramExpedBD.RegrpCondi, paramExpedBD.RegrpEmballage, etapeIT.QteParColis.Value, empaquetage.ProduitInfos.Tare);
                ParamsPourRetour.Colisages.Add(colisage);
            }
            // Suppression de tous les éléments qui n'ont pas de documentDetailId (produits cadeaux)
            ListeParallelleElementsAColiser.RemoveAll(elem => GuidHelper.IsNullOrEmpty(elem.DocDetailId));

            // On met à jour la liste des éléments a Coliser
            ParamsPourRetour.Elements = ListeParallelleElementsAColiser;
        }


        #region Propriétés publiques

        /// <summary>
        /// ParamsPourRetour contient les paramètres que l'on va passer au métier
        /// Il est alimenté au moment ou l'on valide le panachage.
        /// </summary>
        public ParamsPanachage ParamsPourRetour { get; set; }
        /// <summary>
        /// Liste parallèle des éléments a coliser.
        /// </summary>
        public List<ElementAColiser> ListeParallelleElementsAColiser { get; set; }


        /// <summary>
        /// Liste des étapes qui ont été supprimées durant le processus de changement
        /// de produits (qui recalcule les étapes)
        /// </summary>
        internal List<EtapePanachage> EtapesRePanachage
        {
            get
            {
                return _etapesRePanachage;
            }
        }
        #endregion
    }
}
