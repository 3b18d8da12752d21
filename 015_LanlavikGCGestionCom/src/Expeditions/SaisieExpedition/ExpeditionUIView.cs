using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Expeditions.Lookup;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Rights;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Entities.Expeditions;
using Lanlavik.GC.GestionCom.DocumentsAchat;
using Lanlavik.GC.GestionCom.SelectionDocumentClient.SelectionFromCurrentDocumentClient;
using Lanlavik.Windows;
using Lanlavik.GC.GestionCom.CommonUI;
using Lanlavik.GC.Common.Data;
using System.Windows;
using Lanlavik.GC.GestionCom.DocumentsAchat.Lookup;
using Lanlavik.Data.Totalization;
using Lanlavik.GC.GestionCom.Documents.CommonUI;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
using Lanlavik.GC.GestionCom.SelectionDocumentClient.Wizard;
using Lanlavik.GC.GestionCom.App.CommonUI;
using Lanlavik.GC.Common.Rules;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition
{
    public class ExpeditionUIView : Lanlavik.Windows.Data.EntityViewBase<ExpeditionUI>
    {
        #region variables privates

        #region variables privates states

        private readonly Lanlavik.State enChangementLigneBonTranspDetail = new Lanlavik.State("enChangementLigneBonTranspDetail");
        private readonly Lanlavik.State enChangementLigneBonTranspRecap = new Lanlavik.State("enChangementLigneBonTranspRecap");

        #endregion

        private bool rentre = false;

        #endregion

        #region variables publiques

        internal bool ColisageEnCourDeSelection = false;

        public Lanlavik.State EnChangementLigneBonTranspDetail
        {
            get { return this.enChangementLigneBonTranspDetail; }
        }
        public Lanlavik.State EnChangementLigneBonTranspRecap
        {
            get { return this.enChangementLigneBonTranspRecap; }
        }

        #endregion

        #region constructeur

        public ExpeditionUIView()
        {
            ExpeditionUIViewInstance.SetDefaultValues += this.ExpeditionUIViewInstance_SetDefaultValues;
            ExpeditionUIViewInstance.Initialized += this.ExpeditionUIViewInstance_Initialized;
            LigneBonTransportUIView.LigneBonTransportUIViewInstance.Initialized += LigneBonTransportUIViewInstance_Initialized;

            UILookupModuleBase<ExpeditionLookupModule, ExpeditionListe, Lanlavik.Windows.Data.EntityViewBase<ExpeditionListe>, Guid, ExpeditionLookupFilter, Lanlavik.Windows.Data.EntityViewBase<ExpeditionLookupFilter>>.LookupEvents[IdProperty].Initialize += ExpeditionUIView_Initialize;
            PalettisationUIView.NrDebutProperty.Changing += NrDebutProperty_Changing;
            HrExpedProperty.Changing += HrExpedProperty_Changing;

            SelectionDocumentIdView.RemarquesLivraisonProperty.Changed += RemarquesLivraisonProperty_Changed;
            LignesBonTransportRecapProperty.LoadingValueOnVisible += LignesBonTransportRecapProperty_LoadingValueOnVisible;
            RecapArticlesUIView.LignesDocumentProperty.LoadingValueOnVisible += LignesDocumentProperty_LoadingValueOnVisible;

            Lanlavik.Windows.Data.EntityViewBase<ColisageUI>.IsSelectedProperty.Changed += IsSelectedProperty_Changed;
            Lanlavik.Windows.Data.EntityViewBase<SelectionDocumentId>.IsSelectedProperty.Changed += IsSelectedProperty_Changed;
            Lanlavik.Windows.Data.EntityViewBase<LigneBonTransportUI>.IsSelectedProperty.Changed += IsSelectedProperty_Changed;

            ColisageUIView.NrDebutProperty.Changed += NrDebutProperty_Changed;
            ExpeditionUIViewInstance.Validating += ExpeditionUIViewInstance_Validating;
        }

        private void NrDebutProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ColisageUI, ColisageUIView, int?> e)
        {
            e.EntityView.EstColisageManuel = true;
            e.EntityView.NrFin = e.CurrentValue + e.EntityView.NbColis - 1;
            foreach (var item in ColisageUI)
            {
                if (Lanlavik.GuidHelper.IsEqual(item.ColisageId, e.EntityView.ColisageId)
                    && !Lanlavik.GuidHelper.IsEqual(item.Id, e.EntityView.Id))
                {
                    item.SetValueWithoutEdit(ColisageUIView.EstColisageManuelProperty, true);
                    item.SetValueWithoutEdit(ColisageUIView.NrDebutProperty, e.CurrentValue);
                    item.SetValueWithoutEdit(ColisageUIView.NrFinProperty, e.CurrentValue + e.EntityView.NbColis - 1);
                }
            }
        }

        private void ExpeditionUIView_Initialize(object sender, InitializeLookupModuleEventArgs<ExpeditionLookupFilter> e)
        {
            e.Params.Mode = ExpeditionCst.ModeExpeditionEnum.SansExpedition;
            e.Params.ListeDocumentId = new List<Guid>();
            foreach (var doc in Documents)
            {
                e.Params.ListeDocumentId.Add(doc.DocumentId);
            }
        }

        #endregion

        #region AlimentationExpedition

        internal void FusionnerConsignes(string consignes)
        {
            this.SetValueWithoutEdit(ConsignesExpeditionProperty, this.ConsignesExpedition + consignes);
        }


        public void AlimenterExpedition(Expedition expedition, bool estFusion)
        {
            this.SetValueWithoutEdit(CMRProperty, expedition.CMRDocumentsFournis);
            this.SetValueWithoutEdit(ConsignesExpeditionProperty, expedition.ConsignesExpedition);
            this.SetValueWithoutEdit(DtExpeditionProperty, expedition.DtExpedition);
            this.HrExped = expedition.DtExpedition.TimeOfDay.ToString().Substring(0, 5);
            AlimenterDocuments(expedition);

            if (!estFusion)
            {
                BusinessResult businessResult;
                ExpeditionUI expeditionAlimentee =
                    ExpeditionTransformation.ExpeditionVersExpeditionUI(
                    expedition,
                    (Lanlavik.GC.GestionCom.Produits.ProduitBaseUIService)this.Module.InstanceFor(Lanlavik.GC.GestionCom.Produits.ProduitBaseUIService.DefaultDescription),
                    (Lanlavik.GC.GestionCom.Documents.DocumentUIService)this.Module.InstanceFor(Lanlavik.GC.GestionCom.Documents.DocumentUIService.DefaultDescription),
                    (Lanlavik.GC.GestionCom.Tiers.ClientBaseUIService)this.Module.InstanceFor(Lanlavik.GC.GestionCom.Tiers.ClientBaseUIService.DefaultDescription),
                    (Lanlavik.GC.GestionCom.Produits.PaletteUIService)this.Module.InstanceFor(Lanlavik.GC.GestionCom.Produits.PaletteUIService.DefaultDescription),
                    (Lanlavik.GC.GestionCom.Produits.PaletteStdUIService)this.Module.InstanceFor(Lanlavik.GC.GestionCom.Produits.PaletteStdUIService.DefaultDescription), out businessResult);

                if (businessResult.IsSuccess && expeditionAlimentee != null)
				{
					this.Documents.AddRangeEntity(expeditionAlimentee.Documents);
					this.ColisageUI.AddRangeEntity(expeditionAlimentee.ColisageUI);
					this.ColisNonPalettises.AddRangeEntity(expeditionAlimentee.ColisNonPalettises);
					this.PalettisationsUI.AddRangeEntity(expeditionAlimentee.PalettisationsUI);
				}
			}

		}

        private void AlimenterDocuments (Expedition expedition)
        {
            foreach (SelectionDocumentIdView item in Documents)
            {
                DocumentExpedition docExped = expedition.DocumentsExpeditions.FirstOrDefault(d => Lanlavik.GuidHelper.IsEqual(d.DocumentId, item.DocumentId));
                if (docExped != null)
                {
                    item.EstBordereauExpeditionEditee = docExped.EstBordereauExpeditionEditee;
                    item.EstDAADSAEditee = docExped.EstDAADSAEditee;
                    item.EstEtiquetteColisEditee = docExped.EstEtiquetteColisEditee;
                    item.EstEtiquettePaletteEditee = docExped.EstEtiquettePaletteEditee;
                    item.EstExpedie = docExped.EstExpedie;
                    item.EstPackingListEditee = docExped.EstPackingListEditee;
                    item.EstPreparationProduitsEditee = docExped.EstPreparationProduitsEditee;
                    item.EstPropositionColisageEditee = docExped.EstPropositionColisageEditee;
                }
            }
        }

        #endregion

        #region propriétés

        public Boolean VoirDetailDoc
        {
            get { return this.GetValue(VoirDetailDocProperty); }
            set { this.SetValue(VoirDetailDocProperty, value); }
        }

        public Boolean EditerContenuColis
        {
            get { return this.GetValue(EditerContenuColisProperty); }
            set { this.SetValue(EditerContenuColisProperty, value); }
        }

        public ExpeditionCst.OngletExpeditionSelectionne OngletSelectionne
        {
            get { return this.GetValue(OngletSelectionneProperty); }
            set { this.SetValue(OngletSelectionneProperty, value); }
        }

        public string HrExped
        {
            get { return this.GetValue(HrExpedProperty); }
            set { this.SetValue(HrExpedProperty, value); }
        }

        public Lanlavik.Rights.RightType IconePaletteStdRightType
        {
            get { return this.GetValue(IconePaletteStdRightTypeProperty); }
            set { this.SetValue(IconePaletteStdRightTypeProperty, value); }
        }

        public int NbColisagesSelectionne
        {
            get { return this.GetValue(NbColisagesSelectionneProperty); }
            set { this.SetValue(NbColisagesSelectionneProperty, value); }
        }

        public int NbColisages
        {
            get { return this.GetValue(NbColisagesProperty); }
            set { this.SetValue(NbColisagesProperty, value); }
        }

        public int NbColNonPalSelectionnes
        {
            get { return this.GetValue(NbColNonPalSelectionnesProperty); }
            set { this.SetValue(NbColNonPalSelectionnesProperty, value); }
        }

        public int NbColNonPal
        {
            get { return this.GetValue(NbColNonPalProperty); }
            set { this.SetValue(NbColNonPalProperty, value); }
        }

        public bool EstEnEdition
        {
            get { return this.GetValue(EstEnEditionProperty); }
            set { this.SetValue(EstEnEditionProperty, value); }
        }

        public bool EstFusionExpedition
        {
            get { return this.GetValue(EstFusionExpeditionProperty); }
            set { this.SetValue(EstFusionExpeditionProperty, value); }
        }

        public bool EstAjoutDocMultiPalette
        {
            get { return this.GetValue(EstAjoutDocMultiPaletteProperty); }
            set { this.SetValue(EstAjoutDocMultiPaletteProperty, value); }
        }

        public bool EstEnRafraichissementPourSSCC
        {
            get { return this.GetValue(EstEnRafraichissementPourSSCCProperty); }
            set { this.SetValue(EstEnRafraichissementPourSSCCProperty, value); }
        }        

        public bool EstExpeditionIssueMultiExpedition
        {
            get { return this.GetValue(EstExpeditionIssueMultiExpeditionProperty); }
            set { this.SetValue(EstExpeditionIssueMultiExpeditionProperty, value); }
        }

        public bool EstSSCCActif
        {
            get { return this.GetValue(EstSSCCActifProperty); }
            set { this.SetValue(EstSSCCActifProperty, value); }
        }

        [DependOn("NbColNonPalSelectionnes")]
        [DependOn("NbColNonPal")]
        public string LibelleColisRestantAPalettiser
        {
            get
            {
                return Lanlavik.ApplicationResources.Instance.GetString(
                    "GestionCom.Expeditions.OngletPalettisationControl.ColisRestantAPalettiser") + " - "
                     + Lanlavik.ApplicationResources.Instance.GetString(
                    "GestionCom.Expeditions.OngletPalettisationControl.NbElementsSelection") + NbColNonPalSelectionnes.ToString() + '/' + NbColNonPal.ToString();
            }
        }

        [DependOn("PalettisationsUI.IsEmpty")]
        public double MaxHeightExpander
        {
            get
            {
                if (PalettisationsUI.IsEmpty)
                {
                    return double.NaN;
                }
                else
                {
                    return 230;
                }
            }
        }

        /// <summary>
        /// Paramètres d'expédition
        /// </summary>
        public ParamExped ParamExpedition
        {
            get
            {
                BusinessResult businessResult;
                ParamExped paramExped = this.Module.InstanceFor(ParamExpedUIService.DefaultDescription).DonnerElement(out businessResult);
                this.ThrowBusinessResult(businessResult);
                return paramExped;
            }
        }

        [DependOn("Documents.CurrentPosition")]
        public string InfosComplementaires
        {
            get
            {
                if (Documents.CurrentItem != null)
                    return Lanlavik.ApplicationResources.Instance.GetString(
                        "GestionCom.Expeditions.OngletDocumentControl.InfosComplDoc", Documents.CurrentItem.TypeDoc, Documents.CurrentItem.NumeroDoc);
                else
                    return string.Empty;
            }
        }

        [DependOn("LignesBonTransportDetail.CurrentPosition")]
        public string InfosComplBonTransport
        {
            get
            {
                if (LignesBonTransportDetail.CurrentItem != null)
                    return Lanlavik.ApplicationResources.Instance.GetString(
                        "GestionCom.Expeditions.OngletBonTransportControl.InfosComplDoc", LignesBonTransportDetail.CurrentItem.TypeDoc, LignesBonTransportDetail.CurrentItem.NumeroDoc);
                else
                    return string.Empty;
            }
        }

        public List<Guid> ListeDocumentId
        {
            get
            {
                List<Guid> lstDocId = new List<Guid>();
                foreach (var item in this.Documents)
                {
                    lstDocId.Add(item.DocumentId);
                }
                return lstDocId;
            }
        }

        public List<Guid> ListeDocumentIdSelectionne
        {
            get
            {
                List<Guid> lstDocId = new List<Guid>();
                foreach (var item in this.Documents)
                {
                    if (item.IsSelected)
                        lstDocId.Add(item.DocumentId);
                }
                return lstDocId;
            }
        }

        #endregion

        #region Init UI

        private void ExpeditionUIViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<ExpeditionUI, ExpeditionUIView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.DtExpedition = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail;
            BusinessResult businessResult;
            var parEd = ServiceProviderHelper<IParamExpedService>.Instance.Charger(out businessResult);
            if (this.CheckBusinessResult(businessResult))
            {
                e.NewEntity.Nr = parEd.CompteurExpedition + 1;
            }
        }

        private void ExpeditionUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ExpeditionUI, ExpeditionUIView> e)
        {
            e.EntityView.PalettisationsUI.CanDeferredIndexing = false;
            e.EntityView.ColisNonPalettises.CanDeferredIndexing = false;
            if (Lanlavik.StringHelper.IsNullOrEmpty(HrExped))
                this.HrExped = DateTime.Now.TimeOfDay.ToString().Substring(0, 5);
            e.EntityView.VisibiliteColonneLotColisage = Visibility.Collapsed;
            InitialisationDataTotal();
        }

        private void ExpeditionUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ExpeditionUI, ExpeditionUIView> e)
        {
            ExpeditionUIView expeditionUIView = e.EntityView;

            if (string.IsNullOrEmpty(this.HrExped))
            {
                e.BusinessResult.AddError(() => expeditionUIView.DtExpedition,
                BusinessErrorKindsGestionCom.Expedition.HeureExpeditionObligatoire, BusinessErrorResGestionCom.Expedition.HeureExpeditionObligatoire);
            }

            if (Documents.Count < 1)
            {
                e.BusinessResult.AddError(() => expeditionUIView.Documents,
                BusinessErrorKindsGestionCom.Expedition.ExpeditionSansDocument, BusinessErrorResGestionCom.Expedition.ExpeditionSansDocument);
            }

            List<int> lstFinColis = new List<int>();
            var col = expeditionUIView.UpdatingEntity.ColisageUI.OrderBy(t => t.DocumentId).ThenBy(t => t.NrDebut).Where(t => t.NrDebut > 0 && t.EstPremiereLigneColisage);
            HashSet<Guid> hashDocInError = new HashSet<Guid>();
            Guid currDoc = Guid.Empty;
            foreach (var item in col)
            {
                if (!Lanlavik.GuidHelper.IsEqual(currDoc, item.DocumentId))
                {
                    currDoc = item.DocumentId;
                    lstFinColis.Clear();
                }
                if (!lstFinColis.Any())
                {
                    lstFinColis.Add(item.NrDebut);
                    lstFinColis.Add(item.NrFin);
                }
                else if (item.NrDebut <= lstFinColis.Last())
                {
                    hashDocInError.Add(item.DocumentId);
                }
                else
                {
                    lstFinColis.Add(item.NrDebut);
                    lstFinColis.Add(item.NrFin);
                }
            }
            if (hashDocInError.Any())
            {
                BusinessResult businessResult;
                string reference = String.Empty;
                foreach (var item in hashDocInError)
                {
                    if (!String.IsNullOrEmpty(reference))
                    {
                        reference += ", '";
                    }
                    else
                    {
                        reference += "'";
                    }

                    DocumentBase doc = expeditionUIView.Module.InstanceFor(DocumentUIService.DefaultDescription)
                       .DonnerDocumentBaseParId(item, DocumentChargementEnum.Aucun, DocumentDetailChargementEnum.Aucun, out businessResult);
                    if (businessResult.IsSuccess && doc != null)
                    {
                        reference += EnumHelper.GetDataValue(doc.TypeDocument) + doc.NrDocument + "'";
                    }
                }
                e.BusinessResult.AddWarning(() => expeditionUIView,
                    BusinessErrorKindsGestionCom.Colisage.ChevauchementNrColis, BusinessErrorResGestionCom.Colisage.ChevauchementNrColis, reference);
            }
        }

        private void LigneBonTransportUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<LigneBonTransportUI, LigneBonTransportUIView> e)
        {
            MajLigneBonTransportRecap(e.EntityView);
        }

        #endregion

        #region Evenements

        private bool _changementRmqLivraison { get; set; }

        private void RemarquesLivraisonProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SelectionDocumentId, SelectionDocumentIdView, string> e)
        {
            if (!_changementRmqLivraison)
            {
                SelectionDocumentIdView currSelectionDocIdView = null;
                if (e.EntityView.OwnerPropertyName == (DocumentsProperty).Name)
                {
                    currSelectionDocIdView = LignesBonTransportDetail.FirstOrDefault(l => Lanlavik.GuidHelper.IsEqual(l.DocumentId, e.EntityView.DocumentId));
                }
                else if (e.EntityView.OwnerPropertyName == (LignesBonTransportDetailProperty).Name)
                {
                    currSelectionDocIdView = Documents.FirstOrDefault(l => Lanlavik.GuidHelper.IsEqual(l.DocumentId, e.EntityView.DocumentId));
                }
                if (currSelectionDocIdView != null)
                {
                    _changementRmqLivraison = true;
                    try
                    {
                        if (!currSelectionDocIdView.IsEditing)
                            currSelectionDocIdView.BeginEdit();
                        currSelectionDocIdView.RemarquesLivraison = e.CurrentValue;
                    }
                    finally { _changementRmqLivraison = false; }
                }
            }
        }

        private void NrDebutProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PalettisationUI, PalettisationUIView, int?> e)
        {
            if (e.ProposedValue.HasValue && !ControlerCoherenceNrPalet(e.ProposedValue.Value))
            {
                PalettisationUI paletUI = e.EntityView.Entity;

                e.BusinessResult
                        .AddWarning(() => paletUI.NrDebut, BusinessErrorKindsGestionCom.Palettisation.ChevauchementNrPalet, BusinessErrorResGestionCom.Palettisation.ChevauchementNrPalet)
                        .SetUIViolationRender( Lanlavik.Data.Internal.ShowTypes.MessageBox);
                e.CancelValue = true;
            }
        }

        private void IsSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SelectionDocumentId, Lanlavik.Windows.Data.EntityViewBase<SelectionDocumentId>, bool> e)
        {
            if (e.EntityView.OwnerPropertyName == (LignesBonTransportDetailProperty).Name)
            {
                if (LignesBonTransportRecap != null && !Module.States.IsActive(EnChangementLigneBonTranspDetail))
                {
                    BusinessResult businessResult;
                    DocumentBase currDocument = ((DocumentUIService)
                        this.Module.InstanceFor(DocumentUIService.DefaultDescription)).DonnerDocumentBaseParId(
                        e.EntityView.Entity.DocumentId, DocumentChargementEnum.ChargeDocumentEdition,
                        DocumentDetailChargementEnum.Aucun, out businessResult);

                    if (businessResult.IsSuccess)
                    {
                        var transporteurId = (currDocument == null || currDocument.DocumentTiers == null || !currDocument.DocumentTiers.TransporteurId.HasValue || Lanlavik.GuidHelper.IsNullOrEmpty(currDocument.DocumentTiers.TransporteurId.Value))
                            ? Guid.Empty : currDocument.DocumentTiers.TransporteurId.Value;

                        if (!e.CurrentValue)
                        {
                            Module.States.Include(EnChangementLigneBonTranspRecap);
                            try
                            {
                                bool boolNoOtherDocSelected = true;
                                foreach (var item in this.LignesBonTransportDetail)
                                {
                                    if (Lanlavik.GuidHelper.IsEqual(item.Document.DocumentTiers.TransporteurId, transporteurId) && item.IsSelected)
                                    {
                                        boolNoOtherDocSelected = false;
                                        break;
                                    }
                                }
                                if (boolNoOtherDocSelected)
                                {
                                    LigneBonTransportUIView ligneBonTransp = LignesBonTransportRecap.FirstOrDefault(l => Lanlavik.GuidHelper.IsEqual(l.TransporteurId, transporteurId));
                                    if (ligneBonTransp != null)
                                    {
                                        ligneBonTransp.IsSelected = false;
                                    }
                                }
                            }
                            finally
                            {
                                Module.States.Exclude(EnChangementLigneBonTranspRecap);
                            }
                        }
                        else
                        {
                            Module.States.Include(EnChangementLigneBonTranspRecap);
                            try
                            {
                                LigneBonTransportUIView ligneBonTransp = LignesBonTransportRecap.FirstOrDefault(l => Lanlavik.GuidHelper.IsEqual(l.TransporteurId, transporteurId));
                                if (ligneBonTransp != null)
                                {
                                    ligneBonTransp.IsSelected = true;
                                }
                            }
                            finally
                            {
                                Module.States.Exclude(EnChangementLigneBonTranspRecap);
                            }
                        }
                    }
                }
            }
        }

        private void IsSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<LigneBonTransportUI, Lanlavik.Windows.Data.EntityViewBase<LigneBonTransportUI>, bool> e)
        {
            if (!Module.States.IsActive(EnChangementLigneBonTranspRecap))
            {
                if (!e.CurrentValue)
                {
                    Module.States.Include(EnChangementLigneBonTranspDetail);
                    try
                    {
                        foreach (var item in this.LignesBonTransportDetail)
                        {
                            if (Lanlavik.GuidHelper.IsEqual(item.Document.DocumentTiers.TransporteurId, e.EntityView.Entity.TransporteurId))
                            {
                                item.IsSelected = false;
                            }
                        }
                    }
                    finally
                    {
                        Module.States.Exclude(EnChangementLigneBonTranspDetail);
                    }
                }
                else
                {
                    Module.States.Include(EnChangementLigneBonTranspDetail);
                    try
                    {
                        foreach (var item in this.LignesBonTransportDetail)
                        {
                            if (Lanlavik.GuidHelper.IsEqual(item.Document.DocumentTiers.TransporteurId, e.EntityView.Entity.TransporteurId))
                            {
                                item.IsSelected = true;
                            }
                        }
                    }
                    finally
                    {
                        Module.States.Exclude(EnChangementLigneBonTranspDetail);
                    }
                }
            }
        }

        private void HrExpedProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ExpeditionUI, ExpeditionUIView, string> e)
        {
            ExpeditionUIView expeditionUIView = e.EntityView;
            DateTime date;
            if (!DateTime.TryParse(e.ProposedValue, out date))
            {
                e.BusinessResult.AddError(() => expeditionUIView.HrExped, BusinessErrorKindsGestionCom.Expedition.HeureExpeditionIncorrect, BusinessErrorResGestionCom.Expedition.HeureExpeditionIncorrecte);
            }
        }

		private void LignesDocumentProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<RecapArticlesUIView> e)
		{
            InitialiserRecapLigne(e.ParentView.DocumentCourantParams.DocumentChargementEnum, e.ParentView.DocumentCourantParams.DocumentDetailChargementEnum);
		}

		private void LignesBonTransportRecapProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<ExpeditionUIView> e)
		{
            InitialiserOngletBonTransport();
		}

        public void InitialiserRecapLigne(Lanlavik.GC.GestionCom.Documents.DocumentChargementEnum documentChargementEnum, Lanlavik.GC.GestionCom.Documents.DocumentDetailChargementEnum documentDetailChargementEnum)
        {
            if( this.RecapArticlesUI.LignesDocument == null || !Lanlavik.ListHelper.Compare(this.RecapArticlesUI.DocumentsId, this.ListeDocumentIdSelectionne ) )
            {
                Lanlavik.Wait.EnableWaitStatus();
                try
                {
                    BusinessResult businessResult;
                    List<DocumentDetailBase> lstDocumentDetailBase = new List<DocumentDetailBase>();
                    base.Entity.RecapArticlesUI.LignesDocument?.Clear();
                    List<DocumentBase> lstDocumentBase = ((Lanlavik.GC.GestionCom.Documents.DocumentUIService)
                        this.Module.InstanceFor(Lanlavik.GC.GestionCom.Documents.DocumentUIService.DefaultDescription)).ChargerListeDocuments(
                        this.ListeDocumentIdSelectionne, documentChargementEnum, documentDetailChargementEnum, out businessResult);
                    if (!businessResult.IsSuccess)
                        this.ThrowBusinessResult(businessResult);

                    List<Guid> lstGuid = new List<Guid>();
                    foreach (var doc in lstDocumentBase)
                    {
                        foreach (var docDetailBase in doc.Lignes)
                        {
                            if (!lstGuid.Exists(gu => gu == docDetailBase.Produit.ProduitId) && docDetailBase.Produit.ProduitId != Guid.Empty)
                                lstGuid.Add(docDetailBase.Produit.ProduitId);
                        }
                    }

                    Lanlavik.GC.GestionCom.Produits.ProduitBase produitBaseLigne;
                    Lanlavik.GC.GestionCom.Produits.ProduitBaseUIService produitBaseUIService = ((Lanlavik.GC.GestionCom.Produits.ProduitBaseUIService)this.Module.InstanceFor(Lanlavik.GC.GestionCom.Produits.ProduitBaseUIService.DefaultDescription));

                    produitBaseUIService.ChargerListeProduit(lstGuid, Lanlavik.GC.GestionCom.Produits.ProduitBaseChargementEnum.DonneesCommerciales, new Lanlavik.GC.GestionCom.Produits.ProduitBaseChargementFilterCompl(), false, out businessResult);
                    if (!businessResult.IsSuccess)
                    {
                        this.ThrowBusinessResult(businessResult);
                    }

                    produitBaseUIService = ((Lanlavik.GC.GestionCom.Produits.ProduitBaseUIService)this.Module.InstanceFor(Lanlavik.GC.GestionCom.Produits.ProduitBaseUIService.DefaultDescription));
                    foreach (DocumentBase doc in lstDocumentBase)
                    {
                        foreach (var item in doc.Lignes)
                        {
                            if (item.Produit.ProduitId != Guid.Empty)
                            {
                                produitBaseLigne = produitBaseUIService.DonnerProduitBaseInfosParId(item.Produit.ProduitId, Lanlavik.GC.GestionCom.Produits.ProduitBaseChargementEnum.DonneesCommerciales, out businessResult);
                                if (!businessResult.IsSuccess)
                                {
                                    this.ThrowBusinessResult(businessResult);
                                }
                                if (Lanlavik.GC.GestionCom.Produits.ProduitRules.EstProduitCommercial(produitBaseLigne)
                                    || produitBaseLigne.TypeProduitId == Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.COLIS_COMPOSE)
                                {
                                    if (item.DocumentDetailInformation.TypeComposition != Lanlavik.GC.GestionCom.Documents.DocumentCst.TypeCompositionLigne.ArticleCompose)
                                        lstDocumentDetailBase.Add(item);
                                }
                            }
                        }
                    }

                    this.RecapArticlesUI.SetValueWithoutEdit(RecapArticlesUIView.LignesDocumentProperty, lstDocumentDetailBase);
                    this.RecapArticlesUI.SelectionneTousLesElements();
                    // initialise les totaux
                    if (this.RecapArticlesUI != null && this.RecapArticlesUI.LignesDocument != null)
                    {
                        this.RecapArticlesUI.LignesDocument.DataTotal.AddSum("DocumentDetailInformation.QuantiteUnitaire");
                        this.RecapArticlesUI.LignesDocument.InitTotals();
                        this.RecapArticlesUI.LignesDocument.InitDataTotalSelectedItems();
                    }
                    this.RecapArticlesUI.DocumentsId = this.ListeDocumentIdSelectionne;
                }
                finally { Lanlavik.Wait.DisableWaitStatus(); }
            }
        }

        public void InitialiserOngletBonTransport()
        {
            if (this.LignesBonTransportRecap == null)
            {
                Lanlavik.Wait.EnableWaitStatus();
                try
                {
                    if (this.Documents.Count > 0)
                    {
                        List<Guid> lstTransporteurIdSelectionnes = new List<Guid>();
                        List<Guid> lstDocId = new List<Guid>();
                        BusinessResult businessResult;
                        foreach (var doc in this.Documents)
                        {
                            lstDocId.Add(doc.DocumentId);
                        }

                        ((Lanlavik.GC.GestionCom.Documents.DocumentUIService)this.Module.InstanceFor(
                        Lanlavik.GC.GestionCom.Documents.DocumentUIService.DefaultDescription)).ChargerListeDocuments(
                        lstDocId, Lanlavik.GC.GestionCom.Documents.DocumentChargementEnum.Aucun, Lanlavik.GC.GestionCom.Documents.DocumentDetailChargementEnum.TiersLigneDocument, out businessResult);
                        if (businessResult.IsSuccess)
                        {
                            foreach (SelectionDocumentIdView item in this.Documents)
                            {
                                base.Entity.LignesBonTransportDetail.Add(new SelectionDocumentId() { DocumentId = item.DocumentId, RemarquesLivraison = item.RemarquesLivraison, ChargementDocumentAppelant = ExpeditionCst.ChargementDocumentAppelantEnum.TransporteurFraisTransport });
                                var transporteurId = (item.Document == null || item.Document.DocumentTiers == null || !item.Document.DocumentTiers.TransporteurId.HasValue) ? Guid.Empty : item.Document.DocumentTiers.TransporteurId.Value;

                                if (!lstTransporteurIdSelectionnes.Exists(t => Lanlavik.GuidHelper.IsEqual(t, transporteurId)))
                                {
                                    lstTransporteurIdSelectionnes.Add(transporteurId);
                                }
                            }

                            this.LignesBonTransportDetail.Refresh();
                            this.LignesBonTransportDetail.InitTotals();
                            this.LignesBonTransportDetail.InitDataTotalSelectedItems();

                            List<LigneBonTransportUI> lstLignesBonTranspRecaps = new List<LigneBonTransportUI>();

                            foreach (Guid transporteurId in lstTransporteurIdSelectionnes)
                            {
                                lstLignesBonTranspRecaps.Add(new LigneBonTransportUI() { TransporteurId = transporteurId });
                            }
                            this.SetValueWithoutEdit(LignesBonTransportRecapProperty, lstLignesBonTranspRecaps);
                            this.LignesBonTransportRecap.RemoveDataTotal();
                            InitialiserDataTotalBonTransportRecap();

                            foreach (var item in LignesBonTransportRecap)
                            {
                                item.IsSelected = true;
                            }
                        }
                        if (!businessResult.IsSuccess)
                        {
                            this.ThrowBusinessResult(businessResult);
                        }
                    }
                }
                finally { Lanlavik.Wait.DisableWaitStatus(); }
            }
        }

        private void IsSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ColisageUI, Lanlavik.Windows.Data.EntityViewBase<ColisageUI>, bool> e)
        {
            OnSelectOrUnSelectAllColisageEventArgs eventArgs = VerificationChangementSelectionColisageEnCourDepuisDataGrid();
            Lanlavik.Windows.Data.ListView<ColisageUIView> viewToProcess = null;

            // Permettre au cas où on veut sélectionner un élément alors il sera sélectionné uniquement s'il appartient aux colis non palettisés
            if (e.EntityView.OwnerPropertyName == (ColisNonPalettisesProperty).Name)
            {
                if (e.EntityView.Entity.EstPremiereLigneColisage
                    && ColisageEnCourDeSelection == false)
                {
                    this.NbColNonPalSelectionnes = this.ColisNonPalettises.SelectedItems.Count(p => p.EstPremiereLigneColisage == true);
                }

                if (rentre == false && ColisageEnCourDeSelection == false
                    && !eventArgs.OngletPalettisation)
                {
                    viewToProcess = ColisNonPalettises;
                }
            }
            // Permettre au cas où on veut sélectionner un élément alors il sera sélectionné uniquement s'il appartient aux colis
            else if (e.EntityView.OwnerPropertyName == (ColisageUIProperty).Name)
            {
                if (e.EntityView.Entity.EstPremiereLigneColisage
                    && ColisageEnCourDeSelection == false)
                {
                    this.NbColisagesSelectionne = this.ColisageUI.SelectedItems.Count(p => p.EstPremiereLigneColisage == true);
                }

                if (rentre == false && ColisageEnCourDeSelection == false
                    && !eventArgs.OngletColisage)
                {
                    viewToProcess = ColisageUI;
                }
            }
            GestionSelectionColisPanaches(e.EntityView, e.CurrentValue, viewToProcess);
        }

        private void GestionSelectionColisPanaches(Lanlavik.Windows.Data.EntityViewBase<ColisageUI> entityView, bool currentIsSelectedValue, ListView<ColisageUIView> view)
        {
            if (rentre == false && view != null)
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (rentre == false)
                    {
                        rentre = true;
                        ColisageUIView item = null;
                        ColisageUIView colisageUIView = (ColisageUIView)entityView;
                        if (colisageUIView != null)
                        {
                            for (int i = 0; i < view.FilteredCount; i++)
                            {
                                item = view.GetItemView(i);
                                if (Lanlavik.GuidHelper.IsEqual(colisageUIView.ColisageId, item.ColisageId))
                                {
                                    item.IsSelected = currentIsSelectedValue;
                                }
                            }
                        }
                        rentre = false;
                    }
                }));
            }
        }
        #endregion

        #region methodes privees
        private OnSelectOrUnSelectAllColisageEventArgs VerificationChangementSelectionColisageEnCourDepuisDataGrid()
        {
            OnSelectOrUnSelectAllColisageEventArgs eventArgs = new OnSelectOrUnSelectAllColisageEventArgs();
            if (ColisageEnCourDeSelection == false)
            {
                INotifySelectAllChanginOnColisage instance = (INotifySelectAllChanginOnColisage)this.Module;

                if (instance != null)
                {
                    instance.CheckSelectOrUnSelectAllColisage(eventArgs);
                }
                else
                {
                    eventArgs.OngletColisage = false;
                    eventArgs.OngletPalettisation = false;
                }
            }
            else
            {
                eventArgs.OngletColisage = false;
                eventArgs.OngletPalettisation = false;
            }

            return eventArgs;
        }

        private void InitialiserDataTotalBonTransportDetail()
        {
            if (LignesBonTransportDetail != null && !LignesBonTransportDetail.HasDataTotal)
            {
                LignesBonTransportDetail.DataTotal.InitTree("LibGroupTranspBonTransport");
				LignesBonTransportDetail.DataTotal.AddSum("Volume");
				LignesBonTransportDetail.DataTotal.AddSum("NbColisEdition");
				LignesBonTransportDetail.DataTotal.AddSum("PoidsBrut");
				LignesBonTransportDetail.DataTotal.AddSum("Equivalent75");
				LignesBonTransportDetail.DataTotal.AddSum("Quantite");
				LignesBonTransportDetail.DataTotal.AddSum("NbPaletteEdition");
				LignesBonTransportDetail.DataTotal.AddSum("PoidsNet");
				LignesBonTransportDetail.DataTotal.AddSum("QtTransporteur");
				LignesBonTransportDetail.DataTotal.AddSum("PoidsTotal");
                LignesBonTransportDetail.InitTotals();
                LignesBonTransportDetail.InitDataTotalSelectedItems();
            }
        }

        private void InitialiserDataTotalBonTransportRecap()
		{
			if (LignesBonTransportRecap != null && !LignesBonTransportRecap.HasDataTotal)
			{
				LignesBonTransportRecap.DataTotal.AddSum("Volume");
				LignesBonTransportRecap.DataTotal.AddSum("NbColis");
				LignesBonTransportRecap.DataTotal.AddSum("PoidsBrut");
				LignesBonTransportRecap.DataTotal.AddSum("Equivalent75");
				LignesBonTransportRecap.DataTotal.AddSum("Quantite");
				LignesBonTransportRecap.DataTotal.AddSum("NbPalettes");
				LignesBonTransportRecap.DataTotal.AddSum("PoidsNet");
				LignesBonTransportRecap.DataTotal.AddSum("QtTransporteur");
				LignesBonTransportRecap.DataTotal.AddSum("PoidsTotal");
				LignesBonTransportRecap.InitTotals();
				LignesBonTransportRecap.InitDataTotalSelectedItems();
			}
		}

        private void InitialisationDataTotal()
        {
            if (ColisNonPalettises != null && !ColisNonPalettises.HasDataTotal)
            {
				ColisNonPalettises.DataTotal.AddSum("NbColisRestants");
				ColisNonPalettises.DataTotal.AddSum("PoidsBrutTotal");
				ColisNonPalettises.DataTotal.AddSum("Equiv75ColisNonPal");
				ColisNonPalettises.InitTotals();
				ColisNonPalettises.InitDataTotalSelectedItems();
            }
            if (PalettisationsUI != null && !PalettisationsUI.HasDataTotal)
            {
				PalettisationsUI.DataTotal.AddSum("NbPalettes");
				PalettisationsUI.DataTotal.AddSum("NbColis");
				PalettisationsUI.DataTotal.AddSum("PoidsTot");
				PalettisationsUI.DataTotal.AddSum("Equivalent75");
				PalettisationsUI.InitTotals();
				PalettisationsUI.InitDataTotalSelectedItems();
            }

            if (Documents != null && !Documents.HasDataTotal)
            {
				Documents.DataTotal.AddSum("NbColisEdition");
				Documents.DataTotal.AddSum("Quantite");
				Documents.DataTotal.AddSum("NbPaletteEdition");
				Documents.DataTotal.AddSum("PoidsBrut");
				Documents.DataTotal.AddSum("Volume");
				Documents.DataTotal.AddSum("Equivalent75");
				Documents.DataTotal.AddSum("PoidsNet");
				Documents.DataTotal.AddSum("PoidsTotal");
                Documents.InitTotals();
                Documents.InitDataTotalSelectedItems();
            }

            if (ColisageUI != null && !ColisageUI.HasDataTotal)
            {
				ColisageUI.DataTotal.AddSum("NbColis");
				ColisageUI.DataTotal.AddSum("Quantite");
				ColisageUI.InitTotals();
				ColisageUI.InitDataTotalSelectedItems();
            }

             InitialiserDataTotalBonTransportDetail();
        }

        public void MajLigneBonTransportRecap(LigneBonTransportUIView ligneBonTranspRecapUIView)
        {
            if (LignesBonTransportDetail.HasDataTotal)
            {

                ligneBonTranspRecapUIView.NbColis = (int)LignesBonTransportDetail.DataTotal.GetTotal("NbColisEdition", ligneBonTranspRecapUIView.LibGroupTranspBonTransport).Value;
                ligneBonTranspRecapUIView.PoidsTotal = LignesBonTransportDetail.DataTotal.GetTotal("PoidsTotal", ligneBonTranspRecapUIView.LibGroupTranspBonTransport).Value;
                ligneBonTranspRecapUIView.Volume = LignesBonTransportDetail.DataTotal.GetTotal("Volume", ligneBonTranspRecapUIView.LibGroupTranspBonTransport).Value;
                ligneBonTranspRecapUIView.Equivalent75 = LignesBonTransportDetail.DataTotal.GetTotal("Equivalent75", ligneBonTranspRecapUIView.LibGroupTranspBonTransport).Value;
                ligneBonTranspRecapUIView.Quantite = (double)LignesBonTransportDetail.DataTotal.GetTotal("Quantite", ligneBonTranspRecapUIView.LibGroupTranspBonTransport).Value;
                ligneBonTranspRecapUIView.NbPalettes = (int)LignesBonTransportDetail.DataTotal.GetTotal("NbPaletteEdition", ligneBonTranspRecapUIView.LibGroupTranspBonTransport).Value;
                ligneBonTranspRecapUIView.PoidsNet = LignesBonTransportDetail.DataTotal.GetTotal("PoidsNet", ligneBonTranspRecapUIView.LibGroupTranspBonTransport).Value;
                ligneBonTranspRecapUIView.QtTransporteur = (double)LignesBonTransportDetail.DataTotal.GetTotal("QtTransporteur", ligneBonTranspRecapUIView.LibGroupTranspBonTransport).Value;
            }
        }

        public bool ControlerCoherenceNrPalet(int nrDebut)
        {
            bool rep = true;
            int nrFin = PalettisationRules.CalculerNrFin(nrDebut, PalettisationsUI.CurrentItem.NbPalettes.Value);

            foreach (PalettisationUIView pal in this.PalettisationsUI)
            {
                if (!Lanlavik.GuidHelper.IsEqual(pal.Id, PalettisationsUI.CurrentItem.Id))
                {
                    for (int i = nrDebut; i <= nrFin; i++)
                    {
                        if ((nrDebut >= pal.NrDebut && nrDebut <= pal.NrFin) ||
                            (nrFin >= pal.NrDebut && nrFin <= pal.NrFin) ||
                            (nrDebut <= pal.NrDebut && nrFin >= pal.NrFin))
                        {
                            rep = false;
                            break;
                        }
                    }
                }
            }
            return rep;
        }


        #endregion

        #region Colonnes

        /// <summary>
        /// Visibilité de la colonne lot/colisage dans la liste des documents
        /// </summary>
		public Visibility VisibiliteColonneLotColisage
		{
			get { return this.GetValue<Visibility>(VisibiliteColonneLotColisageProperty); }
			set { this.SetValue<Visibility>(VisibiliteColonneLotColisageProperty, value); }
		}

        /// <summary>
        /// Visibilité de la zone d'information du CMR 
        /// </summary>
        public Visibility ZoneCMRVisibilite
        {
            get
            {
                BusinessResult businessResult;
                var parEd = this.Module.InstanceFor(ParamExpedUIService.DefaultDescription).DonnerElement(out businessResult);
                if (businessResult.IsSuccess && parEd != null)
                {
                    if (parEd.ImpCMRActif)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
                else
                {
                    ThrowBusinessResult(businessResult);
                    return Visibility.Collapsed;
                }
            }
        }

        #endregion

        #region droits


        public Lanlavik.Rights.RightType PreparationProduitsRightType
        {
            get { return ParamExpedition != null && ParamExpedition.ImpPrepProdActif ? RightType.Enabled : RightType.NotAvailable; }
        }

        public Lanlavik.Rights.RightType BordereauExpeditionRightType
        {
            get { return ParamExpedition != null && ParamExpedition.ImpBordExpActif ? RightType.Enabled : RightType.NotAvailable; }
        }

        public Lanlavik.Rights.RightType PropositionColisageRightType
        {
            get { return ParamExpedition != null && ParamExpedition.ImpPropColActif ? RightType.Enabled : RightType.NotAvailable; }
        }
        public Lanlavik.Rights.RightType EtiquettesColisRightType
        {
            get { return ParamExpedition != null && ParamExpedition.ImpEtiquColActif ? RightType.Enabled : RightType.NotAvailable; }
        }

        public Lanlavik.Rights.RightType EtiquettesPalettesRightType
        {
            get { return ParamExpedition != null && ParamExpedition.ImpEtiquPalActif ? RightType.Enabled : RightType.NotAvailable; }
        }

        public Lanlavik.Rights.RightType PackingListRightType
        {
            get { return ParamExpedition != null && ParamExpedition.ImpPackLstActif ? RightType.Enabled : RightType.NotAvailable; }
        }

        public Lanlavik.Rights.RightType AvisExpeditionRightType
        {
            get { return ParamExpedition != null && ParamExpedition.ImpAvisExpActif ? RightType.Enabled : RightType.NotAvailable; }
        }

        [DependOn("Documents.Count")]
        public Lanlavik.Rights.RightType TitreMvtRightType
        {
            get
            {
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                {
                    foreach (var item in this.Documents)
                    {
                        if (item.Document.DocumentInformation.EstEligibleTitreMouvement)
                        {
                            return RightType.Enabled;
                        }
                    }
                }
                return RightType.NotAvailable;
            }
        }
        /// <summary>
        /// Contrôle l'affichage des contrôles pour le mode Vue détaillée
        /// Affiche le groupe des lignes de la vue détaillée si coché et la vue " récapitulative des articles" sinon
        /// </summary>
        [DependOn("VoirDetailDoc")]
        public Visibility ModeDetailVisibilite
        {
            get
            {
                if (this.VoirDetailDoc) return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Contrôle l'affichage des contrôles pour le mode Vue récapitulative
        /// Affiche la vue " récapitulative des articles" si la vue détaillée est décochée et l'inverse sinon
        /// </summary>
        [DependOn("VoirDetailDoc")]
        public Visibility ModeRecapVisibilite
        {
            get
            {
                if (this.VoirDetailDoc) return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }

        [DependOn("TitreMvtRightType")]
        public Lanlavik.Rights.RightType EstExpedieRightType
        {
            get
            {
                if (this.ParamExpedition != null)
                {
                    if (ParamExpedRules.EstAuMoinsUneImpressionSelectionnee(this.ParamExpedition)
                        || this.TitreMvtRightType != RightType.NotAvailable)
                        return RightType.Enabled;
                }
                return RightType.NotAvailable;
            }
        }

        #endregion

        #region Couleur des items
        /// <summary>
        /// Indicateur de gestion multi-société
        /// </summary>
        public static Lanlavik.Rights.RightType ColonneSocieteRightType
        {
            get
            {
                if (!UIContextBase<InfosDossierUIContext>.DefaultContext.PossedePlusieursSocietes)
                    return RightType.NotAvailable;
                else
                    return RightType.Enabled;
            }
        }

        #endregion

        #region EDI SSCC
        /// <summary>
        /// Indicateur de palettes identifiées avec SSCC
        /// </summary>
        [DependOn("EstSSCCActif")]
        [DependOn("PalettisationsUI[AnyItems].PalettesIdentites.IsEmpty")]
        public Lanlavik.Rights.RightType EDISSCCRightType
        {
            get
            {
                foreach (var item in PalettisationsUI)
                {
                    if (item.PalettesIdentites.Any(pal => !string.IsNullOrEmpty(pal.SSCC)))
                    {
                        return RightType.Enabled;
                    };
                }
                return RightType.NotAvailable;
            }
        }

        /// <summary>
        /// Indicateur de colis identifiés avec SSCC
        /// </summary>
        [DependOn("EstSSCCActif")]
        [DependOn("ColisageUI[AnyItems].ColisIdentites.Count")]
        public Lanlavik.Rights.RightType EDISSCCColisageRightType
        {
            get
            {
                foreach (var item in this.ColisageUI)
                {
                    if (item.ColisIdentites.Count > 0)
                    {
                        return RightType.Enabled;
                    }
                }
                return RightType.NotAvailable;
            }
        }
        #endregion

        #region COLONNES DE TITRAGE
        [DependOn("Equiv75Dispo")]
        public static Lanlavik.Rights.RightType Equiv75RightType
        {
            get { return Equiv75Dispo ? RightType.Enabled : RightType.NotAvailable; }
        }

        public static bool AfficherEquivalent75
        {
            get{ return UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole; }
        }

        public static bool AfficherTitreMouvement
        {
            get { return UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole; }
        }

        public static bool Equiv75Dispo 
        {
            get { return UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole ? true : false; }
        }

        #endregion

        #region propriétés entité

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return this.GetValue(IdProperty); }
            set { this.SetValue(IdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? Nr
        {
            get { return this.GetValue(NrProperty); }
            set { this.SetValue(NrProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DtExpedition
        {
            get { return this.GetValue(DtExpeditionProperty); }
            set { this.SetValue(DtExpeditionProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ConsignesExpedition
        {
            get { return this.GetValue(ConsignesExpeditionProperty); }
            set { this.SetValue(ConsignesExpeditionProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CMR
        {
            get { return this.GetValue(CMRProperty); }
            set { this.SetValue(CMRProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CommentairePalette
        {
            get { return this.GetValue(CommentairePaletteProperty); }
            set { this.SetValue(CommentairePaletteProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<SelectionDocumentIdView> LignesBonTransportDetail
        {
            get { return this.GetValue(LignesBonTransportDetailProperty); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<LigneBonTransportUIView> LignesBonTransportRecap
        {
            get { return this.GetValue(LignesBonTransportRecapProperty); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<PalettisationUIView> PalettisationsUI
        {
            get { return this.GetValue(PalettisationsUIProperty); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<ColisageUIView> ColisageUI
        {
            get { return this.GetValue(ColisageUIProperty); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<ColisageUIView> ColisNonPalettises
        {
            get { return this.GetValue(ColisNonPalettisesProperty); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<SelectionDocumentIdView> Documents
        {
            get { return this.GetValue(DocumentsProperty); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public RecapArticlesUIView RecapArticlesUI
        {
            get { return this.GetValue(RecapArticlesUIProperty); }
        }

        #endregion

        #region descripteurs

        public static readonly Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<ExpeditionUI, ExpeditionUIView, bool> VoirDetailDocProperty = new Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<ExpeditionUI, ExpeditionUIView, bool>("VoirDetailDoc", false);
        public static readonly ViewValueProperty<ExpeditionUIView, bool> EditerContenuColisProperty = new ViewValueProperty<ExpeditionUIView, bool>("EditerContenuColis", true);
        public static readonly Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<ExpeditionUI, ExpeditionUIView, ExpeditionCst.OngletExpeditionSelectionne> OngletSelectionneProperty = new Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<ExpeditionUI, ExpeditionUIView, ExpeditionCst.OngletExpeditionSelectionne>("OngletSelectionne");
        public static readonly Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<ExpeditionUI, ExpeditionUIView, string> HrExpedProperty = new Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<ExpeditionUI, ExpeditionUIView, string>("HrExped", ViewPropertyOptions.Editable);
        public static readonly ViewValueProperty<ExpeditionUIView, Lanlavik.Rights.RightType> IconePaletteStdRightTypeProperty = new ViewValueProperty<ExpeditionUIView, Lanlavik.Rights.RightType>("IconePaletteStdRightType", RightType.NotAvailable);
        public static readonly ViewValueProperty<ExpeditionUIView, int> NbColisagesSelectionneProperty = new ViewValueProperty<ExpeditionUIView, int>("NbColisagesSelectionne");
        public static readonly ViewValueProperty<ExpeditionUIView, int> NbColisagesProperty = new ViewValueProperty<ExpeditionUIView, int>("NbColisages");
        public static readonly ViewValueProperty<ExpeditionUIView, int> NbColNonPalSelectionnesProperty = new ViewValueProperty<ExpeditionUIView, int>("NbColNonPalSelectionnes");
        public static readonly ViewValueProperty<ExpeditionUIView, int> NbColNonPalProperty = new ViewValueProperty<ExpeditionUIView, int>("NbColNonPal");
        public static readonly ViewValueProperty<ExpeditionUIView, bool> EstEnEditionProperty = new ViewValueProperty<ExpeditionUIView, bool>("EstEnEdition", ViewPropertyOptions.Editable);
        public static readonly ViewValueProperty<ExpeditionUIView, bool> EstFusionExpeditionProperty = new ViewValueProperty<ExpeditionUIView, bool>("EstFusionExpedition");
        public static readonly ViewValueProperty<ExpeditionUIView, bool> EstAjoutDocMultiPaletteProperty = new ViewValueProperty<ExpeditionUIView, bool>("EstAjoutDocMultiPalette");
        public static readonly ViewValueProperty<ExpeditionUIView, bool> EstEnRafraichissementPourSSCCProperty = new ViewValueProperty<ExpeditionUIView, bool>("EstEnRafraichissementPourSSCC");
        public static readonly ViewValueProperty<ExpeditionUIView, bool> EstExpeditionIssueMultiExpeditionProperty = new ViewValueProperty<ExpeditionUIView, bool>("EstExpeditionIssueMultiExpedition");
        public static readonly ViewValueProperty<ExpeditionUIView, bool> EstSSCCActifProperty = new ViewValueProperty<ExpeditionUIView, bool>("EstSSCCActif", ViewPropertyOptions.None);
        public static readonly ViewValueProperty<ExpeditionUIView, Visibility> VisibiliteColonneLotColisageProperty = new ViewValueProperty<ExpeditionUIView, Visibility>("VisibiliteColonneLotColisage");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ExpeditionUI, ExpeditionUIView> ExpeditionUIViewInstance = new EntityInstanceProperty<ExpeditionUI, ExpeditionUIView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExpeditionUI, ExpeditionUIView, Guid> IdProperty = new EntityValueProperty<ExpeditionUI, ExpeditionUIView, Guid>("Id");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExpeditionUI, ExpeditionUIView, int?> NrProperty = new EntityValueProperty<ExpeditionUI, ExpeditionUIView, int?>("Nr");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExpeditionUI, ExpeditionUIView, DateTime?> DtExpeditionProperty = new EntityValueProperty<ExpeditionUI, ExpeditionUIView, DateTime?>("DtExpedition");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExpeditionUI, ExpeditionUIView, string> ConsignesExpeditionProperty = new EntityValueProperty<ExpeditionUI, ExpeditionUIView, string>("ConsignesExpedition");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExpeditionUI, ExpeditionUIView, string> CMRProperty = new EntityValueProperty<ExpeditionUI, ExpeditionUIView, string>("CMR");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExpeditionUI, ExpeditionUIView, string> CommentairePaletteProperty = new EntityValueProperty<ExpeditionUI, ExpeditionUIView, string>("CommentairePalette");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ExpeditionUI, ExpeditionUIView, SelectionDocumentId, SelectionDocumentIdView> LignesBonTransportDetailProperty = new EntityListProperty<ExpeditionUI, ExpeditionUIView, SelectionDocumentId, SelectionDocumentIdView>("LignesBonTransportDetail");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ExpeditionUI, ExpeditionUIView, LigneBonTransportUI, LigneBonTransportUIView> LignesBonTransportRecapProperty = new EntityListProperty<ExpeditionUI, ExpeditionUIView, LigneBonTransportUI, LigneBonTransportUIView>("LignesBonTransportRecap");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ExpeditionUI, ExpeditionUIView, PalettisationUI, PalettisationUIView> PalettisationsUIProperty = new EntityListProperty<ExpeditionUI, ExpeditionUIView, PalettisationUI, PalettisationUIView>("PalettisationsUI");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ExpeditionUI, ExpeditionUIView, ColisageUI, ColisageUIView> ColisageUIProperty = new EntityListProperty<ExpeditionUI, ExpeditionUIView, ColisageUI, ColisageUIView>("ColisageUI");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ExpeditionUI, ExpeditionUIView, ColisageUI, ColisageUIView> ColisNonPalettisesProperty = new EntityListProperty<ExpeditionUI, ExpeditionUIView, ColisageUI, ColisageUIView>("ColisNonPalettises");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ExpeditionUI, ExpeditionUIView, SelectionDocumentId, SelectionDocumentIdView> DocumentsProperty = new EntityListProperty<ExpeditionUI, ExpeditionUIView, SelectionDocumentId, SelectionDocumentIdView>("Documents");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ExpeditionUI, ExpeditionUIView, RecapArticlesUI, RecapArticlesUIView> RecapArticlesUIProperty = new EntityReferenceProperty<ExpeditionUI, ExpeditionUIView, RecapArticlesUI, RecapArticlesUIView>("RecapArticlesUI");

        #endregion
    }
}
