using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Forms;

using Lanlavik.Windows.Data;
using Lanlavik.Data;
using Lanlavik.Rights;

using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom.Commun;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.SaisieMisesBt;
using Lanlavik.GC.GestionCom.Stock.Pack;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Interventions;
using IntervInterne = Lanlavik.GC.Cuverie.Interventions.Intervention;
using UI = Lanlavik.GC.UIEntities;
using Lanlavik.GC.Cuverie.Contenants;
using Lanlavik.GC.GestionCom.Stock.Visu;
using Lanlavik.GC.GestionCom.Stock.SaisieStocks;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.Windows.FreeFormQuery.Extenders;
using Lanlavik.Entities;
using Lanlavik.GC.GestionCom.Parametres;

namespace Lanlavik.GC.GestionCom.Stock
{
    using RightTypeHelper = Lanlavik.Windows.Rights.RightTypeHelper;
    using Common = Lanlavik.GC.Common;
    using VinAlc = Lanlavik.GC.ComptaMat.Parametre.VinAlc;
    using VinAlcUIService = Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService;
    using VinAlcRules = Lanlavik.GC.ComptaMat.Parametre.VinAlcRules;
    public partial class SaisieMisesBtModule
        : SaisieMetierUIItemModule<MisesBtUI
            , MisesBtUIView
            , EnteteMvtListe
            , EnteteMvtListeNavigationModule>
            ,INomencConsoView
    {
        #region Classe privée ProduitCommercialVrac
        private class ProduitCommercialVrac
        {
            public Guid? VinAlcId;
            public Guid? MillesimeId;
            public bool Exister;
        }
        #endregion

        #region Règle sur le TireBouche

        /// <summary>
        /// @MethodeFonc('RègleTireBoucheCondiReadOnly', @MethBody(on(PropertyChanged('MiseSaisieTireBouche'), Update('CondiReadOnly')), on(PropertyChanged('CurrentItem.MiseBt.VinAlcVracUtilise'), Update('CondiReadOnly')),load(RulesManagerLoaded('SaisieMisesBtModule.CurrentItemChanged'), Update('CondiReadOnly')))@MethEndBody)
        /// Modification de l'abilité des champs du contenant (liés à CondiReadOnly) à chaque changement de l'operation ou etat sélectionnée.
        /// </summary>
        [DependOn("MiseSaisieTireBouche")]
        public bool CondiReadOnly 
        {
            get
            { 
                // The container fields are editable only in tire-bouche mode.
                return !MiseSaisieTireBouche;
            }
        }
        /// <summary>
        /// @MethodeFonc('RègleTireBouchesEmplacementRightType',_MethodeND(methodename = 'RègleTireBouchesEmplacementRightType' -- attNames = 'Observations')

        /// </summary>
        public RightType EmplacementRightType
        {
            get { return RightTypeHelper.VisibilityToRightType(BoolToVisibility(VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.Emplacements).Visible)); }
        }
        /// <summary>
        /// @MethodeFonc('RègleTireBouchesProduitObtenuRightType',_MethodeND(methodename = 'RègleTireBouchesProduitObtenuRightType' -- attNames = 'ProduitObtenu MillesimeObteu VinAloclVracObtenu Degre VinObtenuDepot OrdreFabrication')   
        /// </summary>
        [DependOn("MiseSaisieTireBouche")]
        [DependOn("CurrentItem.MiseBt.OrdreFabricationId")]
        public RightType ProduitObtenuRightType
        {
            get
            {
                // Tire-bouche mode hides these fields first. Otherwise they are mandatory only
                // when no manufacturing order is set, and read-only when an order exists or there
                // is no current item.
                if (MiseSaisieTireBouche)
                {
                    return RightType.None;
                }
                if (CurrentItem != null && CurrentItem.MiseBt != null && CurrentItem.MiseBt.OrdreFabricationId.IsNullOrEmpty())
                {
                    return RightType.Mandatory;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }
        #endregion

        #region Règles du Dépôt au niveau global et des OF 
        
        public Visibility DepotVisibiliteGlobale
        {
            get { return _depotVisibiliteGlobale; }
            set
            {
                // The change event is raised only on a real change, so repeated assignments of the
                // same value do not refresh bindings.
                if (_depotVisibiliteGlobale != value)
                {
                    _depotVisibiliteGlobale = value;
                    RaisePropertyChanged("DepotVisibiliteGlobale");
                }
            }
        }
        #endregion

        #region Règles de l'exo compta dans le cadre de négoce

        /// <summary>
        /// Infos domaine.
        /// </summary>
        private InfosDomaine InfosDomaine
        {
            get
            {
                BusinessResult br;
                // Each read queries the service again, and a failed result is thrown instead of
                // being returned.
                InfosDomaine id = InstanceFor<CommonDataProvider>().InfosDomaineUIService.DonnerElement(out br);
                ThrowBusinessResult(br);
                return id;
            }
        }
        /// <summary>
        /// ExoComtpaNegociant actuel.
        /// </summary>
        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                ExoComptaMat ExoCompta = null;
                // This requires CurrentItem.MiseBt with a date set, since Dt.Value throws when the
                // date is null. The result is null whenever the business result does not pass the
                // check.
                BusinessResult<ExoComptaMat> brExo = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules.DonnerExoComptaNegociant(CurrentItem.MiseBt.SocieteId,
                                                                                                          CurrentItem.MiseBt.ProduitUtiliseDepotId,
                                                                                                          CurrentItem.MiseBt.Dt.Value,
                                                                                                          FournisseurDonnee);
                if (CheckBusinessResult(brExo))
                {
                    ExoCompta = brExo.Value;
                }

                return ExoCompta;
            }
        }
        /// <summary>
        /// FournisseurDonnee (utile pour CSCA 44744)
        /// </summary>
        private ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            get
            {
                // The provider is created once on first use and reused on later reads.
                if (_fournisseurDonnee == null)
                {
                    _fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);
                }
                return _fournisseurDonnee;
            }
        }
        #endregion

        #region Règle des services et immos
        public Visibility NomenclatureVisibiliteGlobale
        {
            get { return _nomenclatureVisibiliteGlobale; }
            set
            {
                if (_nomenclatureVisibiliteGlobale != value)
                {
                    _nomenclatureVisibiliteGlobale = value;
                    RaisePropertyChanged("NomenclatureVisibiliteGlobale");
                }
            }
        }
        #endregion

        #region Règle de la visibilité des condis
        /// <summary>
        /// CondiVisibiliteGlobale
        /// </summary>
        [DependOn("MiseSaisieTireBouche")]
        public Visibility CondiVisibiliteGlobale
        {
            get { return BoolToVisibility(false); }
        }
        #endregion

        #region Règle de la visibilité des entretiens et TireBouche

        [DependOn("MiseSaisieTireBouche")]
        public Visibility MiseSaisieTireBoucheVisibilite
        {
            get
            {
                // CSCA 100 165, 12/03/19, Masquage de l'ergonomie TireBouche si module Registre de Cave autonome appliquable (même si le lanceur n'est pas le registre de cave)
                if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                {
                    // The autonomous cellar register hides this even when tire-bouche entry is
                    // active.
                    return Visibility.Collapsed;
                }
                else
                {
                    return BoolToVisibility(MiseSaisieTireBouche);
                }
            }
        }
        /// <summary>
        /// @MethodeFonc('RègleTireBoucheEntretiensGroupeVisibilite',@MethBody(on(RulesManagerLoaded('SaisieMisesBtModule.CurrentItemChanged'), Update('EntretiensGroupeVisibilite')), on(PropertyChanged("MiseSaisieTireBouche"), Update("EntretiensGroupeVisibilite")),_MethodeBody(Methodename = 'SaisieMisesBtModule.EntretiensGroupeVisibilite_Update')@MethEndBody)
        /// Règle de visibilité du groupe contenant les boutons d'action sur les Entretiens en fonction du concept TireBouche
        /// </summary>
        public static Visibility EntretiensGroupeVisibilite
        {
            get
            {
                // Condition modifiée car depuis une CUVE et un erp, on aurait dû avoir la partie entretiens disponibles
                if (!InfosDossierUIContext.DefaultContext.PossedeModuleEntretiensActif || !InfosAppliUIContext.DefaultContext.EstLogicielCuve)
                {
                    // The maintenance group is hidden when either the maintenance module is
                    // missing or the software is not the tank software.
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }/// <summary>
        /// @MethodeFonc('RègleTireBoucheHabillageVisibilite',@MethBody(on(RulesManagerLoaded('SaisieMisesBtModule.CurrentItemChanged'), Update('HabillageVisibilite')), on(PropertyChanged("MiseSaisieTireBouche"), Update("HabillageVisibilite")),_MethodeBody(Methodename = 'SaisieMisesBtModule.HabillageVisibilite_Update')@MethEndBody)
        /// Règle de visibilité du groupe contenant les boutons d'action de l'Habillage en fonction du concept TireBouche
        /// </summary>
        public static Visibility HabillageVisibilite
        {
            get
            {
                // CSCA 100 205, 11/04/19, Masquage de l'ergonomie TireBouche si module Registre de Cave soit cuve soit autonome
                bool estTireBoucheActif = !(InfosAppliUIContext.DefaultContext.EstLogicielCuve || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif);
                // Visible only when neither the tank software nor the autonomous cellar register
                // is in use.
                return estTireBoucheActif ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        /// <summary>
        /// @MethodeFonc('RègleTireBoucheEffervescentsGroupeVisibilite',@MethBody(on(RulesManagerLoaded('SaisieMisesBtModule.CurrentItemChanged'), Update('EffervescentsGroupeVisibilite')), on(PropertyChanged("MiseSaisieTireBouche"), Update("EffervescentsGroupeVisibilite")),_MethodeBody(Methodename = 'SaisieMisesBtModule.EffervescentsGroupeVisibilite_Update')@MethEndBody)
        /// Règle de visibilité du groupe contenant les boutons d'action sur les entretiens en fonction du concept TireBouche
        /// </summary>
        public static Visibility EffervescentsGroupeVisibilite
        {
            get
            {
                if (EstConcerneGroupeEffervescents())
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Concerne l'affichage du groupe effervescents sur le mvt de production ?
        /// </summary>
        /// <returns></returns>
        private static bool EstConcerneGroupeEffervescents()
        {
            // Condition modifiée car depuis une CUVE et un erp, on doit avoir la partie d'effervescence disponibles (alors que c'est sans doute un cas normalement non applicable)            
            return (InfosAppliUIContext.DefaultContext.EstLogicielViticole && InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif)
                || InfosAppliUIContext.DefaultContext.ApplicationGC == Common.CommonCst.LogicielGC.RegistreDeCave // [CSCA 100 166]
                || (ApplicationRules.EstCuveOuERP(InfosAppliUIContext.DefaultContext.EstLogicielCuve , InfosDossierUIContext.DefaultContext.PossedeModuleERPActif) && InfosDossierUIContext.DefaultContext.PossedeModuleEffervescentsActif);
        }

        #endregion
        #region Rule Capsule

        public static Capsule Capsule(Guid capsuleId)
        {
            return null;
        }
        #endregion


        #region NomenclatureManager                  
        /// <summary>
        /// @MethodeFonc('SaisieMisesBtConsoBouteillesProduitFiltre',_MethBody(on(PropertyChanged('CurrentItem.MiseBt.ParamsControles.OperationId'),_MethModif(replaceif = 'classOfField(this) == Boolean' -- notnull=true -- value = 'eq(this.OpeId,guidempty()) => false' -- defaultvalue=false -- if=true)), on(PropertyChanged('CurrentItem.MiseBt.EtatTireBouche'),_MethModif(replaceif = 'classOfField(this) == NomencConsoEnum.SaisieMetier' -- notnull=true -- value = 'eq(CurrentItem.MiseBt.EtatTireBouche, 3) => 0' -- defaultvalue=2 -- if=true)))@MethEndBody)
        /// </summary>
        public NomencConsoView NomencConsoView
        {
            get
            {
                if (CurrentItem == null)
                    return null;
                else
                    return CurrentItem.Consommation;
            }
        }

        /// <summary>
        /// (Associé à la règle 'SaisieMisesBtConsoBouteillesProduitFiltre')
        /// Indique si on est actuellement en saisie Produits Commerciaux (proposition d'articles condis)
        /// </summary>
        public bool ModeAffichageCondi
        {
            get
            {
                return this.MiseSaisieTireBouche;
            }
        } 
        public string MsgSuppressionNomenclature
        {
            get { return "GestionCom.Stock.SaisieMisesBt.ConfirmSupprNomenclature"; }
        }
        #endregion

        #region Règle d'affichage pour les boutons Rachat lie

        /// <summary>
        /// @MethodeFonc('RègleTireBoucheButtonsDetailsRightType',@MethBody(on(PropertyChanged("MiseSaisieTireBouche"), Update("ButtonsDetailsRightType")),_MethodeBody(Methodename = 'SaisieMisesBtModule.ButtonsDetailsRightType_Update')@MethEndBody)@update-event{Type:PropertyChanged, SrcName:"CurrentItem.MiseBt", SrcProperty:"LigneMiseRightType"}@update-event{Type:PropertyChanged, SrcName:EntitySource.This, SrcProperty:"LigneMiseCanUserAddRow"}
        /// Règle de visibilité des boutons d'ajout de Rachat liés en fonction du concept TireBouche
        /// </summary>
        [DependOn("CurrentItem.MiseBt.LigneMiseRightType")]
        [DependOn("LigneMiseCanUserAddRow")]
        public RightType ButtonsDetailsRightType
        {
            get
            {
                // Three rights are combined and the most restrictive wins: hidden in tire-bouche
                // mode, read-only when rows cannot be added, and the line right of the entry. When
                // there is no current item, that last right is ReadOnly.
                return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(! MiseSaisieTireBouche),
                       RightTypeHelper.GetMoreRestritive(RightTypeHelper.ReadOnlyToRightType(!LigneMiseCanUserAddRow),(CurrentItem != null && CurrentItem.MiseBt != null) ? CurrentItem.MiseBt.LigneMiseRightType : RightType.ReadOnly));
            }                           
        } 
        #endregion

        #region Synthese
        /// <summary>
        /// @MethodeFonc('SaisieMisesBtSyntheseExpanded',)
        /// </summary>
        public bool SyntheseExpanded
        {
            get;
            set;
        }
        #endregion 
      
        #region Règle Emballage
        /// Refonte Règle Emballages: visibilité du onglet Emballage selon rapprochement avec le TB des Produits Commerciaux.
        /// <summary>
        /// @MethodeFonc('RègleEmballageEmballageTab',_MethBody(on(PropertyChanged('CurrentItem.MiseBt.DirectiveExploitation'),replaceif = 'classOfField(this) == Boolean' -- notnull=true -- value = 'not(nullOrWhiteSpace(this))' -- defaultvalue=false))@MethEndBody)
        /// Visibilité des emballages par rapport à la modif de la gestion tire bouche
        /// </summary>
        public Visibility EmballageVisibilite
        {
            get
            {
                return BoolToVisibility(MiseSaisieProduitCommercial);
            }
        }
        #endregion

        #region Rule VrtUseParamStockVisibility
        /// <summary>
        /// @MethodeFonc('ParamStockVisibility',_MethBody(on(Load,_MethModif(replaceif = 'classOfField(this) == RightType' -- notnull=true -- value = 'and(not(EstCuve),ParamStockValorisationStock)
        /// => ReadOnly' -- defaultvalue=None'))@MethEndBody)
        /// </summary>
        public RightType PrixUnitaireVracRightType
        {
            get
            {
                // The bulk unit price is read-only only when the software is not the tank-only
                // setup and stock valuation is enabled. In every other case it is hidden.
                if (!ApplicationRules.EstCuveSeule(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif) && this.ParamStock != null && ParamStock.ValorisationStock)
                {
                    return RightType.ReadOnly;
                }
                return RightType.None;
            }
        }
        

        /// <summary>
        /// @MethodeFonc('ParamStockVisibility',_MethBody(on(Load,_MethModif(replaceif = 'classOfField(this) == RightType' -- notnull=true -- value = 'and(not(EstCuve),ParamStockValorisationStock),and(EqTypeValFabrication(Mvt),EqTypeValFabricationPrix(ParamStock))' -- defaultvalue=None'))@MethEndBody)
        /// </summary>
        public RightType PrixUnitaireRightType
        {
            get
            {
                if (!ApplicationRules.EstCuveSeule(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif) && this.ParamStock != null && ParamStock.ValorisationStock)
                {
                    // A given valuation makes the price mandatory and a calculated one makes it
                    // read-only. Any other valuation type falls through to None.
                    if (ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.Donnee)
                    {
                        return RightType.Mandatory;
                    }
                    else if (ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.Calculee)
                    {
                        return RightType.ReadOnly;
                    }
                }
                return RightType.None;
            }
        }
        #endregion

         #region Autres

        /// <summary>
        /// Boutons opérations avec mentions techniques intégrés ou non
        /// </summary>
        public static Visibility VisibiliteBoutonsOperation
        {
            get
            {
                // Si logiciel ERP, boutons opérations SANS mentions techniques intégrées
                if (!InfosAppliUIContext.DefaultContext.EstLogicielCuve)
                {
                    return Visibility.Collapsed;
                }
                    // Sinon (Logiciel CUVES ou SV), boutons opérations AVEC mentions techniques intégrées 
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// @MethodeFonc('RègleStockCreation',_MethBody(on(DataSourceChanged('GeneratedData'), CreateDependencies('StockCréation')),_MethodeBody(Methodename='StockCreateStock')@MethEndBody)
        /// Règle qui appelle la methode pour la creation de la saisie et du stock de la mise en bouteille
        /// </summary>
        /// <param name="paramInterventionUI"></param>
        public void SaisieDepuisInventaireCuve(ParamSaisieInterventionUI paramInterventionUI)
        {
            if(paramInterventionUI == null)
            {
                throw new ArgumentNullException("paramInterventionUI");
            }

            // Condition sur le mode de l'objet actuellement sélectionné
            if (IsEditing)
            {
                // Si mode saisie, on annule les modifications (pour ne laisser aucun état mémoire indésirable, notamment sur le CahiersManager : à faire en toute première action possible)
                Manager.CancelExecutedDefault(this);
            }
            
            // Any edit in progress has already been cancelled at this point, so the new entry
            // starts with no leftover state from the previous item.
            MisesBtIntervention = new MisesBtUI();

            // Récupére toutes les données sources pour la nouvelle création
            MisesBtIntervention.MiseBt = new MisesBt();
            // Only the calendar date is kept, so an intervention at 14:30 on a given day is
            // recorded at midnight of that day, for both the run date and the start date.
            MisesBtIntervention.MiseBt.Dt = paramInterventionUI.Dt.Date;
            MisesBtIntervention.MiseBt.DtDebut = paramInterventionUI.Dt.Date;
            MisesBtIntervention.MiseBt.Commentaire = paramInterventionUI.Observations;
            if (!paramInterventionUI.Origines.IsNullOrEmpty() && paramInterventionUI.Origines[0].ContenuListe != null && paramInterventionUI.Origines[0].ContenuListe.ContenantListe != null)
            {
                // The depot falls back to Guid.Empty when the origin container has no location,
                // rather than staying null.
                MisesBtIntervention.MiseBt.ProduitUtiliseDepotId = paramInterventionUI.Origines[0].ContenuListe.ContenantListe.LieuId ?? Guid.Empty;
                MisesBtIntervention.MiseBt.SocieteId = paramInterventionUI.Origines[0].ContenuListe.ContenantListe.EntrepriseId;
                BusinessResult<VinAlc> brPdt = InstanceFor<VinAlcUIService>().DonnerElement(paramInterventionUI.Origines[0].ContenuListe.FamPdtId ?? Guid.Empty);
                // The vintage is cleared only when the product was loaded and is known to be
                // non-vintage. If the lookup fails or returns nothing, the lot's vintage is kept.
                if (CheckBusinessResult(brPdt) && brPdt.Value != null && !brPdt.Value.Millesime)
                {
                    MisesBtIntervention.MiseBt.MillesimeId = null;
                }
                else
                {
                    MisesBtIntervention.MiseBt.MillesimeId = paramInterventionUI.Origines[0].ContenuListe.MillesimeId;
                }
                MisesBtIntervention.VinAlcVracUtiliseId = paramInterventionUI.Origines[0].ContenuListe.FamPdtId ?? Guid.Empty;
                // The obtained product, its vintage and the obtained bulk wine are copied from the
                // origin unless all three hold: the product has an appellation, that appellation
                // is for champagne making, and the cellar register applies. In that case the
                // obtained fields are left for the user to fill in.
                if (brPdt.Value == null || !brPdt.Value.InaoAppelationId.HasValue || (!VinAlcRules.EstVinDestineElaborationChampagne(brPdt.Value.InaoAppelationId.Value) || !ApplicationRules.EstRegistreDeCave(InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif, InfosAppliUIContext.DefaultContext.ApplicationGC == CommonCst.LogicielGC.RegistreDeCave)))
                {
                    MisesBtIntervention.VinAlcVracObtenuId = paramInterventionUI.Origines[0].ContenuListe.FamPdtId ?? Guid.Empty;
                    MisesBtIntervention.MiseBt.ProduitObtenuId = paramInterventionUI.Origines[0].ContenuListe.FamPdtId ?? Guid.Empty;
                    MisesBtIntervention.MiseBt.MillesimeObtenuId = paramInterventionUI.Origines[0].ContenuListe.MillesimeId;
                }
                MisesBtIntervention.MiseBt.ProduitUtiliseId = paramInterventionUI.Origines[0].ContenuListe.FamPdtId ?? Guid.Empty;
                MisesBtIntervention.MiseBt.VinObtenuDepotId = paramInterventionUI.Origines[0].ContenuListe.ContenantListe.LieuId ?? Guid.Empty;

                // Every origin line is scanned, not just the first. Lines without contents are
                // skipped. A container id is added only when it is set, so ListeContenantId can
                // end up shorter than ListeContenuId.
                foreach (var ligne in paramInterventionUI.Origines)
                {
                    if (ligne.ContenuListe != null)
                    {
                        MisesBtIntervention.MiseBt.ListeContenuId.Add(ligne.ContenuListe.Id);

                        if (!ligne.ContenuListe.ContenantId.IsNullOrEmpty())
                        {
                            MisesBtIntervention.MiseBt.ListeContenantId.Add((Guid)ligne.ContenuListe.ContenantId);
                        }
                    }
                }
            }

            // The consumption is attached to the bottling business entry before Manager.Add, so
            // the created item carries it.
            MisesBtIntervention.Consommation = new NomencConso();
            MisesBtIntervention.Consommation.SaisieMetierId = NomencConsoEnum.SaisieMetier.MiseBt;
            

            // Appel à la fonction présente dans SaisieMisesBt.cs pour créer la mise bouteilles avec les données précédemment récupérées
            Manager.Add();
            // Récupation de l'objet créé dans currentItem
            CurrentItem.MiseBt.BeginEdit();

            // Recherche le stock de produit dans la cave
            // Met a jour x0170 quantiteReelle en fonction de idProduit et idLot
            CurrentItem.MiseBt.RechercherStockEnCave();

            // Met à jour le titre alcoolique si c'est un produit millésimé
            CurrentItem.MiseBt.MajDegreParDefaut();

            // Met à jour le prix unitaire
            CurrentItem.MiseBt.MAJPrixUnitaire();

            // Méthode présente dans NomencatureMetierUIModule
            CurrentItem.Consommation.BeginEdit();
            // These calls come after BeginEdit, so the consumption's default company and depot
            // follow the origin of the bottling run.
            CurrentItem.Consommation.SocieteIdExterne_Changed(MisesBtIntervention.MiseBt.SocieteId);
            CurrentItem.Consommation.DepotIdParDefautExterne_Changed(MisesBtIntervention.MiseBt.ProduitUtiliseDepotId);
        }        

        #endregion
        
        #region Gestion des contenus vracs

        /// <summary>        
        /// Demande une à notification des modifications des contenants.
        /// </summary>
        /// <param name="estSuppressionMvt">Indique si on doit notifier une suppression d'un mouvement</param>
        private void NotifierModificationsContenants(bool estSuppressionMvt)
        {
            // Récupération des contenants manipulés
            BusinessResult<List<ContenantListe>> brListeContenants = DonnerContenantListesManipulesParInterventionCourante();

            // If any contents lookup fails, nothing is notified at all, not even a partial list.
            if (!CheckBusinessResult(brListeContenants))
            {
                return;
            }

            // Préparation d'un OBJET de notification de modification de contenants
            ModificationsContenantsNotifierEventArgs eventArgs = new ModificationsContenantsNotifierEventArgs();

            // Pour chacun des contenants retenus : on demande une signalisation sur ce contenant...
            foreach (ContenantListe contenantListe in brListeContenants.Value)
            {
                // Origin containers are always reported as a Creation, dated on the run date. Dt
                // must have a value here, or .Value throws.
                eventArgs.ModificationsContenants.Add(new DescriptionModificationContenant() { ContenantId = contenantListe.Id, TypeModification = TypeModificationContenantEnum.Creation, Date = CurrentItem.MiseBt.Dt.Value });
            }

            // CSCA-69132 : for TB Purposes
            foreach (var det in CurrentItem.MiseBt.Details)
            {
                // Detail lines with a container code are reported as a Suppression when a movement
                // is deleted, otherwise as a Modification. The same container can therefore appear
                // twice, once from the origins and once from the details.
                if (det.CodeContenant != null)
                {
                    BusinessResult<ContenantListe> contListe = InventaireDataProvider.ListeContenantsUIService.DonnerContenantListeParCodeContenant(det.CodeContenant);
                    if (CheckBusinessResult(contListe) && contListe.Value != null)
                    {
                        eventArgs.ModificationsContenants.Add(new DescriptionModificationContenant() { ContenantId = contListe.Value.Id, TypeModification = estSuppressionMvt ? TypeModificationContenantEnum.Suppression : TypeModificationContenantEnum.Modification, Date = CurrentItem.MiseBt.Dt.Value });
                    }
                }
            }

            // et enfin notification globale
            InstanceFor(NotifierDescriptions.ModificationsContenantsNotifierDescription).Notify(eventArgs);
        }

        /// <summary>
        /// Retourne les contenants qui ont été manipulés pendant une intervention.
        /// </summary>
        /// <returns></returns>
        private BusinessResult<List<ContenantListe>> DonnerContenantListesManipulesParInterventionCourante()
        {
            BusinessResult<List<ContenantListe>> br = new BusinessResult<List<ContenantListe>>();

            // Préparation de la liste de réponse
            br.Value = new List<ContenantListe>();

            // A partir de l'Intervention courante, on récupère toutes les informations d'actions créés pour l'intervention courante
            IEnumerable<Guid> listeContenusIds = CurrentItem.MiseBt.ListeContenuId;

            if (listeContenusIds != null)
            {
                // Récupération des contenus car j'ai besoin des contenants
                ContenuListe contenuUI = null;
                BusinessResult br2;
                foreach (Guid contenuId in listeContenusIds)
                {
                    contenuUI = DonnerContenuListe(contenuId, out br2);
                    br.Merge(br2);

                    // The loop stops at the first failed lookup or missing contents and returns
                    // the list built so far with a failed result.
                    if (!br.IsSuccess || contenuUI == null)
                    {
                        break;
                    }

                    // Ajout au résultat
                    br.Value.Add(contenuUI.ContenantListe);
                }
            }

            return br;
        }

        /// <summary>
        /// Chargement d'un contenu.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public ContenuListe DonnerContenuListe(Guid? contenuId, out BusinessResult br)
        {
            // A null or empty id gives null with a new, empty result, so callers can merge it
            // without extra checks.
            if (!contenuId.IsNullOrEmpty()) // si pas de contenu, on renvoit null
            {
                return InstanceFor<InventaireDataProvider>().ListeContenusUIService.DonnerElement((Guid)contenuId, out br);
            }
            br = new BusinessResult();
            return null;
        }

        /// <summary>
        /// Invalider les listes dont on est sûr que leurs données ont changé
        /// </summary>
        private static void InvaliderListes()
        {
            CacheHelper.ClearAllCache(ListeContenantsUIService.ListeContenantsCacheDescription);
            CacheHelper.ClearAllCache(ListeContenusUIService.ListeContenusCacheDescription);
            // All three caches are cleared because container, contents and barrel-stack lists all
            // derive from the same stock data.
            CacheHelper.ClearAllCache(ContenusPilesBarriquesUIService.ContenusPilesBarriquesCacheDescription);
        }

        private InventaireDataProvider InventaireDataProvider
        {
            get
            {                               
                return InstanceFor<InventaireDataProvider>();

            }

        }

        #endregion

    }
}
