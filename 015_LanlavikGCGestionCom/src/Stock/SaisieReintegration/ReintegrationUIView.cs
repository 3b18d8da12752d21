namespace Lanlavik.GC.GestionCom.Stock.SaisieReintegration {
    using System;
    using Lanlavik;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Configuration;
    using Lanlavik.Data.Linq;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.GC.GestionCom.Produits;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class ReintegrationUIView : EntityViewBase<ReintegrationUI> {
        
        /// <summary>
        /// Instance de la vue
        /// </summary>
        public static readonly EntityInstanceProperty<ReintegrationUI, ReintegrationUIView> ReintegrationUIViewInstance = new EntityInstanceProperty<ReintegrationUI, ReintegrationUIView>();
        
        /// <summary>
        /// Propriété "Commentaire" de la vue
        /// </summary>
        public static readonly EntityValueProperty<ReintegrationUI, ReintegrationUIView, string> CommentaireProperty = new EntityValueProperty<ReintegrationUI, ReintegrationUIView, string>("Commentaire");
        
        /// <summary>
        /// Propriété "MoisPaiementTaxeOrigineUI" de la vue
        /// </summary>
        public static readonly EntityValueProperty<ReintegrationUI, ReintegrationUIView, System.Nullable<System.DateTime>> MoisPaiementTaxeOrigineUIProperty = new EntityValueProperty<ReintegrationUI, ReintegrationUIView, System.Nullable<System.DateTime>>("MoisPaiementTaxeOrigineUI");
        
        /// <summary>
        /// Propriété "Reintegration" de la vue
        /// </summary>
        public static readonly EntityReferenceProperty<ReintegrationUI, ReintegrationUIView, Reintegration, ReintegrationView> ReintegrationProperty = new EntityReferenceProperty<ReintegrationUI, ReintegrationUIView, Reintegration, ReintegrationView>("Reintegration");
        
        public ReintegrationUIView() : 
                base() {
            ReintegrationUIView.ReintegrationUIViewInstance.SetDefaultValues += new System.EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<ReintegrationUI, ReintegrationUIView>>(this.ReintegrationUIViewInstance_SetDefaultValues);
            MoisPaiementTaxeOrigineUIProperty.Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<ReintegrationUI, ReintegrationUIView, System.Nullable<System.DateTime>>>(this.MoisPaiementTaxeOrigineUIProperty_Changing);
            StockProduitView.ProduitKeyProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView, Lanlavik.Data.EntityKey>>(this.ProduitKeyProperty_Changed);
            ReintegrationView.DetentionDroitIdProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Reintegration, ReintegrationView, string>>(this.DetentionDroitIdProperty_Changed);
        }
        
        private void DetentionDroitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Reintegration, ReintegrationView, string> e) {
            this.MoisPaiementTaxeOrigineUI = default(System.Nullable<System.DateTime>);
        }
        
        private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView, Lanlavik.Data.EntityKey> e) {
            if (((System.String.Equals(this.Reintegration.DetentionDroitId, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.DetentionDroitCode.Acquitte, System.StringComparison.OrdinalIgnoreCase) 
                        || (this.Reintegration.PreleveEnAcquitte.HasValue 
                        && this.Reintegration.PreleveEnAcquitte.Value)))) {
                e.EntityView.DetentionDroitId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.DetentionDroitCode.Acquitte;
            }
            else {
                e.EntityView.DetentionDroitId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.DetentionDroitCode.Suspendu;
            }
        }
        
        private void MoisPaiementTaxeOrigineUIProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ReintegrationUI, ReintegrationUIView, System.Nullable<System.DateTime>> e) {
            if (e.ProposedValue.HasValue) {
                if (!DateHelper.SqlDateTimeValidate(e.ProposedValue.Value)) {
                    e.BusinessResult.AddError(Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursCommunes.DateIncorrecte, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursCommunes.DateIncorrecte);
                    return;
                }
            }
            if (!e.EntityView.Reintegration.IsEditing) {
                e.EntityView.Reintegration.BeginEdit();
            }
            e.EntityView.Reintegration.MoisPaiementTaxe = e.ProposedValue;
        }
        
        private void ReintegrationUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ReintegrationUI, ReintegrationUIView> e) {
            e.NewEntity.Reintegration = new Reintegration();
            e.NewEntity.MoisPaiementTaxeOrigineUI = default(System.Nullable<System.DateTime>);
        }
        
        [Lanlavik.Data.DependOnAttribute("Reintegration.Details.CurrentPosition")]
        [Lanlavik.Data.DependOnAttribute("Reintegration.Details.CurrentItem.Produit.Id")]
        public string LibelleArticle {
            get {
                string libelleArticle = string.Empty;
                if (((this.Reintegration.Details.CurrentItem != null) 
                            && ((this.Reintegration.Details.CurrentItem.Produit != null) 
                            && (GuidHelper.IsNullOrEmpty(this.Reintegration.Details.CurrentItem.Produit.Id) == false)))) {
                    BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit> produitByIdResult = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitDataProvider>(Lanlavik.GC.GestionCom.Produits.ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(this.Reintegration.Details.CurrentItem.Produit.Id);
                    if ((this.CheckBusinessResult(produitByIdResult) 
                                && (produitByIdResult.Value != null))) {
                        libelleArticle = produitByIdResult.Value.LibCourt;
                    }
                }
                return libelleArticle;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire {
            get {
                return this.GetValue(CommentaireProperty);
            }
            set {
                this.SetValue(CommentaireProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> MoisPaiementTaxeOrigineUI {
            get {
                return this.GetValue(MoisPaiementTaxeOrigineUIProperty);
            }
            set {
                this.SetValue(MoisPaiementTaxeOrigineUIProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ReintegrationView Reintegration {
            get {
                return this.GetValue(ReintegrationProperty);
            }
        }
    }
}
