#pragma warning disable 1591
using System;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage {
    
    
    /// <summary>
    /// Entity view base class for Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiser
    /// </summary>
    public class ElementAColiserView : Lanlavik.Windows.Data.EntityViewBase<ElementAColiser> {
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.QteRestante property
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ElementAColiser>.ViewValueProperty<ElementAColiserView, System.Nullable<double>> QteRestanteProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ElementAColiser>.ViewValueProperty<ElementAColiserView, System.Nullable<double>>("QteRestante", default(System.Nullable<double>));
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.QtePanachee property
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ElementAColiser>.ViewValueProperty<ElementAColiserView, double> QtePanacheeProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ElementAColiser>.ViewValueProperty<ElementAColiserView, double>("QtePanachee");
        
        private Lanlavik.GC.GestionCom.Produits.ProduitBase _produitCourant;
        
        static ElementAColiserView() {
            QtParColisProperty.FilterChar = "-";
            QtParColisProperty.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.IncludedAnywhere;
            ElementAColiserViewInstance.Validating+= ElementAColiserViewInstance_Validating;
            QtParColisProperty.Changing+= QtParColisProperty_Changing;
            ProduitIdProperty.Changed+= ProduitIdProperty_Changed;
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        public ElementAColiserView() {
        }
        
        private static void ProduitIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<ElementAColiser, ElementAColiserView, System.Nullable<System.Guid>> e) {
            if (Lanlavik.GuidHelper.IsNullOrEmpty(e.EntityView.DocDetailId)) {
                e.EntityView.QtParColis = ((double)(1));
            }
        }
        
        private static void QtParColisProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<ElementAColiser, ElementAColiserView, double?> e) {
            if ((!Lanlavik.GuidHelper.IsNullOrEmpty(e.EntityView.ProduitId) 
                        && (Lanlavik.GuidHelper.IsNullOrEmpty(e.EntityView.DocDetailId) 
                        && (e.ProposedValue > 0)))) {
                Lanlavik.Data.BusinessResult result;
                Lanlavik.GC.GestionCom.Produits.Produit produit = e.EntityView.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitUIService>(Lanlavik.GC.GestionCom.Produits.ProduitUIService.DefaultDescription).DonnerElement(e.EntityView.ProduitId.Value, out result);
                e.EntityView.ThrowBusinessResult(result);
                if (!string.IsNullOrEmpty(produit.UniteStockId)) {
                    e.BusinessResult.AddWarning(()=>e.EntityView.Entity.QtParColis, Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.Colisage.StockArticleCadeau, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.Colisage.StockArticleCadeau);
                }
            }
        }
        
        private static void ElementAColiserViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<ElementAColiser, ElementAColiserView> e) {
            if (Lanlavik.GuidHelper.IsNullOrEmpty(e.EntityView.ProduitId)) {
                e.BusinessResult.AddError(()=>e.EntityView.ProduitId, Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.Colisage.ProduitObligatoire, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.Colisage.ProduitObligatoire);
            }
        }

        [Lanlavik.Data.DependOnAttribute("ProduitId")]
        public string ProduitCode {
            get {
                string codeProduit = string.Empty;
                if (ProduitId.HasValue) {
                    Lanlavik.Data.BusinessResult result;
                    Lanlavik.GC.GestionCom.Produits.ProduitBase produitBase = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitBaseUIService>(Lanlavik.GC.GestionCom.Produits.ProduitBaseUIService.DefaultDescription).DonnerProduitBaseInfosParId(ProduitId.Value, Lanlavik.GC.GestionCom.Produits.ProduitBaseChargementEnum.Aucun, out result);
                    this.ThrowBusinessResult(result);
                    if ((produitBase != null)) {
                        codeProduit = produitBase.Code;
                    }
                }
                return codeProduit;
            }
        }
        
        [Lanlavik.Data.DependOnAttribute("ProduitCourant.Id")]
        public string ProduitLibelle {
            get {
                string libelle = string.Empty;
                if ((ProduitCourant != null)) {
                    libelle = ProduitCourant.LibCourt;
                }
                return libelle;
            }
        }
        
        [Lanlavik.Data.DependOnAttribute("ProduitCourant.Id")]
        [Lanlavik.Data.DependOnAttribute("QtParColis")]
        public string IconeTypeProduit {
            get {
                string nomIcone = string.Empty;
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(this.ProduitId)) {
                    if ((this.QtParColis > 0)) {
                        if (!Lanlavik.GuidHelper.IsNullOrEmpty(DocDetailId)) {
                            nomIcone = "IconeCarton";
                        }
                        else {
                            nomIcone = "IconePaquetCadeau";
                        }
                    }
                    else {
                        if (!Lanlavik.GuidHelper.IsNullOrEmpty(DocDetailId)) {
                            if ((ProduitCourant != null)) {
                                if ((ProduitCourant.TypeProduitId == Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.COMMERCIALISABLE)) {
                                    nomIcone = Lanlavik.Runtime.InteropServices.NativeIcons.BitmapToVectorial(Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.NomIconeArticle);
                                }
                                else {
                                    if ((ProduitCourant.TypeProduitId == Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.COLIS_COMPOSE)) {
                                        nomIcone = "IconePanierCompose";
                                    }
                                    else {
                                        if ((ProduitCourant.TypeProduitId == Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.ArticleLigne)) {
                                            nomIcone = "IconeCommentaire";
                                        }
                                        else {
                                            if ((ProduitCourant.TypeProduitId == Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.CAPSULE)) {
                                                nomIcone = "IconeCapsuleFiscale";
                                            }
                                            else {
                                                if ((ProduitCourant.TypeProduitId == Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.EMBALLAGE)) {
                                                    nomIcone = "IconeCarton";
                                                }
                                                else {
                                                    if ((ProduitCourant.TypeProduitId == Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.CONDITIONNEMENT)) {
                                                        if ((Lanlavik.GC.Common.InfosAppliUIContext.DefaultContext.ApplicationGC == Lanlavik.GC.Common.CommonCst.LogicielGC.GestionCom_plus)) {
                                                            nomIcone = "IconeBouteilleNeutre";
                                                        }
                                                        else {
                                                            nomIcone = "IconeSachetVide";
                                                        }
                                                    }
                                                    else {
                                                        if ((ProduitCourant.TypeProduitId == Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.PALETTE)) {
                                                            nomIcone = "IconePalette";
                                                        }
                                                        else {
                                                            nomIcone = "";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else {
                            if (Lanlavik.GuidHelper.IsNullOrEmpty(DocDetailId)) {
                                nomIcone = "IconePaquetCadeau";
                            }
                        }
                    }
                }
                else {
                    if (Lanlavik.GuidHelper.IsNullOrEmpty(DocDetailId)) {
                        nomIcone = "IconePaquetCadeau";
                    }
                }
                return nomIcone;
            }
        }
        
        public System.Nullable<double> QteRestante {
            get {
                return this.GetValue<Nullable<double>>(QteRestanteProperty);
            }
            set {
                this.SetValue<Nullable<double>>(QteRestanteProperty, value);
            }
        }
        
        public double QtePanachee {
            get {
                return this.GetValue<double>(QtePanacheeProperty);
            }
            set {
                this.SetValue<double>(QtePanacheeProperty, value);
            }
        }
        
        /// <summary>
        /// Right type of the barre de navigation du detail des produits
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("DocDetailId")]
        public Lanlavik.Rights.RightType BoutonsNavigateurRightType {
            get {
                if (Lanlavik.GuidHelper.IsNullOrEmpty(DocDetailId)) {
                    return Lanlavik.Rights.RightType.Visible;
                }
                return Lanlavik.Rights.RightType.Input;
            }
        }
        
        /// <summary>
        /// Right type of the panel du code produit
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("DocDetailId")]
        public Lanlavik.Rights.RightType ProduitRightType {
            get {
                if (Lanlavik.GuidHelper.IsNullOrEmpty(DocDetailId)) {
                    return Lanlavik.Rights.RightType.Visible;
                }
                return Lanlavik.Rights.RightType.Display;
            }
        }
        
        /// <summary>
        /// Right type of the quantite par colis
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("ProduitId")]
        public Lanlavik.Rights.RightType QtParColisRightType {
            get {
                if (Lanlavik.GuidHelper.IsNullOrEmpty(this.ProduitId)) {
                    return Lanlavik.Rights.RightType.Display;
                }
                return Lanlavik.Rights.RightType.Visible;
            }
        }
        
        [Lanlavik.Data.DependOnAttribute("LotId")]
        public string CodeLot {
            get {
                string codeLot = string.Empty;
                if ((!Lanlavik.GuidHelper.IsNullOrEmpty(LotId) && (Module != null))) {
                    Lanlavik.Data.BusinessResult result;
                    Lanlavik.GC.GestionCom.Produits.Lot lot = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.LotUIService>(Lanlavik.GC.GestionCom.Produits.LotUIService.DefaultDescription).DonnerElement(LotId.Value, out result);
                    this.ThrowBusinessResult(result);
                    if ((lot != null)) {
                        codeLot = lot.NrLot;
                    }
                }
                return codeLot;
            }
        }
        
        /// <summary>
        /// Produit courant
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("ProduitId")]
        public Lanlavik.GC.GestionCom.Produits.ProduitBase ProduitCourant {
            get {
                if ((Module != null)) {
                    if (ProduitId.HasValue) {
                        if (((_produitCourant == null) 
                                    || !Lanlavik.GuidHelper.IsEqual(_produitCourant.Id, ProduitId))) {
                            Lanlavik.Data.BusinessResult result;
                            _produitCourant = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitBaseUIService>(Lanlavik.GC.GestionCom.Produits.ProduitBaseUIService.DefaultDescription).DonnerProduitBaseInfosParId(ProduitId.Value, Lanlavik.GC.GestionCom.Produits.ProduitBaseChargementEnum.CaracteristiquesProduit, out result);
                            this.ThrowBusinessResult(result);
                        }
                        return _produitCourant;
                    }
                }
                return null;
            }
        }
        
        #region Details of generated code
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.ElementAColiserViewInstance
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView> ElementAColiserViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, ElementAColiserView>();
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.Id property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Guid>("Id");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.ColisageId property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Guid> ColisageIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Guid>("ColisageId");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.ColisageDetailId property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Guid> ColisageDetailIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Guid>("ColisageDetailId");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.DocDetailId property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<System.Guid>> DocDetailIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<System.Guid>>("DocDetailId");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.DocumentId property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Guid> DocumentIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Guid>("DocumentId");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.NbColis property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<int>> NbColisProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<int>>("NbColis");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.ProduitId property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<System.Guid>> ProduitIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<System.Guid>>("ProduitId");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.LotId property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<System.Guid>> LotIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<System.Guid>>("LotId");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.QtParColis property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<double>> QtParColisProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<double>>("QtParColis");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.LibSubst property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, string> LibSubstProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, string>("LibSubst");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.EmballageId property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Guid> EmballageIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Guid>("EmballageId");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.ConditionnementId property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Guid> ConditionnementIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Guid>("ConditionnementId");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.Quantite property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<double>> QuantiteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<double>>("Quantite");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.TypeComposition property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, string> TypeCompositionProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, string>("TypeComposition");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.PoidsNet property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<double>> PoidsNetProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<double>>("PoidsNet");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.PoidsBrut property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<double>> PoidsBrutProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<double>>("PoidsBrut");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.GTIN property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, string> GTINProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, string>("GTIN");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.Volume property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<decimal>> VolumeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<decimal>>("Volume");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.QuantiteEq75 property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<decimal>> QuantiteEq75Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<decimal>>("QuantiteEq75");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.DLUO property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<System.DateTime>> DLUOProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<System.DateTime>>("DLUO");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.DLC property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<System.DateTime>> DLCProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<System.DateTime>>("DLC");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.LibarId property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<int>> LibarIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<int>>("LibarId");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.ArtAssEnId property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<int>> ArtAssEnIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<int>>("ArtAssEnId");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.CapaciteTheorique property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<double>> CapaciteTheoriqueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<double>>("CapaciteTheorique");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.NrOrdre property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<int>> NrOrdreProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<int>>("NrOrdre");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.EstColisageManuel property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<bool>> EstColisageManuelProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<bool>>("EstColisageManuel");
        
        /// <summary>
        /// Description of the Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView.TareEmballage property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<decimal>> TareEmballageProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Expeditions.ElementAColiser, Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage.ElementAColiserView, System.Nullable<decimal>>("TareEmballage");
        
        /// <summary>
        /// Id (guid) of the object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id {
            get {
                return this.GetValue<System.Guid>(IdProperty);
            }
            set {
                this.SetValue<System.Guid>(IdProperty, value);
            }
        }
        
        /// <summary>
        /// Id (guid) of the Colisage
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ColisageId {
            get {
                return this.GetValue<System.Guid>(ColisageIdProperty);
            }
            set {
                this.SetValue<System.Guid>(ColisageIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ColisageDetailId {
            get {
                return this.GetValue<System.Guid>(ColisageDetailIdProperty);
            }
            set {
                this.SetValue<System.Guid>(ColisageDetailIdProperty, value);
            }
        }
        
        /// <summary>
        /// Id (guid) of the DocDetail
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> DocDetailId {
            get {
                return this.GetValue<Nullable<System.Guid>>(DocDetailIdProperty);
            }
            set {
                this.SetValue<Nullable<System.Guid>>(DocDetailIdProperty, value);
            }
        }
        
        /// <summary>
        /// Id (guid) of the Document
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DocumentId {
            get {
                return this.GetValue<System.Guid>(DocumentIdProperty);
            }
            set {
                this.SetValue<System.Guid>(DocumentIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NbColis {
            get {
                return this.GetValue<Nullable<int>>(NbColisProperty);
            }
            set {
                this.SetValue<Nullable<int>>(NbColisProperty, value);
            }
        }
        
        /// <summary>
        /// Id (guid) of the Produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> ProduitId {
            get {
                return this.GetValue<Nullable<System.Guid>>(ProduitIdProperty);
            }
            set {
                this.SetValue<Nullable<System.Guid>>(ProduitIdProperty, value);
            }
        }
        
        /// <summary>
        /// Id (guid) of the Lot
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> LotId {
            get {
                return this.GetValue<Nullable<System.Guid>>(LotIdProperty);
            }
            set {
                this.SetValue<Nullable<System.Guid>>(LotIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> QtParColis {
            get {
                return this.GetValue<Nullable<double>>(QtParColisProperty);
            }
            set {
                this.SetValue<Nullable<double>>(QtParColisProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibSubst {
            get {
                return this.GetValue<string>(LibSubstProperty);
            }
            set {
                this.SetValue<string>(LibSubstProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid EmballageId {
            get {
                return this.GetValue<System.Guid>(EmballageIdProperty);
            }
            set {
                this.SetValue<System.Guid>(EmballageIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ConditionnementId {
            get {
                return this.GetValue<System.Guid>(ConditionnementIdProperty);
            }
            set {
                this.SetValue<System.Guid>(ConditionnementIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> Quantite {
            get {
                return this.GetValue<Nullable<double>>(QuantiteProperty);
            }
            set {
                this.SetValue<Nullable<double>>(QuantiteProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TypeComposition {
            get {
                return this.GetValue<string>(TypeCompositionProperty);
            }
            set {
                this.SetValue<string>(TypeCompositionProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> PoidsNet {
            get {
                return this.GetValue<Nullable<double>>(PoidsNetProperty);
            }
            set {
                this.SetValue<Nullable<double>>(PoidsNetProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> PoidsBrut {
            get {
                return this.GetValue<Nullable<double>>(PoidsBrutProperty);
            }
            set {
                this.SetValue<Nullable<double>>(PoidsBrutProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string GTIN {
            get {
                return this.GetValue<string>(GTINProperty);
            }
            set {
                this.SetValue<string>(GTINProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> Volume {
            get {
                return this.GetValue<Nullable<decimal>>(VolumeProperty);
            }
            set {
                this.SetValue<Nullable<decimal>>(VolumeProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> QuantiteEq75 {
            get {
                return this.GetValue<Nullable<decimal>>(QuantiteEq75Property);
            }
            set {
                this.SetValue<Nullable<decimal>>(QuantiteEq75Property, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DLUO {
            get {
                return this.GetValue<Nullable<System.DateTime>>(DLUOProperty);
            }
            set {
                this.SetValue<Nullable<System.DateTime>>(DLUOProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DLC {
            get {
                return this.GetValue<Nullable<System.DateTime>>(DLCProperty);
            }
            set {
                this.SetValue<Nullable<System.DateTime>>(DLCProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> LibarId {
            get {
                return this.GetValue<Nullable<int>>(LibarIdProperty);
            }
            set {
                this.SetValue<Nullable<int>>(LibarIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> ArtAssEnId {
            get {
                return this.GetValue<Nullable<int>>(ArtAssEnIdProperty);
            }
            set {
                this.SetValue<Nullable<int>>(ArtAssEnIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> CapaciteTheorique {
            get {
                return this.GetValue<Nullable<double>>(CapaciteTheoriqueProperty);
            }
            set {
                this.SetValue<Nullable<double>>(CapaciteTheoriqueProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NrOrdre {
            get {
                return this.GetValue<Nullable<int>>(NrOrdreProperty);
            }
            set {
                this.SetValue<Nullable<int>>(NrOrdreProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstColisageManuel {
            get {
                return this.GetValue<Nullable<bool>>(EstColisageManuelProperty);
            }
            set {
                this.SetValue<Nullable<bool>>(EstColisageManuelProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> TareEmballage {
            get {
                return this.GetValue<Nullable<decimal>>(TareEmballageProperty);
            }
            set {
                this.SetValue<Nullable<decimal>>(TareEmballageProperty, value);
            }
        }
        #endregion
    }
}
#pragma warning restore 1591
