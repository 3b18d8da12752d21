#pragma warning disable 1591

namespace Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers {
    /// <summary>
    /// Vue utilisée dans le UI
    /// </summary>
    public partial class ContactTiersGCView : Lanlavik.Windows.Data.EntityViewBase<ContactTiersGC> {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ContactTiersGC, ContactTiersGCView> ContactTiersGCViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ContactTiersGC, ContactTiersGCView>();
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>> AccepteContactsCommProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>>("AccepteContactsComm");
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>> EstDestinataireCommandeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>>("EstDestinataireCommande");
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>> EstDestinataireDevisProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>>("EstDestinataireDevis");
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>> EstDestinataireExpeditionProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>>("EstDestinataireExpedition");
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>> EstDestinataireFactureProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>>("EstDestinataireFacture");
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>> EstDestinataireLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>>("EstDestinataireLivraison");
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>> EstDestinataireRelanceProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>>("EstDestinataireRelance");
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>> EstDestinataireReservProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>>("EstDestinataireReserv");
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>> EstDestinataireTicketProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>>("EstDestinataireTicket");
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Guid>("Id");
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, string> IdentifiantMessInstProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, string>("IdentifiantMessInst");
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>> ResponsableFacturationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>>("ResponsableFacturation");
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>> ResponsableLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<bool>>("ResponsableLivraison");
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<System.Guid>> TypeMessInstIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersGC, ContactTiersGCView, System.Nullable<System.Guid>>("TypeMessInstId");
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ContactTiersGC, ContactTiersGCView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView> TelephonesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ContactTiersGC, ContactTiersGCView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView>("Telephones");
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ContactTiersGC, ContactTiersGCView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView> EmailsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ContactTiersGC, ContactTiersGCView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView>("Emails");
        
        /// <summary>
        /// Le type <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGC"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ContactTiersGC, ContactTiersGCView, Lanlavik.CFGIP.General.Tiers.ContactTiers, Lanlavik.CFGIP.General.Tiers.ContactTiersView> ContactTiersCFGIPProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ContactTiersGC, ContactTiersGCView, Lanlavik.CFGIP.General.Tiers.ContactTiers, Lanlavik.CFGIP.General.Tiers.ContactTiersView>("ContactTiersCFGIP");
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.AccepteContactsComm"/>.
        /// </summary>
        /// <value>Une valeur de type <see cref="System.Nullable`1">nullable</see> sur <see cref="bool"/>.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> AccepteContactsComm {
            get {
                return this.GetValue<System.Nullable<bool>>(AccepteContactsCommProperty);
            }
            set {
                this.SetValue(AccepteContactsCommProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.EstDestinataireCommande"/>.
        /// </summary>
        /// <value>Une valeur de type <see cref="System.Nullable`1">nullable</see> sur <see cref="bool"/>.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstDestinataireCommande {
            get {
                return this.GetValue<System.Nullable<bool>>(EstDestinataireCommandeProperty);
            }
            set {
                this.SetValue(EstDestinataireCommandeProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.EstDestinataireDevis"/>.
        /// </summary>
        /// <value>Une valeur de type <see cref="System.Nullable`1">nullable</see> sur <see cref="bool"/>.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstDestinataireDevis {
            get {
                return this.GetValue<System.Nullable<bool>>(EstDestinataireDevisProperty);
            }
            set {
                this.SetValue(EstDestinataireDevisProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.EstDestinataireExpedition"/>.
        /// </summary>
        /// <value>Une valeur de type <see cref="System.Nullable`1">nullable</see> sur <see cref="bool"/>.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstDestinataireExpedition {
            get {
                return this.GetValue<System.Nullable<bool>>(EstDestinataireExpeditionProperty);
            }
            set {
                this.SetValue(EstDestinataireExpeditionProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.EstDestinataireFacture"/>.
        /// </summary>
        /// <value>Une valeur de type <see cref="System.Nullable`1">nullable</see> sur <see cref="bool"/>.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstDestinataireFacture {
            get {
                return this.GetValue<System.Nullable<bool>>(EstDestinataireFactureProperty);
            }
            set {
                this.SetValue(EstDestinataireFactureProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.EstDestinataireLivraison"/>.
        /// </summary>
        /// <value>Une valeur de type <see cref="System.Nullable`1">nullable</see> sur <see cref="bool"/>.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstDestinataireLivraison {
            get {
                return this.GetValue<System.Nullable<bool>>(EstDestinataireLivraisonProperty);
            }
            set {
                this.SetValue(EstDestinataireLivraisonProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.EstDestinataireRelance"/>.
        /// </summary>
        /// <value>Une valeur de type <see cref="System.Nullable`1">nullable</see> sur <see cref="bool"/>.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstDestinataireRelance {
            get {
                return this.GetValue<System.Nullable<bool>>(EstDestinataireRelanceProperty);
            }
            set {
                this.SetValue(EstDestinataireRelanceProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.EstDestinataireReserv"/>.
        /// </summary>
        /// <value>Une valeur de type <see cref="System.Nullable`1">nullable</see> sur <see cref="bool"/>.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstDestinataireReserv {
            get {
                return this.GetValue<System.Nullable<bool>>(EstDestinataireReservProperty);
            }
            set {
                this.SetValue(EstDestinataireReservProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.EstDestinataireTicket"/>.
        /// </summary>
        /// <value>Une valeur de type <see cref="System.Nullable`1">nullable</see> sur <see cref="bool"/>.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstDestinataireTicket {
            get {
                return this.GetValue<System.Nullable<bool>>(EstDestinataireTicketProperty);
            }
            set {
                this.SetValue(EstDestinataireTicketProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.Id"/>.
        /// </summary>
        /// <value>Une valeur de type <see cref="System.Guid"/>.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id {
            get {
                return this.GetValue<System.Guid>(IdProperty);
            }
            set {
                this.SetValue(IdProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.IdentifiantMessInst"/>.
        /// </summary>
        /// <value>Une valeur de type <see cref="string"/>.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string IdentifiantMessInst {
            get {
                return this.GetValue<string>(IdentifiantMessInstProperty);
            }
            set {
                this.SetValue(IdentifiantMessInstProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.ResponsableFacturation"/>.
        /// </summary>
        /// <value>Une valeur de type <see cref="System.Nullable`1">nullable</see> sur <see cref="bool"/>.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> ResponsableFacturation {
            get {
                return this.GetValue<System.Nullable<bool>>(ResponsableFacturationProperty);
            }
            set {
                this.SetValue(ResponsableFacturationProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.ResponsableLivraison"/>.
        /// </summary>
        /// <value>Une valeur de type <see cref="System.Nullable`1">nullable</see> sur <see cref="bool"/>.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> ResponsableLivraison {
            get {
                return this.GetValue<System.Nullable<bool>>(ResponsableLivraisonProperty);
            }
            set {
                this.SetValue(ResponsableLivraisonProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.TypeMessInstId"/>.
        /// </summary>
        /// <value>Une valeur de type <see cref="System.Nullable`1">nullable</see> sur <see cref="System.Guid"/>.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> TypeMessInstId {
            get {
                return this.GetValue<System.Nullable<System.Guid>>(TypeMessInstIdProperty);
            }
            set {
                this.SetValue(TypeMessInstIdProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.Telephones"/>.
        /// </summary>
        /// <value>L'instance de <see cref="Lanlavik.Windows.Data.ListView{Lanlavik.GC.Common.TelephoneView}"/> associée au contrôle.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.TelephoneView> Telephones {
            get {
                return this.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.TelephoneView>>(TelephonesProperty);
            }
        }
        
        /// <summary>
        /// Obtient la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.Emails"/>.
        /// </summary>
        /// <value>L'instance de <see cref="Lanlavik.Windows.Data.ListView{Lanlavik.GC.Common.EmailView}"/> associée au contrôle.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.EmailView> Emails {
            get {
                return this.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.EmailView>>(EmailsProperty);
            }
        }
        
        /// <summary>
        /// Obtient la valeur de la propriété <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersGCView.ContactTiersCFGIP"/>.
        /// </summary>
        /// <value>L'instance de <see cref="Lanlavik.CFGIP.General.Tiers.ContactTiersView"/> associée au contrôle.</value>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.CFGIP.General.Tiers.ContactTiersView ContactTiersCFGIP {
            get {
                return this.GetValue<Lanlavik.CFGIP.General.Tiers.ContactTiersView>(ContactTiersCFGIPProperty);
            }
        }
    }
}

#pragma warning restore 1591
