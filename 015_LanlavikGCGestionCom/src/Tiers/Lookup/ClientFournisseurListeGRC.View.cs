namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    using System.CodeDom.Compiler;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class ClientFournisseurListeGRCView : EntityViewBase<ClientFournisseurListeGRC>
    {

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ClientFournisseurListeGRC, ClientFournisseurListeGRCView> ClientFournisseurListeGRCViewInstance = new EntityInstanceProperty<ClientFournisseurListeGRC, ClientFournisseurListeGRCView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? AccepteContactsCommerciaux
        {
            get
            {
                return this.GetValue(AccepteContactsCommerciauxProperty);
            }
            set
            {
                this.SetValue(AccepteContactsCommerciauxProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeGRC, ClientFournisseurListeGRCView, bool?> AccepteContactsCommerciauxProperty = new EntityValueProperty<ClientFournisseurListeGRC, ClientFournisseurListeGRCView, bool?>("AccepteContactsCommerciaux");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> CreationDate
        {
            get
            {
                return this.GetValue(CreationDateProperty);
            }
            set
            {
                this.SetValue(CreationDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeGRC, ClientFournisseurListeGRCView, System.Nullable<System.DateTime>> CreationDateProperty = new EntityValueProperty<ClientFournisseurListeGRC, ClientFournisseurListeGRCView, System.Nullable<System.DateTime>>("CreationDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtDernierDocument
        {
            get
            {
                return this.GetValue(DtDernierDocumentProperty);
            }
            set
            {
                this.SetValue(DtDernierDocumentProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeGRC, ClientFournisseurListeGRCView, System.Nullable<System.DateTime>> DtDernierDocumentProperty = new EntityValueProperty<ClientFournisseurListeGRC, ClientFournisseurListeGRCView, System.Nullable<System.DateTime>>("DtDernierDocument");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string MoyenContactPreferentiel
        {
            get
            {
                return this.GetValue(MoyenContactPreferentielProperty);
            }
            set
            {
                this.SetValue(MoyenContactPreferentielProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeGRC, ClientFournisseurListeGRCView, string> MoyenContactPreferentielProperty = new EntityValueProperty<ClientFournisseurListeGRC, ClientFournisseurListeGRCView, string>("MoyenContactPreferentiel");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrDernierDocument
        {
            get
            {
                return this.GetValue(NrDernierDocumentProperty);
            }
            set
            {
                this.SetValue(NrDernierDocumentProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeGRC, ClientFournisseurListeGRCView, string> NrDernierDocumentProperty = new EntityValueProperty<ClientFournisseurListeGRC, ClientFournisseurListeGRCView, string>("NrDernierDocument");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ProfilCommercialId
        {
            get
            {
                return this.GetValue(ProfilCommercialIdProperty);
            }
            set
            {
                this.SetValue(ProfilCommercialIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeGRC, ClientFournisseurListeGRCView, System.Guid> ProfilCommercialIdProperty = new EntityValueProperty<ClientFournisseurListeGRC, ClientFournisseurListeGRCView, System.Guid>("ProfilCommercialId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EnvoyerMailDocTPV
        {
            get
            {
                return this.GetValue(EnvoyerMailDocTPVProperty);
            }
            set
            {
                this.SetValue(EnvoyerMailDocTPVProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeGRC, ClientFournisseurListeGRCView, bool?> EnvoyerMailDocTPVProperty = new EntityValueProperty<ClientFournisseurListeGRC, ClientFournisseurListeGRCView, bool?>("EnvoyerMailDocTPV");
    }
}
