namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    using System.CodeDom.Compiler;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class ClientFournisseurListeFacturationView : EntityViewBase<ClientFournisseurListeFacturation>
    {

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView> ClientFournisseurListeFacturationViewInstance = new EntityInstanceProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CategorieTarifaire
        {
            get
            {
                return this.GetValue(CategorieTarifaireProperty);
            }
            set
            {
                this.SetValue(CategorieTarifaireProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, string> CategorieTarifaireProperty = new EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, string>("CategorieTarifaire");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ComiteEntreprise
        {
            get
            {
                return this.GetValue(ComiteEntrepriseProperty);
            }
            set
            {
                this.SetValue(ComiteEntrepriseProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, string> ComiteEntrepriseProperty = new EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, string>("ComiteEntreprise");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string DelaiReglement
        {
            get
            {
                return this.GetValue(DelaiReglementProperty);
            }
            set
            {
                this.SetValue(DelaiReglementProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, string> DelaiReglementProperty = new EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, string>("DelaiReglement");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DepotId
        {
            get
            {
                return this.GetValue(DepotIdProperty);
            }
            set
            {
                this.SetValue(DepotIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, System.Guid> DepotIdProperty = new EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, System.Guid>("DepotId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? EncoursAutorise
        {
            get
            {
                return this.GetValue(EncoursAutoriseProperty);
            }
            set
            {
                this.SetValue(EncoursAutoriseProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, double?> EncoursAutoriseProperty = new EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, double?>("EncoursAutorise");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ModeReglement
        {
            get
            {
                return this.GetValue(ModeReglementProperty);
            }
            set
            {
                this.SetValue(ModeReglementProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, string> ModeReglementProperty = new EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, string>("ModeReglement");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Parrain
        {
            get
            {
                return this.GetValue(ParrainProperty);
            }
            set
            {
                this.SetValue(ParrainProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, string> ParrainProperty = new EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, string>("Parrain");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string PaysTaxationId
        {
            get
            {
                return this.GetValue(PaysTaxationIdProperty);
            }
            set
            {
                this.SetValue(PaysTaxationIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, string> PaysTaxationIdProperty = new EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, string>("PaysTaxationId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? RemiseLigne
        {
            get
            {
                return this.GetValue(RemiseLigneProperty);
            }
            set
            {
                this.SetValue(RemiseLigneProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, double?> RemiseLigneProperty = new EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, double?>("RemiseLigne");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? RemisePied
        {
            get
            {
                return this.GetValue(RemisePiedProperty);
            }
            set
            {
                this.SetValue(RemisePiedProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, double?> RemisePiedProperty = new EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, double?>("RemisePied");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> RepresentantId
        {
            get
            {
                return this.GetValue(RepresentantIdProperty);
            }
            set
            {
                this.SetValue(RepresentantIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, System.Nullable<System.Guid>> RepresentantIdProperty = new EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, System.Nullable<System.Guid>>("RepresentantId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string SituationTVA
        {
            get
            {
                return this.GetValue(SituationTVAProperty);
            }
            set
            {
                this.SetValue(SituationTVAProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, string> SituationTVAProperty = new EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, string>("SituationTVA");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? Taux
        {
            get
            {
                return this.GetValue(TauxProperty);
            }
            set
            {
                this.SetValue(TauxProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, double?> TauxProperty = new EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, double?>("Taux");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum TypeFacturation
        {
            get
            {
                return this.GetValue(TypeFacturationProperty);
            }
            set
            {
                this.SetValue(TypeFacturationProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum> TypeFacturationProperty = new EntityValueProperty<ClientFournisseurListeFacturation, ClientFournisseurListeFacturationView, Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum>("TypeFacturation");
    }
}
