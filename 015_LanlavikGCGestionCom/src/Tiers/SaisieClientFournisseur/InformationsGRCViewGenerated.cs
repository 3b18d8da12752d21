using Lanlavik.GC.Common;
using System.CodeDom.Compiler;
namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public partial class InformationsGRCView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.InformationsGRC>
    {
        #region Constructors

        static InformationsGRCView()
        {
        }

        #endregion // Constructors

        #region Properties

        #region InformationsGRCViewInstance
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView> InformationsGRCViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView>();
        #endregion // InformationsGRCViewInstance
        #region AccepteContactsCommerciaux
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<bool>> AccepteContactsCommerciauxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<bool>>("AccepteContactsCommerciaux");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> AccepteContactsCommerciaux
        {
            get
            {
                return GetValue<System.Nullable<bool>>(AccepteContactsCommerciauxProperty);
            }
            set
            {
                SetValue(AccepteContactsCommerciauxProperty, value);
            }
        }
        #endregion // AccepteContactsCommerciaux
        #region EnvoyerMailDocTPV
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<bool>> EnvoyerMailDocTPVProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<bool>>("EnvoyerMailDocTPV");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EnvoyerMailDocTPV
        {
            get
            {
                return GetValue<System.Nullable<bool>>(EnvoyerMailDocTPVProperty);
            }
            set
            {
                SetValue(EnvoyerMailDocTPVProperty, value);
            }
        }
        #endregion // EnvoyerMailDocTPV
        #region DernierDocEntrepriseId
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.Guid>> DernierDocEntrepriseIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.Guid>>("DernierDocEntrepriseId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> DernierDocEntrepriseId
        {
            get
            {
                return GetValue<System.Nullable<System.Guid>>(DernierDocEntrepriseIdProperty);
            }
            set
            {
                SetValue(DernierDocEntrepriseIdProperty, value);
            }
        }
        #endregion // DernierDocEntrepriseId
        #region DerniereFactEntrepriseId
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.Guid>> DerniereFactEntrepriseIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.Guid>>("DerniereFactEntrepriseId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> DerniereFactEntrepriseId
        {
            get
            {
                return GetValue<System.Nullable<System.Guid>>(DerniereFactEntrepriseIdProperty);
            }
            set
            {
                SetValue(DerniereFactEntrepriseIdProperty, value);
            }
        }
        #endregion // DerniereFactEntrepriseId
        #region DerniereFactTypeDocument
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, string> DerniereFactTypeDocumentProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, string>("DerniereFactTypeDocument");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string DerniereFactTypeDocument
        {
            get
            {
                return GetValue<string>(DerniereFactTypeDocumentProperty);
            }
            set
            {
                SetValue(DerniereFactTypeDocumentProperty, value);
            }
        }
        #endregion // DerniereFactTypeDocument
        #region DtCreation
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.DateTime>> DtCreationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.DateTime>>("DtCreation");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtCreation
        {
            get
            {
                return GetValue<System.Nullable<System.DateTime>>(DtCreationProperty);
            }
            set
            {
                SetValue(DtCreationProperty, value);
            }
        }
        #endregion // DtCreation
        #region DtDernierDocument
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.DateTime>> DtDernierDocumentProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.DateTime>>("DtDernierDocument");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtDernierDocument
        {
            get
            {
                return GetValue<System.Nullable<System.DateTime>>(DtDernierDocumentProperty);
            }
            set
            {
                SetValue(DtDernierDocumentProperty, value);
            }
        }
        #endregion // DtDernierDocument
        #region DtModification
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.DateTime>> DtModificationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.DateTime>>("DtModification");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtModification
        {
            get
            {
                return GetValue<System.Nullable<System.DateTime>>(DtModificationProperty);
            }
            set
            {
                SetValue(DtModificationProperty, value);
            }
        }
        #endregion // DtModification
        #region FoiresSalon
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Guid> FoiresSalonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Guid>("FoiresSalon");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> FoiresSalon
        {
            get
            {
                return GetValue<System.Collections.Generic.IList<System.Guid>>(FoiresSalonProperty);
            }
            set
            {
                SetValue(FoiresSalonProperty, value);
            }
        }
        #endregion // FoiresSalon
        #region MoyenContactPreferentiel
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, string> MoyenContactPreferentielProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, string>("MoyenContactPreferentiel");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string MoyenContactPreferentiel
        {
            get
            {
                return GetValue<string>(MoyenContactPreferentielProperty);
            }
            set
            {
                SetValue(MoyenContactPreferentielProperty, value);
            }
        }
        #endregion // MoyenContactPreferentiel
        #region NrDernierDocument
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, string> NrDernierDocumentProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, string>("NrDernierDocument");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrDernierDocument
        {
            get
            {
                return GetValue<string>(NrDernierDocumentProperty);
            }
            set
            {
                SetValue(NrDernierDocumentProperty, value);
            }
        }
        #endregion // NrDernierDocument
        #region ProfilCommercialId
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.Guid>> ProfilCommercialIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.Guid>>("ProfilCommercialId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> ProfilCommercialId
        {
            get
            {
                return GetValue<System.Nullable<System.Guid>>(ProfilCommercialIdProperty);
            }
            set
            {
                SetValue(ProfilCommercialIdProperty, value);
            }
        }
        #endregion // ProfilCommercialId
        #region DtDerniereFacture
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.DateTime>> DtDerniereFactureProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Nullable<System.DateTime>>("DtDerniereFacture");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtDerniereFacture
        {
            get
            {
                return GetValue<System.Nullable<System.DateTime>>(DtDerniereFactureProperty);
            }
            set
            {
                SetValue(DtDerniereFactureProperty, value);
            }
        }
        #endregion // DtDerniereFacture
        #region IdFictifOutils
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Guid> IdFictifOutilsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView, System.Guid>("IdFictifOutils");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdFictifOutils
        {
            get
            {
                return GetValue<System.Guid>(IdFictifOutilsProperty);
            }
            set
            {
                SetValue(IdFictifOutilsProperty, value);
            }
        }
        #endregion // IdFictifOutils
        #endregion // Properties
    }

    #region EntityViews

    #endregion // EntityViews
}
