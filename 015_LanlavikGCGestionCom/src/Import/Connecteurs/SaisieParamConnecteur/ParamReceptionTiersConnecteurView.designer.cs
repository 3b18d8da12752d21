namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur
{
    
    
    /// <summary>
    /// Classe ParamReceptionTiersConnecteurView représentant la vue pour l'entité ParamReceptionTiersConnecteur.
    /// </summary>
    public class ParamReceptionTiersConnecteurView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamReceptionTiersConnecteur>
    {
        
        /// <summary>
        /// Propriété de l'instance de la vue pour l'entité ParamReceptionTiersConnecteur.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamReceptionTiersConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamReceptionTiersConnecteurView> ParamReceptionTiersConnecteurViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamReceptionTiersConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamReceptionTiersConnecteurView>();
        
        /// <summary>
        /// Propriété ParamReceptionTiersConnecteurView.FamilleClientId représentant la pseudo-propriété ParamReceptionTiersConnecteur.FamilleClientId de l'entité ParamReceptionTiersConnecteur.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamReceptionTiersConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamReceptionTiersConnecteurView, global::System.Guid> FamilleClientIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamReceptionTiersConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamReceptionTiersConnecteurView, global::System.Guid>("FamilleClientId");
        
        /// <summary>
        /// Propriété ParamReceptionTiersConnecteurView.FamilleFournisseurId représentant la pseudo-propriété ParamReceptionTiersConnecteur.FamilleFournisseurId de l'entité ParamReceptionTiersConnecteur.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamReceptionTiersConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamReceptionTiersConnecteurView, global::System.Nullable<global::System.Guid>> FamilleFournisseurIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamReceptionTiersConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamReceptionTiersConnecteurView, global::System.Nullable<global::System.Guid>>("FamilleFournisseurId");
        
        /// <summary>
        /// Propriété ParamReceptionTiersConnecteurView.ReceptionnerTousLesClients représentant la pseudo-propriété ParamReceptionTiersConnecteur.ReceptionnerTousLesClients de l'entité ParamReceptionTiersConnecteur.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamReceptionTiersConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamReceptionTiersConnecteurView, global::System.Nullable<bool>> ReceptionnerTousLesClientsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.ParamReceptionTiersConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ParamReceptionTiersConnecteurView, global::System.Nullable<bool>>("ReceptionnerTousLesClients");
        
        public ParamReceptionTiersConnecteurView() {
            ParamReceptionTiersConnecteurViewInstance.SetDefaultValues += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<ParamReceptionTiersConnecteur, ParamReceptionTiersConnecteurView>>(ParamReceptionTiersConnecteurViewInstance_SetDefaultValues);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<ParamReceptionTiersConnecteur, ParamReceptionTiersConnecteurView, System.Guid>)(FamilleClientIdProperty)).Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<ParamReceptionTiersConnecteur, ParamReceptionTiersConnecteurView, System.Guid>>(FamilleClientIdProperty_Changing);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<ParamReceptionTiersConnecteur, ParamReceptionTiersConnecteurView, System.Nullable<System.Guid>>)(FamilleFournisseurIdProperty)).Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<ParamReceptionTiersConnecteur, ParamReceptionTiersConnecteurView, System.Nullable<System.Guid>>>(FamilleFournisseurIdProperty_Changing);
        }
        private void ParamReceptionTiersConnecteurViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<ParamReceptionTiersConnecteur, ParamReceptionTiersConnecteurView> e) {
            e.NewEntity.ReceptionnerTousLesClients = false;
            Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers> paramGenTiersBusinessResult = base.Module.InstanceFor<Lanlavik.GC.GestionCom.Tiers.ParamGenTiersUIService>().DonnerElement();
            if (base.CheckBusinessResult(paramGenTiersBusinessResult) && (paramGenTiersBusinessResult.Value != null)) {
                Lanlavik.GC.GestionCom.Import.Connecteurs.ConnecteurRules.InitialiserFamillesTiers(e.NewEntity, paramGenTiersBusinessResult.Value);
            }
        }
        
        /// <summary>
        /// Evenement: modification de FamilleFournisseurId
        /// </summary>
        private void FamilleFournisseurIdProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<ParamReceptionTiersConnecteur, ParamReceptionTiersConnecteurView, System.Nullable<System.Guid>> e) {
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(e.ProposedValue)) {
                Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Tiers.FamilleTiers> chargerFamilleTiersBA = base.Module.InstanceFor<Lanlavik.GC.GestionCom.Tiers.FamTiersUIService>().DonnerElement(e.ProposedValue.Value);
                if (base.CheckBusinessResult(chargerFamilleTiersBA) && (chargerFamilleTiersBA.Value != null)) {
                    if (Lanlavik.StringHelper.IsNullOrEmpty(chargerFamilleTiersBA.Value.CompteFournisseur) && !Lanlavik.GuidHelper.IsNullOrEmpty(e.ProposedValue)) {
                        e.BusinessResult.AddError(() => e.EntityView.FamilleFournisseurId, Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.Connecteur.CompteCentralisateurObligatoire);
                    }
                }
            }
        }
        
        /// <summary>
        /// Evenement: modification de FamilleClientId
        /// </summary>
        private void FamilleClientIdProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<ParamReceptionTiersConnecteur, ParamReceptionTiersConnecteurView, System.Guid> e) {
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(e.ProposedValue)) {
                Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Tiers.FamilleTiers> chargerFamilleTiersBA = base.Module.InstanceFor<Lanlavik.GC.GestionCom.Tiers.FamTiersUIService>().DonnerElement(e.ProposedValue);
                if (base.CheckBusinessResult(chargerFamilleTiersBA) && (chargerFamilleTiersBA.Value != null)) {
                    if (Lanlavik.StringHelper.IsNullOrEmpty(chargerFamilleTiersBA.Value.CompteClient) && !Lanlavik.GuidHelper.IsNullOrEmpty(e.ProposedValue)) {
                        e.BusinessResult.AddError(() => e.EntityView.FamilleClientId, Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.Connecteur.CompteCentralisateurObligatoire);
                    }
                }
            }
        }
        
        /// <summary>
        /// Propriété pseudo-pseudo-propriété de l'entité ParamReceptionTiersConnecteur (représentée ici par ParamReceptionTiersConnecteurView.FamilleClientId).
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid FamilleClientId {
            get {
                return base.GetValue(FamilleClientIdProperty);
            }
            set {
                base.SetValue(FamilleClientIdProperty, value);
            }
        }
        
        /// <summary>
        /// Propriété pseudo-pseudo-propriété de l'entité ParamReceptionTiersConnecteur (représentée ici par ParamReceptionTiersConnecteurView.FamilleFournisseurId).
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Guid> FamilleFournisseurId {
            get {
                return base.GetValue(FamilleFournisseurIdProperty);
            }
            set {
                base.SetValue(FamilleFournisseurIdProperty, value);
            }
        }
        
        /// <summary>
        /// Propriété pseudo-pseudo-propriété de l'entité ParamReceptionTiersConnecteur (représentée ici par ParamReceptionTiersConnecteurView.ReceptionnerTousLesClients).
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<bool> ReceptionnerTousLesClients {
            get {
                return base.GetValue(ReceptionnerTousLesClientsProperty);
            }
            set {
                base.SetValue(ReceptionnerTousLesClientsProperty, value);
            }
        }
    }
}
