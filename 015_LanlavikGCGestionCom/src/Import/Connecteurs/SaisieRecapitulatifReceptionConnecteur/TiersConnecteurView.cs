namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteur
{
    using System;
    using System.Linq;

    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup;
    using Lanlavik.GC.GestionCom.LibraryGC;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Rights;

    public class TiersConnecteurView : EntityViewBase<TiersConnecteur>
    {
        public TiersConnecteurView()
        {
            CodeTiersMajProperty.Changed += this.CodeTiersMajProperty_Changed;

            CorrespondanceTiersConnecteurLookupModule.LookupEvents[CodeTiersMajProperty].Initialize += this.TiersConnecteurView_Initialize;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<TiersConnecteur, TiersConnecteurView> TiersConnecteurViewInstance = new EntityInstanceProperty<TiersConnecteur, TiersConnecteurView>();

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersConnecteur, TiersConnecteurView, string> CodeProperty = new EntityValueProperty<TiersConnecteur, TiersConnecteurView, string>("Code");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersConnecteur, TiersConnecteurView, string> EmailProperty = new EntityValueProperty<TiersConnecteur, TiersConnecteurView, string>("Email");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersConnecteur, TiersConnecteurView, string> NomProperty = new EntityValueProperty<TiersConnecteur, TiersConnecteurView, string>("Nom");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersConnecteur, TiersConnecteurView, string> PrenomProperty = new EntityValueProperty<TiersConnecteur, TiersConnecteurView, string>("Prenom");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersConnecteur, TiersConnecteurView, string> CodePostalProperty = new EntityValueProperty<TiersConnecteur, TiersConnecteurView, string>("CodePostal");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersConnecteur, TiersConnecteurView, string> CommuneProperty = new EntityValueProperty<TiersConnecteur, TiersConnecteurView, string>("Commune");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersConnecteur, TiersConnecteurView, string> TelMobileProperty = new EntityValueProperty<TiersConnecteur, TiersConnecteurView, string>("TelMobile");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersConnecteur, TiersConnecteurView, string> TelFixeProperty = new EntityValueProperty<TiersConnecteur, TiersConnecteurView, string>("TelFixe");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersConnecteur, TiersConnecteurView, string> CodeTiersMajProperty = new EntityValueProperty<TiersConnecteur, TiersConnecteurView, string>("CodeTiersMaj");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersConnecteur, TiersConnecteurView, Guid> TiersIdProperty = new EntityValueProperty<TiersConnecteur, TiersConnecteurView, Guid>("TiersId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersConnecteur, TiersConnecteurView, Guid> TiersIdMajProperty = new EntityValueProperty<TiersConnecteur, TiersConnecteurView, Guid>("TiersIdMaj");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<TiersConnecteur, TiersConnecteurView, TiersHomonymeConnecteur, TiersHomonymeConnecteurView> ListeHomonymeProperty = new EntityListProperty<TiersConnecteur, TiersConnecteurView, TiersHomonymeConnecteur, TiersHomonymeConnecteurView>("ListeHomonyme");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersConnecteur, TiersConnecteurView, TypeTiersEnum> TypeTiersProperty = new EntityValueProperty<TiersConnecteur, TiersConnecteurView, TypeTiersEnum>("TypeTiers");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TiersConnecteur, TiersConnecteurView, string> NomFichierProperty = new EntityValueProperty<TiersConnecteur, TiersConnecteurView, string>("NomFichier");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get
            {
                return this.GetValue(CodeProperty);
            }

            set
            {
                this.SetValue(CodeProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Email
        {
            get
            {
                return this.GetValue(EmailProperty);
            }

            set
            {
                this.SetValue(EmailProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Nom
        {
            get
            {
                return this.GetValue(NomProperty);
            }

            set
            {
                this.SetValue(NomProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Prenom
        {
            get
            {
                return this.GetValue(PrenomProperty);
            }

            set
            {
                this.SetValue(PrenomProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodePostal
        {
            get
            {
                return this.GetValue(CodePostalProperty);
            }

            set
            {
                this.SetValue(CodePostalProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commune
        {
            get
            {
                return this.GetValue(CommuneProperty);
            }

            set
            {
                this.SetValue(CommuneProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TelMobile
        {
            get
            {
                return this.GetValue(TelMobileProperty);
            }

            set
            {
                this.SetValue(TelMobileProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TelFixe
        {
            get
            {
                return this.GetValue(TelFixeProperty);
            }

            set
            {
                this.SetValue(TelFixeProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeTiersMaj
        {
            get
            {
                return this.GetValue(CodeTiersMajProperty);
            }

            set
            {
                this.SetValue(CodeTiersMajProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid TiersId
        {
            get
            {
                return this.GetValue(TiersIdProperty);
            }

            set
            {
                this.SetValue(TiersIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid TiersIdMaj
        {
            get
            {
                return this.GetValue(TiersIdMajProperty);
            }

            set
            {
                this.SetValue(TiersIdMajProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<TiersHomonymeConnecteurView> ListeHomonyme
        {
            get
            {
                return this.GetValue(ListeHomonymeProperty);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeTiersEnum TypeTiers
        {
            get
            {
                return this.GetValue(TypeTiersProperty);
            }

            set
            {
                this.SetValue(TypeTiersProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomFichier
        {
            get
            {
                return this.GetValue(NomFichierProperty);
            }

            set
            {
                this.SetValue(NomFichierProperty, value);
            }
        }

        public string LibelleTiers
        {
            get
            {
                var libelleTiers = string.Empty;

                var module = this.Module as SaisieRecapitulatifReceptionConnecteurModule;
                if (module != null && module.DonnerModeCommunicationConnecteur() == ModeCommunicationConnecteurEnum.Connecteur)
                {
                    if (!string.IsNullOrWhiteSpace(this.Code) && !this.Code.Contains(Lanlavik.GC.GestionCom.GestionComCst.Connecteur.NouveauTiersSansCode))
                    {
                        libelleTiers = this.Code;
                    }
                    else
                    {
                        libelleTiers = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteurForm.CodeAbsent");
                    }
                }

                return ConnecteurRules.DonnerLibelleAvecInformationTiers(
                    libelleTiers,
                    this.Prenom,
                    this.Nom,
                    this.CodePostal,
                    this.Commune);
            }
        }

        [DependOn("ListeHomonyme.Count")]
        public RightType CorrespondanceTiersDroit
        {
            get
            {
                return RightTypeHelper.ReadOnlyToRightType(this.ListeHomonyme.Count == 0);
            }
        }

        [DependOn("ListeHomonyme.Count")]
        public bool EstListeClientVide
        {
            get
            {
                return !this.ListeHomonyme.Any();
            }
        }

        private void TiersConnecteurView_Initialize(object sender, InitializeLookupModuleEventArgs<CorrespondanceTiersConnecteurParam> e)
        {
            ConnecteurUIRules.AlimenterDictionnaireCorrespondanceTiersConnecteurHomonymieUI(e.Params.DicoCodeTiersHomonymeConnecteur, this.UpdatingEntity);
        }

        private void CodeTiersMajProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TiersConnecteur, TiersConnecteurView, string> e)
        {
            if (!object.ReferenceEquals(e.EntityView, this))
            {
                return;
            }

            var tiersHomonymeConnecteur = this.UpdatingEntity.ListeHomonyme.Find(x => string.Equals(x.Tiers.Code, e.CurrentValue, StringComparison.OrdinalIgnoreCase));

            if (tiersHomonymeConnecteur != null)
            {
                this.TiersIdMaj = tiersHomonymeConnecteur.Tiers.Id;
            }
        }
    }
}
