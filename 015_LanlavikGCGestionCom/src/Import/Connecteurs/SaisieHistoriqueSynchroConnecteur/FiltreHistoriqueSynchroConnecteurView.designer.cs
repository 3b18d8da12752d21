namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur
{
    
    
    /// <summary>
    /// Classe FiltreHistoriqueSynchroConnecteurView représentant la vue pour l'entité FiltreHistoriqueSynchroConnecteur.
    /// </summary>
    public class FiltreHistoriqueSynchroConnecteurView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreHistoriqueSynchroConnecteur>
    {
        
        /// <summary>
        /// Propriété de l'instance de la vue pour l'entité FiltreHistoriqueSynchroConnecteur.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreHistoriqueSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.FiltreHistoriqueSynchroConnecteurView> FiltreHistoriqueSynchroConnecteurViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreHistoriqueSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.FiltreHistoriqueSynchroConnecteurView>();
        
        /// <summary>
        /// Propriété FiltreHistoriqueSynchroConnecteurView.ConnecteurId représentant la pseudo-propriété FiltreHistoriqueSynchroConnecteur.ConnecteurId de l'entité FiltreHistoriqueSynchroConnecteur.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreHistoriqueSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.FiltreHistoriqueSynchroConnecteurView, global::System.Guid> ConnecteurIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreHistoriqueSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.FiltreHistoriqueSynchroConnecteurView, global::System.Guid>("ConnecteurId");
        
        /// <summary>
        /// Propriété FiltreHistoriqueSynchroConnecteurView.DateDebut représentant la pseudo-propriété FiltreHistoriqueSynchroConnecteur.DateDebut de l'entité FiltreHistoriqueSynchroConnecteur.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreHistoriqueSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.FiltreHistoriqueSynchroConnecteurView, global::System.Nullable<global::System.DateTime>> DateDebutProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreHistoriqueSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.FiltreHistoriqueSynchroConnecteurView, global::System.Nullable<global::System.DateTime>>("DateDebut");
        
        /// <summary>
        /// Propriété FiltreHistoriqueSynchroConnecteurView.DateFin représentant la pseudo-propriété FiltreHistoriqueSynchroConnecteur.DateFin de l'entité FiltreHistoriqueSynchroConnecteur.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreHistoriqueSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.FiltreHistoriqueSynchroConnecteurView, global::System.Nullable<global::System.DateTime>> DateFinProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreHistoriqueSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.FiltreHistoriqueSynchroConnecteurView, global::System.Nullable<global::System.DateTime>>("DateFin");
        
        /// <summary>
        /// Propriété FiltreHistoriqueSynchroConnecteurView.EstErreursTraiteesAffichees représentant la pseudo-propriété FiltreHistoriqueSynchroConnecteur.EstErreursTraiteesAffichees de l'entité FiltreHistoriqueSynchroConnecteur.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreHistoriqueSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.FiltreHistoriqueSynchroConnecteurView, global::System.Nullable<bool>> EstErreursTraiteesAfficheesProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreHistoriqueSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.FiltreHistoriqueSynchroConnecteurView, global::System.Nullable<bool>>("EstErreursTraiteesAffichees");
        
        /// <summary>
        /// Propriété FiltreHistoriqueSynchroConnecteurView.TypeDonneesSynchroConnecteur représentant la pseudo-propriété FiltreHistoriqueSynchroConnecteur.TypeDonneesSynchroConnecteur de l'entité FiltreHistoriqueSynchroConnecteur.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreHistoriqueSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.FiltreHistoriqueSynchroConnecteurView, global::System.Nullable<global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeDonneesSynchroConnecteurEnum>> TypeDonneesSynchroConnecteurProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreHistoriqueSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.FiltreHistoriqueSynchroConnecteurView, global::System.Nullable<global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeDonneesSynchroConnecteurEnum>>("TypeDonneesSynchroConnecteur");
        
        /// <summary>
        /// Propriété FiltreHistoriqueSynchroConnecteurView.ListeNumeroDocumentExterne représentant la pseudo-propriété FiltreHistoriqueSynchroConnecteur.ListeNumeroDocumentExterne de l'entité FiltreHistoriqueSynchroConnecteur.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreHistoriqueSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.FiltreHistoriqueSynchroConnecteurView, string> ListeNumeroDocumentExterneProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.FiltreHistoriqueSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur.FiltreHistoriqueSynchroConnecteurView, string>("ListeNumeroDocumentExterne");
        
        public FiltreHistoriqueSynchroConnecteurView() {
        }
        
        /// <summary>
        /// Propriété pseudo-pseudo-propriété de l'entité FiltreHistoriqueSynchroConnecteur (représentée ici par FiltreHistoriqueSynchroConnecteurView.ConnecteurId).
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid ConnecteurId {
            get {
                return base.GetValue(ConnecteurIdProperty);
            }
            set {
                base.SetValue(ConnecteurIdProperty, value);
            }
        }
        
        /// <summary>
        /// Propriété pseudo-pseudo-propriété de l'entité FiltreHistoriqueSynchroConnecteur (représentée ici par FiltreHistoriqueSynchroConnecteurView.DateDebut).
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.DateTime> DateDebut {
            get {
                return base.GetValue(DateDebutProperty);
            }
            set {
                base.SetValue(DateDebutProperty, value);
            }
        }
        
        /// <summary>
        /// Propriété pseudo-pseudo-propriété de l'entité FiltreHistoriqueSynchroConnecteur (représentée ici par FiltreHistoriqueSynchroConnecteurView.DateFin).
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.DateTime> DateFin {
            get {
                return base.GetValue(DateFinProperty);
            }
            set {
                base.SetValue(DateFinProperty, value);
            }
        }
        
        /// <summary>
        /// Propriété pseudo-pseudo-propriété de l'entité FiltreHistoriqueSynchroConnecteur (représentée ici par FiltreHistoriqueSynchroConnecteurView.EstErreursTraiteesAffichees).
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<bool> EstErreursTraiteesAffichees {
            get {
                return base.GetValue(EstErreursTraiteesAfficheesProperty);
            }
            set {
                base.SetValue(EstErreursTraiteesAfficheesProperty, value);
            }
        }
        
        /// <summary>
        /// Propriété pseudo-pseudo-propriété de l'entité FiltreHistoriqueSynchroConnecteur (représentée ici par FiltreHistoriqueSynchroConnecteurView.TypeDonneesSynchroConnecteur).
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeDonneesSynchroConnecteurEnum> TypeDonneesSynchroConnecteur {
            get {
                return base.GetValue(TypeDonneesSynchroConnecteurProperty);
            }
            set {
                base.SetValue(TypeDonneesSynchroConnecteurProperty, value);
            }
        }
        
        /// <summary>
        /// Liste de valeurs ListeNumeroDocumentExterne pour la pseudo-propriété pseudo-propriété de l'entité FiltreHistoriqueSynchroConnecteur (représentée ici par FiltreHistoriqueSynchroConnecteurView.ListeNumeroDocumentExterne).
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Collections.Generic.IList<string> ListeNumeroDocumentExterne {
            get {
                return base.GetValue(ListeNumeroDocumentExterneProperty);
            }
            set {
                base.SetValue(ListeNumeroDocumentExterneProperty, value);
            }
        }
    }
}
