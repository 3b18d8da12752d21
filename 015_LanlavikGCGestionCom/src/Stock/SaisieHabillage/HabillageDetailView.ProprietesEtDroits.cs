namespace Lanlavik.GC.GestionCom.Stock.SaisieHabillage
{
    using System;
    using System.CodeDom.Compiler;
    using System.Windows;
    using Lanlavik.ComponentModel;
    using Lanlavik.Core;
    using Lanlavik.Data;
    using Lanlavik.Data.Internal;
    using Lanlavik.Globalization;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Entities;
    using Lanlavik.GC.Common.UI.Lookup;
    using Lanlavik.GC.Common.UIEntities;
    using Lanlavik.GC.ComptaMat.Entities;
    using Lanlavik.GC.ComptaMat.Lookup;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.ComptaMat.UIEntities;
    using Lanlavik.GC.GestionCom.EmballageNomencConso;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.GC.GestionCom.UIEntities;
    using Lanlavik.GuidExtensions;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Binding;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Module.EntityManager;
    using Lanlavik.Windows.Rights;

    /// <summary>Represents the EntityView <see cref="HabillageDetail"/>.</summary>
    public partial class HabillageDetailView : EntityViewBase<HabillageDetail>
    {
        /// <summary>Obtient le stock disponible du produit utilisé.</summary>
        /// <value>La Qté stock disponible du produit utilisé.</value>
        private double? DonnerStockDisponible
        {
            get
            {
                BusinessResult businessResult;
                var produitElement = this.Module.InstanceFor<ProduitDataProvider>().ProduitListeUIService.DonnerElementParEntityKey(this.ProduitUtiliseId, out businessResult);
                this.ThrowBusinessResult(businessResult);

                if (produitElement.ProduitInfosListe != null)
                {
                    return produitElement.ProduitInfosListe.StockDisponible;
                }

                var critereStockDetail = StockRules.DetermineCritereStock(HabillageTransformation.HabillageDetailVersMvtStockDetailFictif(this.UpdatingEntity, ((HabillageView)this.ParentView).SocieteId, ((HabillageView)this.ParentView).DepotId), this.ParamStock, this.ProduitUtilise, this.FamArtUtilise, this.VinAlcUtilise, this.CondiUtilise != null ? this.CondiUtilise.Loge : false, InfosAppliUIContext.DefaultContext.EstLogicielViticole, ((HabillageView)this.ParentView).Depot.GestionEmplacement);
                BusinessResult<Stock> resultQuantiteStock = ServiceProviderHelper<IStockService>.Instance.ChargerQuantiteStock(critereStockDetail);
                if (this.CheckBusinessResult(resultQuantiteStock) && resultQuantiteStock.Value != null && critereStockDetail != null)
                {
                    return resultQuantiteStock.Value.QtPhysique;
                }

                return null;
            }
        }

        /// <summary>Gets or sets la clé du produit habillé pour les InfosListe.</summary>
        /// <value>La clé du produit habillé pour les InfosListe.</value>
        public EntityKey ProduitHabilleKey
        {
            get { return this.GetValue(ProduitHabilleKeyProperty); }
            set { this.SetValue(ProduitHabilleKeyProperty, value); }
        }

        /// <summary>Renseigner ProduitHabilleKey.</summary>
        /// <param name="detailView">Détail habillage EV.</param>
        private void RenseignerProduitHabilleKey(HabillageDetailView detailView)
        {
            ProduitListe produitListeEntity = new ProduitListe();
            if (!GuidHelper.IsNullOrEmpty(this.ProduitHabilleId))
            {
                produitListeEntity.Id = this.ProduitHabilleId;
                produitListeEntity.ProduitInfosListe = new ProduitInfosListe();
                produitListeEntity.ProduitInfosListe.CondiId = this.ProduitHabille == null ? null : this.ProduitHabille.CondiProduitId;
                produitListeEntity.ProduitInfosListe.MillesimeId = this.ProduitHabille == null ? null : this.ProduitHabille.MillesimeId;
            }

            detailView.ProduitHabilleKey = EntityKey.Create(produitListeEntity);
        }

        /// <summary>Renvoi le libelle court du produit utilise.</summary>
        /// <returns>Libelle court du produit.</returns>
        [DependOn("ProduitUtiliseId")]
        public string PdtUtiliseLib
        {
            get
            {
                return this.ProduitUtilise == null ? string.Empty : this.ProduitUtilise.LibCourt;
            }
        }

        /// <summary>Renvoi le libelle court du produit habille.</summary>
        /// <returns>Libelle court du produit.</returns>
        [DependOn("ProduitHabilleId")]
        public string PdtHabilleLib
        {
            get
            {
                return this.ProduitHabille == null ? string.Empty : this.ProduitHabille.LibCourt;
            }
        }

        /// <summary>Renvoi le libelle du condi utilise.</summary>
        /// <returns>Libelle du condi utilise.</returns>
        [DependOn("CondiUtiliseId")]
        public string CondiUtiliseLib
        {
            get
            {
                return this.CondiUtilise == null ? string.Empty : this.CondiUtilise.LibCourt;
            }
        }

        /// <summary>Synchronise les produits habillé et utilisé si on a une apposition seule ou on fait un habillage de type mise bt.</summary>
        private void AppositionSeuleSynchronisation()
        {
            if (!this._appositionSeuleSynchronisationEnCours)
            {
                this._appositionSeuleSynchronisationEnCours = true;
                try
                {
                    if (this.Module != null && ((INomencConsoView)this.Module).NomencConsoView != null)
                    {
                        bool autoConsoEmbalage;

                        // tâche 15988 : A la saisie du VM, en appo seule, on écrase le param dossier auto consommation des emballages par le param ADV.
                        // NomencConso dossier correspond au même EntityView que NomencConso activité voir HabillageView OnReset.
                        autoConsoEmbalage = !this.AppositionSeule.Value && this.ParamStock != null && !this.ParamStock.EmbalStockSaisieDoc;
                        if (((INomencConsoView)this.Module).NomencConsoView.AutoConsoEmballage != autoConsoEmbalage)
                        {
                            if (!((OwnedEditableObjectBase)((INomencConsoView)this.Module).NomencConsoView).IsEditing)
                            {
                                ((OwnedEditableObjectBase)((INomencConsoView)this.Module).NomencConsoView).BeginEdit();
                            }

                            ((INomencConsoView)this.Module).NomencConsoView.AutoConsoEmballage = autoConsoEmbalage;
                            if (((INomencConsoView)this.Module).NomencConsoView != null)
                            {
                                ((INomencConsoView)this.Module).NomencConsoView.NotifierDonneeModifiee(this.Id, NomencConsoEnum.DonneeModifiee.AutoConsoEmballage, null, null, null, null, null, null, null, null, null, 0);
                            }
                        }
                    }

                    if (this.AppositionSeule.Value)
                    {
                        // tâche 16823 - on gere le cas particulier d'un paiement mise en bt en apposition à seule.
                        if (((SaisieHabillageModule)this.Module).EstDepuisMiseBt)
                        {
                            if (!GuidHelper.IsEqual(this.ProduitUtiliseId, this.ProduitHabilleId))
                            {
                                this.ProduitHabilleId = this.ProduitUtiliseId;
                            }

                            this.UniteStockHabilleId = this.UniteStockUtiliseId;

                            if (!GuidHelper.IsEqual(this.LotUtiliseId, this.LotHabilleId))
                            {
                                this.LotHabilleId = this.LotUtiliseId;
                            }

                            if (!GuidHelper.IsEqual(this.EmplacementUtiliseId, this.EmplacementHabilleId))
                            {
                                this.EmplacementHabilleId = this.EmplacementUtiliseId;
                            }
                        }
                        else
                        {
                            if (!GuidHelper.IsEqual(this.ProduitUtiliseId, this.ProduitHabilleId))
                            {
                                this.ProduitUtiliseId = this.ProduitHabilleId;
                            }

                            this.UniteStockUtiliseId = this.UniteStockHabilleId;

                            if (!GuidHelper.IsEqual(this.LotUtiliseId, this.LotHabilleId))
                            {
                                this.LotUtiliseId = this.LotHabilleId;
                            }

                            if (!GuidHelper.IsEqual(this.EmplacementUtiliseId, this.EmplacementHabilleId))
                            {
                                this.EmplacementUtiliseId = this.EmplacementHabilleId;
                            }
                        }
                    }
                }
                finally
                {
                    this._appositionSeuleSynchronisationEnCours = false;
                }
            }
        }

        /// <summary>Détermine la quantité utilisée en fonction de la quantité habillée.</summary>
        private void RecalculerQtUtilisee()
        {
            if (this.ProduitUtilise != null && this.ProduitHabille != null && !string.IsNullOrEmpty(this.UniteStockUtiliseId) && !string.IsNullOrEmpty(this.UniteStockHabilleId))
            {
                // Si les unites sont identique => recopie habillage vers utilisation
                if (this.UniteStockUtiliseId.Equals(this.UniteStockHabilleId))
                {
                    if (!MathHelper.IsDoubleNull((double)(this.QtUtilise - this.QtHabille)))
                    {
                        this.QtUtilise = this.QtHabille;
                    }

                    return;
                }
                else
                {
                    // Si on est en Colis habillé en Qte
                    if (this.UniteStockUtiliseId == StockCst.UniteStockCode.Colis)
                    {
                        // On recalcule la Qt Utilisée en Colis si rempli en Qty habillée
                        if (this.UniteStockHabilleId == StockCst.UniteStockCode.Quantite && this.EmbalUtilise != null && this.EmbalUtilise.QtColis != 0)
                        {
                            this.QtUtilise = this.QtHabille / this.EmbalUtilise.QtColis;
                        }

                        if (!MathHelper.IsDoubleNull((double)(this.QtUtilise - Math.Truncate((double)this.QtUtilise))))
                        {
                            BusinessResult businessResult = new BusinessResult();
                            businessResult.EntitiesRef[this.Entity].PropertiesRef[QtHabilleProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Habillage.QtColisTireBoucheNonEntier, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Habillage.QtColisTireBoucheNonEntier);
                            this.ThrowBusinessResult(businessResult);
                        }
                    }
                    else if (this.UniteStockHabilleId == StockCst.UniteStockCode.Colis && this.UniteStockUtiliseId == StockCst.UniteStockCode.Quantite && this.EmbalHabille != null)
                    {
                        // On recacule la Qt Utilisée en qty si la qt habillée est rempli en colis
                        this.QtUtilise = this.QtHabille * this.EmbalHabille.QtColis;
                    }
                }
            }
        }

        /// <summary>Gets la paramétrage de stock.</summary>
        /// <value>La paramétrage de stock.</value>
        public ParamStock ParamStock
        {
            get
            {
                BusinessResult businessResult;
                ParamStock entity = this.Module.InstanceFor<StockDataProvider>().ParamStockUIService.DonnerElement(out businessResult);
                this.ThrowBusinessResult(businessResult);
                return entity;
            }
        }

        /// <summary>Gets or sets un booléen qui détermine si la saisie de l'habillage est possible.</summary>
        /// <value>Booléen qui détermine si la saisie de l'habillage est possible.</value>
        public bool EstEnEdition
        {
            get { return this.GetValue(EstEnEditionProperty); }
            set { this.SetValue(EstEnEditionProperty, value); }
        }

        /// <summary>Determine la visibilite du degré.</summary>
        /// <returns>La visibilité du degré.</returns>
        [DependOn("ProduitUtiliseId")]
        public Visibility DegreVisibilite
        {
            get
            {
                if (this.ParamStock == null || this.VinAlcUtilise == null || !HabillageRules.EstDegreVisible(this.ParamStock, this.VinAlcUtilise.TypeVinAlcId, this.VinAlcUtilise.QualiteAlcId, this.VinAlcUtilise.DematLibelleFiscal))
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>Détermine la visibilité du condi utilisé.</summary>
        /// <value>La visibilité du condi utilisé.</value>
        [DependOn("ProduitUtiliseId")]
        public RightType CondiUtiliseRightType
        {
            get
            {
                return this.ProduitUtilise != null && ((SaisieHabillageModule)this.Module).EstDepuisMiseBt == false && this.ProduitUtilise.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC ? RightType.ReadWrite : RightType.ReadOnly;
            }
        }

        /// <summary>Détermine le type d'accès au millésime utilisé.</summary>
        /// <value>Le type d'accès au millésime utilisé.</value>
        [DependOn("ProduitUtiliseId")]
        public RightType MillesimeUtiliseRightType
        {
            get
            {
                return this.ProduitUtilise != null && this.VinAlcUtilise != null && ((SaisieHabillageModule)this.Module).EstDepuisMiseBt == false && this.VinAlcUtilise.Millesime ? RightType.ReadWrite : RightType.ReadOnly;
            }
        }

        /// <summary>Détermine la visibilité des boutons cuvées du produit utilisé.</summary>
        /// <value>La visibilité des boutons cuvées du produit utilisé.</value>
        [DependOn("ProduitUtiliseId")]
        public RightType CuveeUtiliseeRightType
        {
            get
            {
                RightType rightType = this.ProduitUtilise != null && this.ProduitUtilise.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC && this.FamArtUtilise != null && this.FamArtUtilise.StockDetailCuvee && ((SaisieHabillageModule)this.Module).EstDepuisMiseBt == false ? RightType.ReadWrite : RightType.ReadOnly;
                return rightType;
            }
        }

        /// <summary>Gets de l'enumeration RightType qui définit l'accès en consultation, édition ou invisible à la saisie du numéro de capsule.</summary>
        /// <returns>Le type de droits de la zone cpsule.</returns>
        [DependOn("AppositionModeId")]
        public RightType CapsuleRightType
        {
            get
            {
                return string.IsNullOrEmpty(this.AppositionModeId) || this.AppositionModeId == StockCst.AppositionModeCode.SansApposition ? RightType.ReadOnly : RightType.ReadWrite;
            }
        }

        /// <summary>Gets le type d'accès en saisie au champs AppositionMode.</summary>
        /// <returns>Le type d'accès à la zone mode d'apposition.</returns>
        [DependOn("ProduitUtiliseId")]
        public RightType AppositionModeRightType
        {
            get
            {
                return this.ProduitUtilise != null ? RightType.ReadOnly : RightType.ReadWrite;
            }
        }

        /// <summary>Retourne le type de droit pour la visibilité globale de l'apposition.</summary>
        /// <value>Le type de droits de la zone detention droit tiré bouchée.</value>
        [DependOn("ProduitUtiliseId")]
        [DependOn("PdtUtiliseDetentionDroitId")]
        public RightType AppositionVisiRightType
        {
            get
            {
                if (((SaisieHabillageModule)this.Module).AppositionVisibiliteGlobale == Visibility.Visible && this.PdtUtiliseDetentionDroitId != ParametreCst.DetentionDroitCode.Acquitte)
                {
                    if (this.VinAlcUtilise != null && this.VinAlcUtilise.EstSansCapsuleCRD)
                    {
                        return RightType.ReadOnly;
                    }
                    else
                    {
                        return RightType.ReadWrite;
                    }
                }
                else
                {
                    return RightType.Invisible;
                }
            }
        }

        /// <summary>Gets de l'enumeration RightType qui définit l'accès en consultation, édition ou invisible à la saisie de l'apposition de seule.</summary>
        /// <returns>Le type de droits de la zone apposition seule.</returns>
        [DependOn("ProduitHabilleId")]
        [DependOn("ProduitUtiliseId")]
        [DependOn("AppositionSeule")]
        public RightType AppositionSeuleRightType
        {
            get
            {
                bool modeMisebt;
                if (((SaisieHabillageModule)this.Module).EstDepuisMiseBt)
                {
                    modeMisebt = this.ProduitUtilise != null && this.ProduitUtilise.TypeProduitId != ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;
                }
                else
                {
                    modeMisebt = this.ProduitHabille != null;
                }

                bool visibiliteAppo = this.AppositionSeule.Value || ((HabillageView)this.ParentView).MiseSaisieProduitCommercial && ((SaisieHabillageModule)this.Module).AppositionVisibiliteGlobale == Visibility.Visible;

                return RightTypeHelper.GetMoreRestritive((!modeMisebt).ReadOnlyToRightType(), visibiliteAppo.VisibilityToRightType());
            }
        }

        /// <summary>Gets de l'enumeration RightType qui définit l'accès en consultation, édition ou invisible pour le groupe d'habillage utilise.</summary>
        /// <returns>Le type de droit d'accés.</returns>
        [DependOn("AppositionSeule")]
        public RightType GroupeUtiliseDetailRightType
        {
            get
            {
                return this.AppositionSeule.Value.ReadOnlyToRightType();
            }
        }

        /// <summary>Gets le type d'accès au préfixage du N° de lot en saisie pour le détail produit habillé.</summary>
        /// <returns>Le type d'accès à la zone préfixe pour le produit habillé.</returns>
        [DependOn("ProduitHabilleId")]
        public RightType LotHabilleRightType
        {
            get
            {
                return (this.ProduitHabille == null).ReadOnlyToRightType();
            }
        }

        /// <summary>Gets le type d'accès au numéro de lot en saisie pour le détail produit utilisé.</summary>
        /// <returns>Le type d'accès à la zone lot produit.</returns>
        [DependOn("ProduitUtiliseId")]
        public RightType LotUtiliseRightType
        {
            get
            {
                return RightTypeHelper.GetMoreRestritive(RightTypeHelper.GetMoreRestritive((this.ProduitUtilise == null).ReadOnlyToRightType(), ((SaisieHabillageModule)this.Module).EstDepuisMiseBt.ReadOnlyToRightType()), this.GroupeUtiliseDetailRightType);
            }
        }

        /// <summary>Gets le type d'accès à la doccumnentation de detention de droit tiré bouchée.</summary>
        /// <returns>Le type de droits de la zone detention droit tiré bouchée.</returns>
        [DependOn("ProduitUtiliseId")]
        public RightType DetentionDroitTireBoucheRightType
        {
            get
            {
                SaisieHabillageModule _saisieHabillageModule = this.Module as SaisieHabillageModule;
                RightType rightType = RightType.Invisible;
                if (_saisieHabillageModule != null)
                {
                    // tâche 16823 on donne acces a la detention de droit, meme en mode mise en bouteille, si le parametre paiement en mise en bouteille est a Oui. on affiche la zone 
                    rightType = (_saisieHabillageModule.EstDossierAvecCapsuleAVis() && _saisieHabillageModule.EstEntrFiscPaiementApposition()) || (_saisieHabillageModule.EstPaiementMiseBt != null && (bool)_saisieHabillageModule.EstPaiementMiseBt) ? RightType.ReadWrite : RightType.Invisible;

                    // fin tâche 16823.
                    rightType = RightTypeHelper.GetMoreRestritive(rightType, (this.ProduitUtilise == null).ReadOnlyToRightType());
                    rightType = RightTypeHelper.GetMoreRestritive(rightType, this.GroupeUtiliseDetailRightType);
                }

                return rightType;
            }
        }

        /// <summary>Gets le type d'accès au client produit habillé en saisie pour le détail produit habillé.</summary>
        /// <returns>Le type d'accès à la zone client pour le produit habillé.</returns>
        /// <remarks>définition du client habillé dans la nomenc conso dans le cas d'un paiement en mise en bouteille.</remarks>
        [DependOn("ProduitHabilleId")]
        public RightType ClientHabilleRightType
        {
            get
            {
                return VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.ClientTiersBanalisation).VisibilityToRightType().GetMoreRestritive((bool)this.NomencHabilleClientReadOnly == true ? RightType.ReadOnly : RightType.ReadWrite);
            }
        }

        /// <summary>Gets le type d'accès à la saisie de la quantité du produit habillé en fonction du produit saisie.</summary>
        /// <returns>Le type de droit de la zone QtHabille.</returns>
        [DependOn("ProduitHabilleId")]
        public RightType QtHabilleRightType
        {
            get
            {
                return (this.ProduitHabille == null).ReadOnlyToRightType();
            }
        }

        /// <summary>Gets le type d'accès au choix du produit habillé en saisie pour le détail produit habillé.</summary>
        /// <value>Le type d'accès à la zone produit habillé.</value>
        /// <remarks>pour le cas de l'habillage de type Otri on interdit la saisie du produit habillé car l'info est envoyé par le client de l'OTRI.</remarks>
        public RightType ProduitHabilleRightType
        {
            get
            {
                return EnumerableHelper.IsNullOrEmpty(((HabillageView)this.ParentView).NrOrdreFabrication) ? RightType.ReadWrite : RightType.ReadOnly;
            }
        }

        /// <summary>GetsLe volume du produit en Colis ou En Quantité.</summary>
        /// <returns>Volume du produit.</returns>
        [DependOn("CondiUtiliseId")]
        [DependOn("QtHabille")]
        public decimal VolHabille
        {
            get
            {
                BusinessResult businessResult;
                return StockRules.ConvQtStockVersVolume(this.QtHabille.Value, !string.IsNullOrEmpty(this.UniteStockHabilleId) ? this.UniteStockHabilleId : StockCst.UniteStockCode.Quantite, this.CondiUtilise != null ? this.CondiUtilise.Volume : 0m, this.CondiUtilise != null ? this.CondiUtilise.Code : null, this.EmbalHabille != null ? this.EmbalHabille.QtColis : 0, this.EmbalHabille != null ? this.EmbalHabille.Code : null, out businessResult);
            }
        }

        /// <summary>Gets le type d'accès au controle des informations de l'étape habillage de la nomenc conso.</summary>
        /// <returns>Le type de droits de la zone.</returns>
        [DependOn("ProduitHabilleId")]
        public RightType NomencHabilleRightType
        {
            get
            {
                RightType res = VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.ResultatComptable).Visible.VisibilityToRightType();
                res = res.GetMoreRestritive(GuidHelper.IsNullOrEmpty(this.ProduitHabilleId).ReadOnlyToRightType());
                if (res == RightType.ReadWrite)
                {
                    res = res.GetMoreRestritive(this.NomencHabilleReadOnly.ReadOnlyToRightType());
                }

                return res;
            }
        }

        /// <summary>Gets une valeur indiquant la visibilité du commentaire de l'ordre.</summary>
        /// <value>La visibilite du commentaire de l'ordre d'habillage.</value>
        public static Visibility CommentaireOrdreVisibilite
        {
            get
            {
                return InfosAppliUIContext.DefaultContext.EstAppliEspagne ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>(ESP) Mise a jour du prix habillée à partir du prix revient du produit à´habiller si la valorisation du stock est à Oui et le type de valorisation est à Prix de revient.</summary>
        private void MAJPrixUnitaire()
        {
            if (this.ParamStock != null && this.ParamStock.ValorisationStock && this.ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.PrixRevient && this.ProduitUtilise != null)
            {
                this.PuHabille = PrixRevientUIService.RecupererPrixRevient(this.ProduitUtilise.Id, this.ProduitUtilise.TypeProduitId, ((HabillageView)this.ParentView).DepotId, ((HabillageView)this.ParentView).SocieteId, this.CondiUtiliseId, this.MillesimeUtiliseId, this.CuveeUtiliseId, ParametreCst.EtatFiscalLogeCode.Aucun, this.ProduitUtilise, this.FamArtUtilise, this.VinAlcUtilise);
            }
        }

        /// <summary>Gets or sets the appositionmodeid value.</summary>
        /// <value>The appositionmodeid value.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string AppositionModeId
        {
            get { return this.GetValue(AppositionModeIdProperty); }
            set { this.SetValue(AppositionModeIdProperty, value); }
        }

        /// <summary>Gets or sets the appositionseule value.</summary>
        /// <value>The appositionseule value.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? AppositionSeule
        {
            get { return this.GetValue(AppositionSeuleProperty); }
            set { this.SetValue(AppositionSeuleProperty, value); }
        }

        /// <summary>Gets or sets the capsuleid value.</summary>
        /// <value>The capsuleid value.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid? CapsuleId
        {
            get { return this.GetValue(CapsuleIdProperty); }
            set { this.SetValue(CapsuleIdProperty, value); }
        }

        /// <summary>Gets or sets the capsulelotid value.</summary>
        /// <value>The capsulelotid value.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid? CapsuleLotId
        {
            get { return this.GetValue(CapsuleLotIdProperty); }
            set { this.SetValue(CapsuleLotIdProperty, value); }
        }

        /// <summary>Gets or sets the clientid value.</summary>
        /// <value>The clientid value.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid? ClientId
        {
            get { return this.GetValue(ClientIdProperty); }
            set { this.SetValue(ClientIdProperty, value); }
        }

        /// <summary>Gets or sets the condihabilleid value.</summary>
        /// <value>The condihabilleid value.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid CondiHabilleId
        {
            get { return this.GetValue(CondiHabilleIdProperty); }
            set { this.SetValue(CondiHabilleIdProperty, value); }
        }

        /// <summary>Gets or sets the condiutiliseid value.</summary>
        /// <value>The condiutiliseid value.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid CondiUtiliseId
        {
            get { return this.GetValue(CondiUtiliseIdProperty); }
            set { this.SetValue(CondiUtiliseIdProperty, value); }
        }

        /// <summary>Gets or sets the cuveeutiliseid value.</summary>
        /// <value>The cuveeutiliseid value.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid? CuveeUtiliseId
        {
            get { return this.GetValue(CuveeUtiliseIdProperty); }
            set { this.SetValue(CuveeUtiliseIdProperty, value); }
        }

        /// <summary>Gets or sets the emplacementhabilleid value.</summary>
        /// <value>The emplacementhabilleid value.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid? EmplacementHabilleId
        {
            get { return this.GetValue(EmplacementHabilleIdProperty); }
            set { this.SetValue(EmplacementHabilleIdProperty, value); }
        }

        /// <summary>Gets or sets the emplacementutiliseid value.</summary>
        /// <value>The emplacementutiliseid value.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid? EmplacementUtiliseId
        {
            get { return this.GetValue(EmplacementUtiliseIdProperty); }
            set { this.SetValue(EmplacementUtiliseIdProperty, value); }
        }

        /// <summary>Gets or sets the id value.</summary>
        /// <value>The id value.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get { return this.GetValue(IdProperty); }
            set { this.SetValue(IdProperty, value); }
        }
    }
}
