using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.Translations;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Rules;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Rights;
using Lanlavik.Progiciel.Startup;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Data.Validation.Translations;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Windows.Startup;
using Lanlavik.Rules.Common;
using Lanlavik.Progiciel.Windows.Startup.UI.Authentication;
using Lanlavik.Progiciel.Windows.Protection2013.Client;
using System.Reflection;
using Lanlavik.Rights;


namespace Lanlavik.GC.GestionCom.Utilitaires.SaisieDuplicationParametrages
{
    public class DuplicationParametragesUIView : Lanlavik.Windows.Data.EntityViewBase<DuplicationParametragesUI>
    {
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, EntityKey> DomaineCibleProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, EntityKey> DomaineSourceProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility> VisibiliteVendeurProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility> VisibiliteRepresentantProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility> VisibiliteRepresentantFiscalProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility> VisibiliteBureauDouanesProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility> VisibiliteDepotProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility> VisibiliteCollaborateurProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility> VisibilitePalettesProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility> VisibilitePaletteStandardProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility> VisibiliteProduitOenoProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility> VisibiliteMatSechesProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility> VisibiliteMillesimeProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility> VisibiliteCuveeProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility> VisibiliteCapsulesProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeTiersProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeArticlesProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeTitreProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeFamillesTiersProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeSituationsTVAProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeCategoriesTarifairesProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeDelaisReglementsProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeModesReglementsProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeFormesImpressionsProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeFoiresEtSalonsProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeRepresentantsProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeDepotsProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeTransporteursProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeClientsProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeUnitesVentesProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeZonesLibresArticlesProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeEmballagesProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeConditionnementsProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeNomenclaturesUEProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeMillesimesProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeCuveesProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeFamillesArticlesProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeProfilsCommerciauxProperty;
        public static readonly ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType> RightTypeZonesLibresTiersProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<DuplicationParametragesUI, DuplicationParametragesUIView> DuplicationParametragesUIViewInstance;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeBureauxDouanesProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, String> ListeCategoriesTarifairesProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeClientsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeCollaborateursProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, String> ListeDelaisReglementsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeDepotsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeFamilleTiersProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeFoiresSalonsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeFonctionsCollaborateursProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeFormesImpressionProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeFournisseursProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeModesReglementsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeProfilsCommerciauxProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeRepresentantsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeReprFiscProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, String> ListeSituationsTVAProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeTitresProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeTransporteursProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeVendeursProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid> ListeZonesLibresTiersProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationArticleProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationArticleGeneralProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationArticlesTotalisationProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationBureauxDouanesProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationCapsulesProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationCategoriesTarifairesProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationClientsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationCollaborateursProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationCommentairesPiedLigneProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationConditionnementsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationCuveesProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationDelaisReglementsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationDepotsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationEmballagesProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationFamillesProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationFamillesTiersProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationFoiresSalonsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationFonctionsCollaborateursProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationFormesImpressionProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationFournisseursProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationGestionDroitsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationMatSechesProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationMillesimesProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationModesReglementsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationNomenclaturesUEProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationPalettesProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationPaletteStandardProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationProduitsOenoProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationProfilsCommerciauxProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationRepresentantsProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationReprFiscauxProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationSituationsTVAProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationStructurationCodeProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationTiersProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationTitresProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationTransporteursProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationUnitesVentesProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationVendeursProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationZonesLibresArticlesProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> RecuperationZonesLibresTiersProperty;

        static DuplicationParametragesUIView()
        {
            DomaineCibleProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, EntityKey>("DomaineCible");
            DomaineSourceProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, EntityKey>("DomaineSource");
            VisibiliteVendeurProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility>("VisibiliteVendeur", Visibility.Collapsed);
            VisibiliteRepresentantProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility>("VisibiliteRepresentant", Visibility.Collapsed);
            VisibiliteRepresentantFiscalProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility>("VisibiliteRepresentantFiscal", Visibility.Collapsed);
            VisibiliteBureauDouanesProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility>("VisibiliteBureauDouanes", Visibility.Collapsed);
            VisibiliteDepotProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility>("VisibiliteDepot", Visibility.Collapsed);
            VisibiliteCollaborateurProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility>("VisibiliteCollaborateur", Visibility.Collapsed);
            VisibilitePalettesProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility>("VisibilitePalettes", Visibility.Collapsed);
            VisibilitePaletteStandardProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility>("VisibilitePaletteStandard", Visibility.Collapsed);
            VisibiliteProduitOenoProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility>("VisibiliteProduitOeno", Visibility.Collapsed);
            VisibiliteMatSechesProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility>("VisibiliteMatSeches", Visibility.Collapsed);
            VisibiliteMillesimeProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility>("VisibiliteMillesime", Visibility.Collapsed);
            VisibiliteCuveeProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility>("VisibiliteCuvee", Visibility.Collapsed);
            VisibiliteCapsulesProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Visibility>("VisibiliteCapsules", Visibility.Collapsed);
            RightTypeTiersProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeTiers", Lanlavik.Rights.RightType.None);
            RightTypeArticlesProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeArticles", Lanlavik.Rights.RightType.None);
            RightTypeTitreProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeTitre", Lanlavik.Rights.RightType.None);
            RightTypeFamillesTiersProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeFamillesTiers", Lanlavik.Rights.RightType.None);
            RightTypeSituationsTVAProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeSituationsTVA", Lanlavik.Rights.RightType.None);
            RightTypeCategoriesTarifairesProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeCategoriesTarifaires", Lanlavik.Rights.RightType.None);
            RightTypeDelaisReglementsProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeDelaisReglements", Lanlavik.Rights.RightType.None);
            RightTypeModesReglementsProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeModesReglements", Lanlavik.Rights.RightType.None);
            RightTypeFormesImpressionsProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeFormesImpressions", Lanlavik.Rights.RightType.None);
            RightTypeFoiresEtSalonsProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeFoiresEtSalons", Lanlavik.Rights.RightType.None);
            RightTypeRepresentantsProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeRepresentants", Lanlavik.Rights.RightType.None);
            RightTypeDepotsProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeDepots", Lanlavik.Rights.RightType.None);
            RightTypeTransporteursProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeTransporteurs", Lanlavik.Rights.RightType.None);
            RightTypeClientsProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeClients", Lanlavik.Rights.RightType.None);
            RightTypeUnitesVentesProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeUnitesVentes", Lanlavik.Rights.RightType.None);
            RightTypeZonesLibresArticlesProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeZonesLibresArticles", Lanlavik.Rights.RightType.None);
            RightTypeEmballagesProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeEmballages", Lanlavik.Rights.RightType.None);
            RightTypeConditionnementsProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeConditionnements", Lanlavik.Rights.RightType.None);
            RightTypeNomenclaturesUEProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeNomenclaturesUE", Lanlavik.Rights.RightType.None);
            RightTypeMillesimesProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeMillesimes", Lanlavik.Rights.RightType.None);
            RightTypeCuveesProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeCuvees", Lanlavik.Rights.RightType.None);
            RightTypeFamillesArticlesProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeFamillesArticles", Lanlavik.Rights.RightType.None);
            RightTypeProfilsCommerciauxProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeProfilsCommerciaux", Lanlavik.Rights.RightType.None);
            RightTypeZonesLibresTiersProperty = new ViewBase<DuplicationParametragesUI>.ViewValueProperty<DuplicationParametragesUIView, Lanlavik.Rights.RightType>("RightTypeZonesLibresTiers", Lanlavik.Rights.RightType.None);

            DuplicationParametragesUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<DuplicationParametragesUI, DuplicationParametragesUIView>();
            ListeBureauxDouanesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeBureauxDouanes");
            ListeCategoriesTarifairesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, String>("ListeCategoriesTarifaires");
            ListeClientsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeClients");
            ListeCollaborateursProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeCollaborateurs");
            ListeDelaisReglementsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, String>("ListeDelaisReglements");
            ListeDepotsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeDepots");
            ListeFamilleTiersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeFamilleTiers");
            ListeFoiresSalonsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeFoiresSalons");
            ListeFonctionsCollaborateursProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeFonctionsCollaborateurs");
            ListeFormesImpressionProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeFormesImpression");
            ListeFournisseursProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeFournisseurs");
            ListeModesReglementsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeModesReglements");
            ListeProfilsCommerciauxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeProfilsCommerciaux");
            ListeRepresentantsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeRepresentants");
            ListeReprFiscProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeReprFisc");
            ListeSituationsTVAProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, String>("ListeSituationsTVA");
            ListeTitresProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeTitres");
            ListeTransporteursProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeTransporteurs");
            ListeVendeursProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeVendeurs");
            ListeZonesLibresTiersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Guid>("ListeZonesLibresTiers");
            RecuperationArticleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationArticle");
            RecuperationArticleGeneralProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationArticleGeneral");
            RecuperationArticlesTotalisationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationArticlesTotalisation");
            RecuperationBureauxDouanesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationBureauxDouanes");
            RecuperationCapsulesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationCapsules");
            RecuperationCategoriesTarifairesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationCategoriesTarifaires");
            RecuperationClientsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationClients");
            RecuperationCollaborateursProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationCollaborateurs");
            RecuperationCommentairesPiedLigneProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationCommentairesPiedLigne");
            RecuperationConditionnementsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationConditionnements");
            RecuperationCuveesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationCuvees");
            RecuperationDelaisReglementsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationDelaisReglements");
            RecuperationDepotsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationDepots");
            RecuperationEmballagesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationEmballages");
            RecuperationFamillesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationFamilles");
            RecuperationFamillesTiersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationFamillesTiers");
            RecuperationFoiresSalonsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationFoiresSalons");
            RecuperationFonctionsCollaborateursProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationFonctionsCollaborateurs");
            RecuperationFormesImpressionProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationFormesImpression");
            RecuperationFournisseursProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationFournisseurs");
            RecuperationGestionDroitsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationGestionDroits");
            RecuperationMatSechesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationMatSeches");
            RecuperationMillesimesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationMillesimes");
            RecuperationModesReglementsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationModesReglements");
            RecuperationNomenclaturesUEProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationNomenclaturesUE");
            RecuperationPalettesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationPalettes");
            RecuperationPaletteStandardProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationPaletteStandard");
            RecuperationProduitsOenoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationProduitsOeno");
            RecuperationProfilsCommerciauxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationProfilsCommerciaux");
            RecuperationRepresentantsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationRepresentants");
            RecuperationReprFiscauxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationReprFiscaux");
            RecuperationSituationsTVAProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationSituationsTVA");
            RecuperationStructurationCodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationStructurationCode");
            RecuperationTiersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationTiers");
            RecuperationTitresProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationTitres");
            RecuperationTransporteursProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationTransporteurs");
            RecuperationUnitesVentesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationUnitesVentes");
            RecuperationVendeursProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationVendeurs");
            RecuperationZonesLibresArticlesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationZonesLibresArticles");
            RecuperationZonesLibresTiersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>>("RecuperationZonesLibresTiers");

            DuplicationParametragesUIViewInstance.SetDefaultValues += DuplicationParametragesUIViewInstance_SetDefaultValues;
            DuplicationParametragesUIViewInstance.Initialized += DuplicationParametragesUIViewInstance_Initialized;
            DuplicationParametragesUIViewInstance.Validating += DuplicationParametragesUIViewInstance_Validating;
        }

        public DuplicationParametragesUIView()
            : base()
        {
            DomaineCibleProperty.Changing += DomaineCibleProperty_Changing;
            RecuperationArticleGeneralProperty.Changed += RecuperationArticleGeneralProperty_Changed;
            RecuperationArticleProperty.Changed += RecuperationArticleProperty_Changed;
            RecuperationPaletteStandardProperty.Changed += RecuperationPaletteStandardProperty_Changed;
            RecuperationEmballagesProperty.Changed += RecuperationEmballagesProperty_Changed;
            RecuperationMatSechesProperty.Changed += RecuperationMatSechesProperty_Changed;
            RecuperationProduitsOenoProperty.Changed += RecuperationProduitsOenoProperty_Changed;
            RecuperationArticlesTotalisationProperty.Changed += RecuperationArticlesTotalisationProperty_Changed;
            RecuperationTiersProperty.Changed += RecuperationTiersProperty_Changed;
            RecuperationClientsProperty.Changed += RecuperationClientsProperty_Changed;
            RecuperationFournisseursProperty.Changed += RecuperationFournisseursProperty_Changed;
            RecuperationFamillesTiersProperty.Changed += RecuperationFamillesTiersProperty_Changed;
            RecuperationTransporteursProperty.Changed += RecuperationTransporteursProperty_Changed;
            RecuperationRepresentantsProperty.Changed += RecuperationRepresentantsProperty_Changed;
            RecuperationCollaborateursProperty.Changed += RecuperationCollaborateursProperty_Changed;
            RecuperationVendeursProperty.Changed += RecuperationVendeursProperty_Changed;
            RecuperationReprFiscauxProperty.Changed += RecuperationReprFiscauxProperty_Changed;
            RecuperationDepotsProperty.Changed += RecuperationDepotsProperty_Changed;
        }

        private Progiciel.Startup.IDomainsProvider _domainsProvider;
        private Progiciel.Startup.IDomainsProvider DomainsProvider
        {
            get
            {
                if (_domainsProvider == null)
                    _domainsProvider = Module.InstanceFor(Progiciel.Startup.IProvidersHelper.IDomainsProviderDescription);
                return _domainsProvider;
            }
        }

        public EntityKey DomaineCible
        {
            get
            {
                return GetValue(DomaineCibleProperty);
            }
            set
            {
                SetValue(DomaineCibleProperty, value);
            }
        }
 
        public EntityKey DomaineSource
        {
            get
            {
                return GetValue(DomaineSourceProperty);
            }
            set
            {
                SetValue(DomaineSourceProperty, value);
            }
        }
 
        public System.Windows.Visibility VisibiliteVendeur
        {
            get
            {
                return GetValue(VisibiliteVendeurProperty);
            }
            set
            {
                SetValue(VisibiliteVendeurProperty, value);
            }
        }
 
        public System.Windows.Visibility VisibiliteRepresentant
        {
            get
            {
                return GetValue(VisibiliteRepresentantProperty);
            }
            set
            {
                SetValue(VisibiliteRepresentantProperty, value);
            }
        }
 
        public System.Windows.Visibility VisibiliteRepresentantFiscal
        {
            get
            {
                return GetValue(VisibiliteRepresentantFiscalProperty);
            }
            set
            {
                SetValue(VisibiliteRepresentantFiscalProperty, value);
            }
        }
 
        public System.Windows.Visibility VisibiliteBureauDouanes
        {
            get
            {
                return GetValue(VisibiliteBureauDouanesProperty);
            }
            set
            {
                SetValue(VisibiliteBureauDouanesProperty, value);
            }
        }
 
        public System.Windows.Visibility VisibiliteDepot
        {
            get
            {
                return GetValue(VisibiliteDepotProperty);
            }
            set
            {
                SetValue(VisibiliteDepotProperty, value);
            }
        }
 
        public System.Windows.Visibility VisibiliteCollaborateur
        {
            get
            {
                return GetValue(VisibiliteCollaborateurProperty);
            }
            set
            {
                SetValue(VisibiliteCollaborateurProperty, value);
            }
        }
 
        public System.Windows.Visibility VisibilitePalettes
        {
            get
            {
                return GetValue(VisibilitePalettesProperty);
            }
            set
            {
                SetValue(VisibilitePalettesProperty, value);
            }
        }
 
        public System.Windows.Visibility VisibilitePaletteStandard
        {
            get
            {
                return GetValue(VisibilitePaletteStandardProperty);
            }
            set
            {
                SetValue(VisibilitePaletteStandardProperty, value);
            }
        }
 
        public System.Windows.Visibility VisibiliteProduitOeno
        {
            get
            {
                return GetValue(VisibiliteProduitOenoProperty);
            }
            set
            {
                SetValue(VisibiliteProduitOenoProperty, value);
            }
        }
 
        public System.Windows.Visibility VisibiliteMatSeches
        {
            get
            {
                return GetValue(VisibiliteMatSechesProperty);
            }
            set
            {
                SetValue(VisibiliteMatSechesProperty, value);
            }
        }
 
        public System.Windows.Visibility VisibiliteMillesime
        {
            get
            {
                return GetValue(VisibiliteMillesimeProperty);
            }
            set
            {
                SetValue(VisibiliteMillesimeProperty, value);
            }
        }
 
        public System.Windows.Visibility VisibiliteCuvee
        {
            get
            {
                return GetValue(VisibiliteCuveeProperty);
            }
            set
            {
                SetValue(VisibiliteCuveeProperty, value);
            }
        }
 
        public System.Windows.Visibility VisibiliteCapsules
        {
            get
            {
                return GetValue(VisibiliteCapsulesProperty);
            }
            set
            {
                SetValue(VisibiliteCapsulesProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeTiers
        {
            get
            {
                return GetValue(RightTypeTiersProperty);
            }
            set
            {
                SetValue(RightTypeTiersProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeArticles
        {
            get
            {
                return GetValue(RightTypeArticlesProperty);
            }
            set
            {
                SetValue(RightTypeArticlesProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeTitre
        {
            get
            {
                return GetValue(RightTypeTitreProperty);
            }
            set
            {
                SetValue(RightTypeTitreProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeFamillesTiers
        {
            get
            {
                return GetValue(RightTypeFamillesTiersProperty);
            }
            set
            {
                SetValue(RightTypeFamillesTiersProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeSituationsTVA
        {
            get
            {
                return GetValue(RightTypeSituationsTVAProperty);
            }
            set
            {
                SetValue(RightTypeSituationsTVAProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeCategoriesTarifaires
        {
            get
            {
                return GetValue(RightTypeCategoriesTarifairesProperty);
            }
            set
            {
                SetValue(RightTypeCategoriesTarifairesProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeDelaisReglements
        {
            get
            {
                return GetValue(RightTypeDelaisReglementsProperty);
            }
            set
            {
                SetValue(RightTypeDelaisReglementsProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeModesReglements
        {
            get
            {
                return GetValue(RightTypeModesReglementsProperty);
            }
            set
            {
                SetValue(RightTypeModesReglementsProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeFormesImpressions
        {
            get
            {
                return GetValue(RightTypeFormesImpressionsProperty);
            }
            set
            {
                SetValue(RightTypeFormesImpressionsProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeFoiresEtSalons
        {
            get
            {
                return GetValue(RightTypeFoiresEtSalonsProperty);
            }
            set
            {
                SetValue(RightTypeFoiresEtSalonsProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeRepresentants
        {
            get
            {
                return GetValue(RightTypeRepresentantsProperty);
            }
            set
            {
                SetValue(RightTypeRepresentantsProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeDepots
        {
            get
            {
                return GetValue(RightTypeDepotsProperty);
            }
            set
            {
                SetValue(RightTypeDepotsProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeTransporteurs
        {
            get
            {
                return GetValue(RightTypeTransporteursProperty);
            }
            set
            {
                SetValue(RightTypeTransporteursProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeClients
        {
            get
            {
                return GetValue(RightTypeClientsProperty);
            }
            set
            {
                SetValue(RightTypeClientsProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeUnitesVentes
        {
            get
            {
                return GetValue(RightTypeUnitesVentesProperty);
            }
            set
            {
                SetValue(RightTypeUnitesVentesProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeZonesLibresArticles
        {
            get
            {
                return GetValue(RightTypeZonesLibresArticlesProperty);
            }
            set
            {
                SetValue(RightTypeZonesLibresArticlesProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeEmballages
        {
            get
            {
                return GetValue(RightTypeEmballagesProperty);
            }
            set
            {
                SetValue(RightTypeEmballagesProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeConditionnements
        {
            get
            {
                return GetValue(RightTypeConditionnementsProperty);
            }
            set
            {
                SetValue(RightTypeConditionnementsProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeNomenclaturesUE
        {
            get
            {
                return GetValue(RightTypeNomenclaturesUEProperty);
            }
            set
            {
                SetValue(RightTypeNomenclaturesUEProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeMillesimes
        {
            get
            {
                return GetValue(RightTypeMillesimesProperty);
            }
            set
            {
                SetValue(RightTypeMillesimesProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeCuvees
        {
            get
            {
                return GetValue(RightTypeCuveesProperty);
            }
            set
            {
                SetValue(RightTypeCuveesProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeFamillesArticles
        {
            get
            {
                return GetValue(RightTypeFamillesArticlesProperty);
            }
            set
            {
                SetValue(RightTypeFamillesArticlesProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeProfilsCommerciaux
        {
            get
            {
                return GetValue(RightTypeProfilsCommerciauxProperty);
            }
            set
            {
                SetValue(RightTypeProfilsCommerciauxProperty, value);
            }
        }
 
        public Lanlavik.Rights.RightType RightTypeZonesLibresTiers
        {
            get
            {
                return GetValue(RightTypeZonesLibresTiersProperty);
            }
            set
            {
                SetValue(RightTypeZonesLibresTiersProperty, value);
            }
        }
 
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeBureauxDouanes
        {
            get
            {
                return GetValue(ListeBureauxDouanesProperty);
            }
            set
            {
                SetValue(ListeBureauxDouanesProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<String> ListeCategoriesTarifaires
        {
            get
            {
                return GetValue(ListeCategoriesTarifairesProperty);
            }
            set
            {
                SetValue(ListeCategoriesTarifairesProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeClients
        {
            get
            {
                return GetValue(ListeClientsProperty);
            }
            set
            {
                SetValue(ListeClientsProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeCollaborateurs
        {
            get
            {
                return GetValue(ListeCollaborateursProperty);
            }
            set
            {
                SetValue(ListeCollaborateursProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<String> ListeDelaisReglements
        {
            get
            {
                return GetValue(ListeDelaisReglementsProperty);
            }
            set
            {
                SetValue(ListeDelaisReglementsProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeDepots
        {
            get
            {
                return GetValue(ListeDepotsProperty);
            }
            set
            {
                SetValue(ListeDepotsProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeFamilleTiers
        {
            get
            {
                return GetValue(ListeFamilleTiersProperty);
            }
            set
            {
                SetValue(ListeFamilleTiersProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeFoiresSalons
        {
            get
            {
                return GetValue(ListeFoiresSalonsProperty);
            }
            set
            {
                SetValue(ListeFoiresSalonsProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeFonctionsCollaborateurs
        {
            get
            {
                return GetValue(ListeFonctionsCollaborateursProperty);
            }
            set
            {
                SetValue(ListeFonctionsCollaborateursProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeFormesImpression
        {
            get
            {
                return GetValue(ListeFormesImpressionProperty);
            }
            set
            {
                SetValue(ListeFormesImpressionProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeFournisseurs
        {
            get
            {
                return GetValue(ListeFournisseursProperty);
            }
            set
            {
                SetValue(ListeFournisseursProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeModesReglements
        {
            get
            {
                return GetValue(ListeModesReglementsProperty);
            }
            set
            {
                SetValue(ListeModesReglementsProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeProfilsCommerciaux
        {
            get
            {
                return GetValue(ListeProfilsCommerciauxProperty);
            }
            set
            {
                SetValue(ListeProfilsCommerciauxProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeRepresentants
        {
            get
            {
                return GetValue(ListeRepresentantsProperty);
            }
            set
            {
                SetValue(ListeRepresentantsProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeReprFisc
        {
            get
            {
                return GetValue(ListeReprFiscProperty);
            }
            set
            {
                SetValue(ListeReprFiscProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<String> ListeSituationsTVA
        {
            get
            {
                return GetValue(ListeSituationsTVAProperty);
            }
            set
            {
                SetValue(ListeSituationsTVAProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeTitres
        {
            get
            {
                return GetValue(ListeTitresProperty);
            }
            set
            {
                SetValue(ListeTitresProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeTransporteurs
        {
            get
            {
                return GetValue(ListeTransporteursProperty);
            }
            set
            {
                SetValue(ListeTransporteursProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeVendeurs
        {
            get
            {
                return GetValue(ListeVendeursProperty);
            }
            set
            {
                SetValue(ListeVendeursProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<Guid> ListeZonesLibresTiers
        {
            get
            {
                return GetValue(ListeZonesLibresTiersProperty);
            }
            set
            {
                SetValue(ListeZonesLibresTiersProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationArticle
        {
            get
            {
                return GetValue(RecuperationArticleProperty);
            }
            set
            {
                SetValue(RecuperationArticleProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationArticleGeneral
        {
            get
            {
                return GetValue(RecuperationArticleGeneralProperty);
            }
            set
            {
                SetValue(RecuperationArticleGeneralProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationArticlesTotalisation
        {
            get
            {
                return GetValue(RecuperationArticlesTotalisationProperty);
            }
            set
            {
                SetValue(RecuperationArticlesTotalisationProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationBureauxDouanes
        {
            get
            {
                return GetValue(RecuperationBureauxDouanesProperty);
            }
            set
            {
                SetValue(RecuperationBureauxDouanesProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationCapsules
        {
            get
            {
                return GetValue(RecuperationCapsulesProperty);
            }
            set
            {
                SetValue(RecuperationCapsulesProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationCategoriesTarifaires
        {
            get
            {
                return GetValue(RecuperationCategoriesTarifairesProperty);
            }
            set
            {
                SetValue(RecuperationCategoriesTarifairesProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationClients
        {
            get
            {
                return GetValue(RecuperationClientsProperty);
            }
            set
            {
                SetValue(RecuperationClientsProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationCollaborateurs
        {
            get
            {
                return GetValue(RecuperationCollaborateursProperty);
            }
            set
            {
                SetValue(RecuperationCollaborateursProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationCommentairesPiedLigne
        {
            get
            {
                return GetValue(RecuperationCommentairesPiedLigneProperty);
            }
            set
            {
                SetValue(RecuperationCommentairesPiedLigneProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationConditionnements
        {
            get
            {
                return GetValue(RecuperationConditionnementsProperty);
            }
            set
            {
                SetValue(RecuperationConditionnementsProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationCuvees
        {
            get
            {
                return GetValue(RecuperationCuveesProperty);
            }
            set
            {
                SetValue(RecuperationCuveesProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationDelaisReglements
        {
            get
            {
                return GetValue(RecuperationDelaisReglementsProperty);
            }
            set
            {
                SetValue(RecuperationDelaisReglementsProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationDepots
        {
            get
            {
                return GetValue(RecuperationDepotsProperty);
            }
            set
            {
                SetValue(RecuperationDepotsProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationEmballages
        {
            get
            {
                return GetValue(RecuperationEmballagesProperty);
            }
            set
            {
                SetValue(RecuperationEmballagesProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationFamilles
        {
            get
            {
                return GetValue(RecuperationFamillesProperty);
            }
            set
            {
                SetValue(RecuperationFamillesProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationFamillesTiers
        {
            get
            {
                return GetValue(RecuperationFamillesTiersProperty);
            }
            set
            {
                SetValue(RecuperationFamillesTiersProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationFoiresSalons
        {
            get
            {
                return GetValue(RecuperationFoiresSalonsProperty);
            }
            set
            {
                SetValue(RecuperationFoiresSalonsProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationFonctionsCollaborateurs
        {
            get
            {
                return GetValue(RecuperationFonctionsCollaborateursProperty);
            }
            set
            {
                SetValue(RecuperationFonctionsCollaborateursProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationFormesImpression
        {
            get
            {
                return GetValue(RecuperationFormesImpressionProperty);
            }
            set
            {
                SetValue(RecuperationFormesImpressionProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationFournisseurs
        {
            get
            {
                return GetValue(RecuperationFournisseursProperty);
            }
            set
            {
                SetValue(RecuperationFournisseursProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationGestionDroits
        {
            get
            {
                return GetValue(RecuperationGestionDroitsProperty);
            }
            set
            {
                SetValue(RecuperationGestionDroitsProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationMatSeches
        {
            get
            {
                return GetValue(RecuperationMatSechesProperty);
            }
            set
            {
                SetValue(RecuperationMatSechesProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationMillesimes
        {
            get
            {
                return GetValue(RecuperationMillesimesProperty);
            }
            set
            {
                SetValue(RecuperationMillesimesProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationModesReglements
        {
            get
            {
                return GetValue(RecuperationModesReglementsProperty);
            }
            set
            {
                SetValue(RecuperationModesReglementsProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationNomenclaturesUE
        {
            get
            {
                return GetValue(RecuperationNomenclaturesUEProperty);
            }
            set
            {
                SetValue(RecuperationNomenclaturesUEProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationPalettes
        {
            get
            {
                return GetValue(RecuperationPalettesProperty);
            }
            set
            {
                SetValue(RecuperationPalettesProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationPaletteStandard
        {
            get
            {
                return GetValue(RecuperationPaletteStandardProperty);
            }
            set
            {
                SetValue(RecuperationPaletteStandardProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationProduitsOeno
        {
            get
            {
                return GetValue(RecuperationProduitsOenoProperty);
            }
            set
            {
                SetValue(RecuperationProduitsOenoProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationProfilsCommerciaux
        {
            get
            {
                return GetValue(RecuperationProfilsCommerciauxProperty);
            }
            set
            {
                SetValue(RecuperationProfilsCommerciauxProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationRepresentants
        {
            get
            {
                return GetValue(RecuperationRepresentantsProperty);
            }
            set
            {
                SetValue(RecuperationRepresentantsProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationReprFiscaux
        {
            get
            {
                return GetValue(RecuperationReprFiscauxProperty);
            }
            set
            {
                SetValue(RecuperationReprFiscauxProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationSituationsTVA
        {
            get
            {
                return GetValue(RecuperationSituationsTVAProperty);
            }
            set
            {
                SetValue(RecuperationSituationsTVAProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationStructurationCode
        {
            get
            {
                return GetValue(RecuperationStructurationCodeProperty);
            }
            set
            {
                SetValue(RecuperationStructurationCodeProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationTiers
        {
            get
            {
                return GetValue(RecuperationTiersProperty);
            }
            set
            {
                SetValue(RecuperationTiersProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationTitres
        {
            get
            {
                return GetValue(RecuperationTitresProperty);
            }
            set
            {
                SetValue(RecuperationTitresProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationTransporteurs
        {
            get
            {
                return GetValue(RecuperationTransporteursProperty);
            }
            set
            {
                SetValue(RecuperationTransporteursProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationUnitesVentes
        {
            get
            {
                return GetValue(RecuperationUnitesVentesProperty);
            }
            set
            {
                SetValue(RecuperationUnitesVentesProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationVendeurs
        {
            get
            {
                return GetValue(RecuperationVendeursProperty);
            }
            set
            {
                SetValue(RecuperationVendeursProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationZonesLibresArticles
        {
            get
            {
                return GetValue(RecuperationZonesLibresArticlesProperty);
            }
            set
            {
                SetValue(RecuperationZonesLibresArticlesProperty, value);
            }
        }
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> RecuperationZonesLibresTiers
        {
            get
            {
                return GetValue(RecuperationZonesLibresTiersProperty);
            }
            set
            {
                SetValue(RecuperationZonesLibresTiersProperty, value);
            }
        }

        private void DomaineCibleProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, EntityKey> e)
        {
            if (e.ProposedValue != null && String.Equals(e.ProposedValue["DataSetLabel"].ToString(), DomaineSource["DataSetLabel"].ToString()) && String.Equals(e.ProposedValue["Id"].ToString(), DomaineSource["Id"].ToString()))
                e.BusinessResult.AddError(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.DuplicationParametrage.DossierCibleIdentiqueDossierSource, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.DuplicationParametrage.DossierCibleIdentiqueDossierSource);
        }

        private void RecuperationDepotsProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            if (e.CurrentValue.Value == true)
            {
                RecuperationTitres = true;
                RightTypeTitre = Lanlavik.Rights.RightType.Write;
            }
            else
                if (RecuperationClients.Value == false && RecuperationFournisseurs.Value == false && RecuperationRepresentants.Value == false && RecuperationTransporteurs.Value == false && RecuperationFournisseurs.Value == false
                    && RecuperationCollaborateurs.Value == false && RecuperationVendeurs.Value == false && RecuperationReprFiscaux.Value == false && RecuperationFamillesTiers.Value == false)
                {
                    RecuperationTitres = false;
                    RightTypeTitre = Lanlavik.Rights.RightType.None;
                }
        }

        private void RecuperationReprFiscauxProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            if (e.CurrentValue.Value == true)
            {
                RecuperationTitres = true;
                RightTypeTitre = Lanlavik.Rights.RightType.Write;
            }
            else
                if (RecuperationClients.Value == false && RecuperationFournisseurs.Value == false && RecuperationRepresentants.Value == false && RecuperationTransporteurs.Value == false && RecuperationFournisseurs.Value == false
                    && RecuperationCollaborateurs.Value == false && RecuperationVendeurs.Value == false && RecuperationDepots.Value == false && RecuperationFamillesTiers.Value == false)
                {
                    RecuperationTitres = false;
                    RightTypeTitre = Lanlavik.Rights.RightType.None;
                }
        }

        private void RecuperationVendeursProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            if (e.CurrentValue.Value == true)
            {
                RecuperationTitres = true;
                RightTypeTitre = Lanlavik.Rights.RightType.Write;
            }
            else
                if (RecuperationClients.Value == false && RecuperationFournisseurs.Value == false && RecuperationRepresentants.Value == false && RecuperationTransporteurs.Value == false && RecuperationFournisseurs.Value == false
                    && RecuperationCollaborateurs.Value == false && RecuperationReprFiscaux.Value == false && RecuperationDepots.Value == false && RecuperationFamillesTiers.Value == false)
                {
                    RecuperationTitres = false;
                    RightTypeTitre = Lanlavik.Rights.RightType.None;
                }
        }

        private void RecuperationCollaborateursProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            if (e.CurrentValue.Value == true)
            {
                RecuperationTitres = true;
                RightTypeTitre = Lanlavik.Rights.RightType.Write;
            }
            else
                if (RecuperationClients.Value == false && RecuperationFournisseurs.Value == false && RecuperationRepresentants.Value == false && RecuperationTransporteurs.Value == false && RecuperationFournisseurs.Value == false
                    && RecuperationVendeurs.Value == false && RecuperationReprFiscaux.Value == false && RecuperationDepots.Value == false && RecuperationFamillesTiers.Value == false)
                {
                    RecuperationTitres = false;
                    RightTypeTitre = Lanlavik.Rights.RightType.None;
                }

        }

        private void RecuperationRepresentantsProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            if (e.CurrentValue.Value == true)
            {
                RecuperationTitres = true;
                RightTypeTitre = Lanlavik.Rights.RightType.Write;
            }
            else
                if (RecuperationClients.Value == false && RecuperationFournisseurs.Value == false && RecuperationTransporteurs.Value == false && RecuperationFournisseurs.Value == false
                    && RecuperationCollaborateurs.Value == false && RecuperationVendeurs.Value == false && RecuperationReprFiscaux.Value == false && RecuperationDepots.Value == false && RecuperationFamillesTiers.Value == false)
                {
                    RecuperationTitres = false;
                    RightTypeTitre = Lanlavik.Rights.RightType.None;
                }
        }

        private void RecuperationArticleGeneralProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            ModifierProprietesArticles(e.CurrentValue.Value);
        }

        private void RecuperationArticlesTotalisationProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            if (e.CurrentValue.Value == true)
            {
                RecuperationUnitesVentes = true;
                RightTypeUnitesVentes = Lanlavik.Rights.RightType.Write;
            }
            else
                if (RecuperationProduitsOeno.Value == false && RecuperationArticle.Value == false && RecuperationPaletteStandard.Value == false && RecuperationMatSeches.Value == false)
                {
                    RecuperationUnitesVentes = false;
                    RightTypeUnitesVentes = Lanlavik.Rights.RightType.None;
                }
        }

        private void RecuperationProduitsOenoProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            if (e.CurrentValue.Value == true)
            {
                RecuperationUnitesVentes = true;
                RightTypeUnitesVentes = Lanlavik.Rights.RightType.Write;
                RecuperationFamilles = true;
                RightTypeFamillesArticles = Lanlavik.Rights.RightType.Write;
            }
            else
            {
                if (RecuperationArticlesTotalisation.Value == false && RecuperationArticle.Value == false && RecuperationPaletteStandard.Value == false && RecuperationMatSeches.Value == false)
                {
                    RecuperationUnitesVentes = false;
                    RightTypeUnitesVentes = Lanlavik.Rights.RightType.None;
                }

                if (RecuperationArticle.Value == false && RecuperationMatSeches.Value == false)
                {
                    RecuperationFamilles = false;
                    RightTypeFamillesArticles = Lanlavik.Rights.RightType.None;
                }
            }
        }

        private void RecuperationMatSechesProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            if (e.CurrentValue.Value == true)
            {
                RecuperationUnitesVentes = true;
                RightTypeUnitesVentes = Lanlavik.Rights.RightType.Write;
                RecuperationFamilles = true;
                RightTypeFamillesArticles = Lanlavik.Rights.RightType.Write;
            }
            else
            {
                if (RecuperationArticlesTotalisation.Value == false && RecuperationArticle.Value == false && RecuperationPaletteStandard.Value == false && RecuperationProduitsOeno.Value == false)
                {
                    RecuperationUnitesVentes = false;
                    RightTypeUnitesVentes = Lanlavik.Rights.RightType.None;
                }

                if (RecuperationArticle.Value == false && RecuperationProduitsOeno.Value == false)
                {
                    RecuperationFamilles = false;
                    RightTypeFamillesArticles = Lanlavik.Rights.RightType.None;
                }
            }
        }

        private void RecuperationEmballagesProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            if (e.CurrentValue.Value == true)
            {

                RecuperationConditionnements = true;
                RightTypeConditionnements = Lanlavik.Rights.RightType.Write;
            }
            else
            {
                if (RecuperationArticle.Value == false)
                {
                    RecuperationConditionnements = false;
                    RightTypeConditionnements = Lanlavik.Rights.RightType.None;
                }
            }

        }

        private void RecuperationPaletteStandardProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            if (e.CurrentValue.Value == true)
            {
                RecuperationUnitesVentes = true;
                RightTypeUnitesVentes = Lanlavik.Rights.RightType.Write;
                RecuperationEmballages = true;
                RightTypeEmballages = Lanlavik.Rights.RightType.Write;
            }
            else
            {
                if (RecuperationArticlesTotalisation.Value == false && RecuperationArticle.Value == false && RecuperationMatSeches.Value == false && RecuperationProduitsOeno.Value == false)
                {
                    RecuperationUnitesVentes = false;
                    RightTypeUnitesVentes = Lanlavik.Rights.RightType.None;
                }

                if (RecuperationClients.Value == false && RecuperationArticle.Value == false)
                {
                    RecuperationEmballages = false;
                    RightTypeEmballages = Lanlavik.Rights.RightType.None;
                }
            }
        }

        private void RecuperationArticleProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            ModifierProprietesRecuperationRightTypePourArticle(e.CurrentValue.Value);
        }

        private void ModifierProprietesRecuperationRightTypePourArticle(bool valeur)
        {
            Lanlavik.Rights.RightType stateRight;
            if (valeur == true)
            {
                stateRight = Lanlavik.Rights.RightType.Write;
                ModifierValeurPourArticle(valeur, stateRight);
                RecuperationClients = valeur;   
            }
            else
            {
                stateRight = Lanlavik.Rights.RightType.None;

                RecuperationZonesLibresArticles = valeur;
                RightTypeZonesLibresArticles = stateRight;
                RecuperationNomenclaturesUE = valeur;
                RightTypeNomenclaturesUE = stateRight;
                RecuperationMillesimes = valeur;
                RightTypeMillesimes = stateRight;
                RecuperationCuvees = valeur;
                RightTypeCuvees = stateRight;

                if (RecuperationArticlesTotalisation.Value == false && RecuperationPaletteStandard.Value == false && RecuperationMatSeches.Value == false && RecuperationProduitsOeno.Value == false)
                {
                    RecuperationUnitesVentes = valeur;
                    RightTypeUnitesVentes = stateRight;
                }

                if (RecuperationClients.Value == false && RecuperationPaletteStandard.Value == false)
                {
                    RecuperationEmballages = valeur;
                    RightTypeEmballages = stateRight;
                }

                if (RecuperationEmballages.Value == false)
                {
                    RecuperationConditionnements = valeur;
                    RightTypeConditionnements = stateRight;
                }

                if (RecuperationMatSeches.Value == false && RecuperationProduitsOeno.Value == false)
                {
                    RecuperationFamilles = valeur;
                    RightTypeFamillesArticles = stateRight;
                }
            }
        }

        private void ModifierValeurPourArticle(bool valeur, RightType right)
        {
            RecuperationUnitesVentes = valeur;
            RightTypeUnitesVentes = right;
            RecuperationEmballages = valeur;
            RightTypeEmballages = right;
            RecuperationZonesLibresArticles = valeur;
            RightTypeZonesLibresArticles = right;
            RecuperationNomenclaturesUE = valeur;
            RightTypeNomenclaturesUE = right;
            RecuperationMillesimes = valeur;
            RightTypeMillesimes = right;
            RecuperationCuvees = valeur;
            RightTypeCuvees = right;
            RecuperationConditionnements = valeur;
            RightTypeConditionnements = right;
            RecuperationFamilles = valeur;
            RightTypeFamillesArticles = right;
        }

        private void RecuperationTransporteursProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            if (e.CurrentValue.Value == true)
            {
                RecuperationTitres = true;
                RightTypeTitre = Lanlavik.Rights.RightType.Write;
                RecuperationFormesImpression = true;
                RightTypeFormesImpressions = Lanlavik.Rights.RightType.Write;
            }
            else
            {
                if (RecuperationClients.Value == false && RecuperationFournisseurs.Value == false && RecuperationFamillesTiers.Value == false)
                {
                    RecuperationFormesImpression = false;
                    RightTypeFormesImpressions = Lanlavik.Rights.RightType.None;
                }

                if (RecuperationClients.Value == false && RecuperationFournisseurs.Value == false && RecuperationRepresentants.Value == false && RecuperationFournisseurs.Value == false
                    && RecuperationCollaborateurs.Value == false && RecuperationVendeurs.Value == false && RecuperationReprFiscaux.Value == false && RecuperationDepots.Value == false && RecuperationFamillesTiers.Value == false)
                {
                    RecuperationTitres = false;
                    RightTypeTitre = Lanlavik.Rights.RightType.None;
                }
            }
        }

        private void RecuperationFamillesTiersProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            if (e.CurrentValue.Value == true)
            {
                ModifierValeurCommuneClientFournisseurFamille();
            }
            else
            {
                if (RecuperationClients.Value == false && RecuperationFournisseurs.Value == false)
                {
                    RecuperationCategoriesTarifaires = false;
                    RightTypeCategoriesTarifaires = Lanlavik.Rights.RightType.None;
                    RecuperationSituationsTVA = false;
                    RightTypeSituationsTVA = Lanlavik.Rights.RightType.None;
                    RecuperationDelaisReglements = false;
                    RightTypeDelaisReglements = Lanlavik.Rights.RightType.None;
                    RecuperationModesReglements = false;
                    RightTypeModesReglements = Lanlavik.Rights.RightType.None;
                    RecuperationFormesImpression = false;
                    RightTypeFormesImpressions = Lanlavik.Rights.RightType.None;
                    RecuperationDepots = false;
                    RightTypeDepots = Lanlavik.Rights.RightType.None;
                    RecuperationTransporteurs = false;
                    RightTypeTransporteurs = Lanlavik.Rights.RightType.None;
                    RecuperationZonesLibresTiers = false;
                    RightTypeZonesLibresTiers = Lanlavik.Rights.RightType.None;
                }

                if (RecuperationClients.Value == false)
                {
                    RecuperationRepresentants = false;
                    RightTypeRepresentants = Lanlavik.Rights.RightType.None;
                }
            }
        }

        private void RecuperationFournisseursProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            if (e.CurrentValue.Value == true)
            {
                RecuperationTitres = true;
                RightTypeTitre = Lanlavik.Rights.RightType.Write;
                RecuperationFamillesTiers = true;
                RightTypeFamillesTiers = Lanlavik.Rights.RightType.Write;
                RecuperationFoiresSalons = true;
                RightTypeFoiresEtSalons = Lanlavik.Rights.RightType.Write;
                RecuperationRepresentants = true;
                RightTypeRepresentants = Lanlavik.Rights.RightType.Write;
                ModifierValeurCommuneClientFournisseurFamille();
            }
            else
            {
                if (RecuperationClients.Value == false)
                {
                    RecuperationFamillesTiers = false;
                    RightTypeFamillesTiers = Lanlavik.Rights.RightType.None;
                }

                if (RecuperationClients.Value == false)
                {
                    RecuperationFoiresSalons = false;
                    RightTypeFoiresEtSalons = Lanlavik.Rights.RightType.None;
                    RecuperationRepresentants = false;
                    RightTypeRepresentants = Lanlavik.Rights.RightType.None;
                }

                if (RecuperationClients.Value == false && RecuperationFamillesTiers.Value == false)
                {
                    RecuperationCategoriesTarifaires = false;
                    RightTypeCategoriesTarifaires = Lanlavik.Rights.RightType.None;
                    RecuperationSituationsTVA = false;
                    RightTypeSituationsTVA = Lanlavik.Rights.RightType.None;
                    RecuperationDelaisReglements = false;
                    RightTypeDelaisReglements = Lanlavik.Rights.RightType.None;
                    RecuperationModesReglements = false;
                    RightTypeModesReglements = Lanlavik.Rights.RightType.None;
                    RecuperationFormesImpression = false;
                    RightTypeFormesImpressions = Lanlavik.Rights.RightType.None;
                    RecuperationDepots = false;
                    RightTypeDepots = Lanlavik.Rights.RightType.None;
                    RecuperationTransporteurs = false;
                    RightTypeTransporteurs = Lanlavik.Rights.RightType.None;
                    RecuperationZonesLibresTiers = false;
                    RightTypeZonesLibresTiers = Lanlavik.Rights.RightType.None;
                }

                if (RecuperationClients.Value == false && RecuperationRepresentants.Value == false && RecuperationTransporteurs.Value == false && RecuperationFournisseurs.Value == false
                    && RecuperationCollaborateurs.Value == false && RecuperationVendeurs.Value == false && RecuperationReprFiscaux.Value == false && RecuperationDepots.Value == false && RecuperationFamillesTiers.Value == false)
                {
                    RecuperationTitres = false;
                    RightTypeTitre = Lanlavik.Rights.RightType.None;
                }
            }
        }

        private void ModifierValeurCommuneClientFournisseurFamille()
        {
            RecuperationSituationsTVA = true;
            RightTypeSituationsTVA = Lanlavik.Rights.RightType.Write;
            RecuperationCategoriesTarifaires = true;
            RightTypeCategoriesTarifaires = Lanlavik.Rights.RightType.Write;
            RecuperationDelaisReglements = true;
            RightTypeDelaisReglements = Lanlavik.Rights.RightType.Write;
            RecuperationModesReglements = true;
            RightTypeModesReglements = Lanlavik.Rights.RightType.Write;
            RecuperationFormesImpression = true;
            RightTypeFormesImpressions = Lanlavik.Rights.RightType.Write;
            RecuperationDepots = true;
            RightTypeDepots = Lanlavik.Rights.RightType.Write;
            RecuperationTransporteurs = true;
            RightTypeTransporteurs = Lanlavik.Rights.RightType.Write;
            RecuperationRepresentants = true;
            RightTypeRepresentants = Lanlavik.Rights.RightType.Write;
            RecuperationZonesLibresTiers = true;
            RightTypeZonesLibresTiers = Lanlavik.Rights.RightType.Write;
        }

        private void RecuperationClientsProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            if (e.CurrentValue.Value == true)
            {
                RecuperationTitres = true;
                RightTypeTitre = Lanlavik.Rights.RightType.Write;
                RecuperationFamillesTiers = true;
                RightTypeFamillesTiers = Lanlavik.Rights.RightType.Write;
                RecuperationFoiresSalons = true;
                RightTypeFoiresEtSalons = Lanlavik.Rights.RightType.Write;
                RecuperationEmballages = true;
                RightTypeEmballages = Lanlavik.Rights.RightType.Write;
                RecuperationProfilsCommerciaux = true;
                RightTypeProfilsCommerciaux = Lanlavik.Rights.RightType.Write;
                ModifierValeurCommuneClientFournisseurFamille();
            }
            else
            {
                    RecuperationProfilsCommerciaux = false;
                    RightTypeProfilsCommerciaux = Lanlavik.Rights.RightType.None;
                if (RecuperationFournisseurs.Value == false)
                {
                    RecuperationFamillesTiers = false;
                    RightTypeFamillesTiers = Lanlavik.Rights.RightType.None;
                }

                if (RecuperationFournisseurs.Value == false && RecuperationFamillesTiers.Value == false)
                {
                    RecuperationCategoriesTarifaires = false;
                    RightTypeCategoriesTarifaires = Lanlavik.Rights.RightType.None;
                    RecuperationSituationsTVA = false;
                    RightTypeSituationsTVA = Lanlavik.Rights.RightType.None;
                    RecuperationDelaisReglements = false;
                    RightTypeDelaisReglements = Lanlavik.Rights.RightType.None;
                    RecuperationModesReglements = false;
                    RightTypeModesReglements = Lanlavik.Rights.RightType.None;
                    RecuperationFormesImpression = false;
                    RightTypeFormesImpressions = Lanlavik.Rights.RightType.None;
                    RecuperationDepots = false;
                    RightTypeDepots = Lanlavik.Rights.RightType.None;
                    RecuperationTransporteurs = false;
                    RightTypeTransporteurs = Lanlavik.Rights.RightType.None;
                    RecuperationZonesLibresTiers = false;
                    RightTypeZonesLibresTiers = Lanlavik.Rights.RightType.None;
                }

                if (RecuperationFamillesTiers.Value == false)
                {
                    RecuperationRepresentants = false;
                    RightTypeRepresentants = Lanlavik.Rights.RightType.None;
                }

                if (RecuperationArticle.Value == false && RecuperationPaletteStandard.Value == false)
                {
                    RecuperationEmballages = false;
                    RightTypeEmballages = Lanlavik.Rights.RightType.None;
                }

                if (RecuperationFournisseurs.Value == false)
                {
                    RecuperationFoiresSalons = false;
                    RightTypeFoiresEtSalons = Lanlavik.Rights.RightType.None;
                    RecuperationRepresentants = false;
                    RightTypeRepresentants = Lanlavik.Rights.RightType.None;
                }

                if (RecuperationFournisseurs.Value == false && RecuperationRepresentants.Value == false && RecuperationTransporteurs.Value == false && RecuperationFournisseurs.Value == false
                    && RecuperationCollaborateurs.Value == false && RecuperationVendeurs.Value == false && RecuperationReprFiscaux.Value == false && RecuperationDepots.Value == false && RecuperationFamillesTiers.Value == false)
                {
                    RecuperationTitres = false;
                    RightTypeTitre = Lanlavik.Rights.RightType.None;
                }
            }
        }

        private void RecuperationTiersProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView, Nullable<bool>> e)
        {
            ModifierProprietesTiers(e.CurrentValue.Value);
        }

        private static void DuplicationParametragesUIViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView> e)
        {
            UIDomainLocation domainCible = null;
            if (e.EntityView.DomaineCible != null)
            {
                domainCible = e.EntityView.Module.InstanceFor(UIDomainLocations.DescriptionDomainsDataProvider).GetDomainFromKey(e.EntityView.DomaineCible, ClientContext.Current.ClientId, e.EntityView.DomainsProvider, e.EntityView.Module.InstanceFor(IProvidersHelper.IApplicationInfoProviderDescription).ApplicationInfo);
            }

            if (domainCible == null)
            {
                e.BusinessResult.AddError<EntityKey>(() => e.EntityView.DomaineCible, Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.DuplicationParametrage.DossierCibleNonSelectionne, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.DuplicationParametrage.DossierCibleNonSelectionne);
            }
            else
            {
                UIDomainLocation domainSource = e.EntityView.Module.InstanceFor(UIDomainLocations.DescriptionDomainsDataProvider).GetDomainFromKey(e.EntityView.DomaineSource, ClientContext.Current.ClientId, e.EntityView.DomainsProvider, e.EntityView.Module.InstanceFor(IProvidersHelper.IApplicationInfoProviderDescription).ApplicationInfo);
                if (domainSource == null || !Object.Equals(domainCible.VersionBase, domainSource.VersionBase))
                {
                    e.BusinessResult.AddError(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.DuplicationParametrage.VersionDossierCibleDifferentDossierCible, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.DuplicationParametrage.VersionDossierCibleDifferentDossierCible);
                }
                string dataBaseName = ClientContext.Current.DataBaseName;
                string dataSetLabel = ClientContext.Current.DataSetLabel;
                int domainId = ClientContext.Current.DomainId;

                try
                {
                    ClientContext.Current.DataBaseName = domainCible.DataBaseName;
                    ClientContext.Current.DataSetLabel = domainCible.DataSetLabel;
                    ClientContext.Current.DomainId = domainCible.Id;

                    var resultat = ServiceProviderHelper<IDuplicationParametragesService>.Instance.VerifierMonoSociete();
                    e.EntityView.CheckBusinessResult(resultat);
                    if (resultat.Value == false)
                    {
                        e.BusinessResult.AddError(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.DuplicationParametrage.DossierCibleMultiSociete, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.DuplicationParametrage.DossierCibleMultiSociete);
                    }

                    var codesActivites = ServiceProviderHelper<IDuplicationParametragesService>.Instance.RetournerCodesActivites(ClientContext.Current.InstalledLicence.ApplicationName);

                    if (e.EntityView.CheckBusinessResult(codesActivites)) {
                        foreach (Activity activityUser in ClientContext.Current.InstalledLicence.Activities)
                        {
                            if (!codesActivites.Value.Contains(activityUser.Code))
                            {
                                e.BusinessResult.AddError(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.DuplicationParametrage.ActiviteDossierCibleIncorrecte, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.DuplicationParametrage.ActiviteDossierCibleIncorrecte);
                                break;
                            }
                            else if (Object.Equals(CommonCst.Protection2013.Activites.Viticulture, activityUser.Code))
                            {
                                e.EntityView.VisibiliteMillesime = System.Windows.Visibility.Visible;
                                e.EntityView.VisibiliteCuvee = System.Windows.Visibility.Visible;
                                e.EntityView.VisibiliteCapsules = System.Windows.Visibility.Visible;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    ClientContext.Current.DataBaseName = dataBaseName;
                    ClientContext.Current.DataSetLabel = dataSetLabel;
                    ClientContext.Current.DomainId = domainId;
                }
            }
        }

        private static void DuplicationParametragesUIViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView> e)
        {
            e.EntityView.DomaineCible = EntityKey.Create(new UIDomainLocation());

            EntityKey key = new EntityKey(typeof(UIDomainLocation));
            key.AddValue("Id", ClientContext.Current.DomainId);
            key.AddValue("DataSetLabel", ClientContext.Current.DataSetLabel);
            e.EntityView.DomaineSource = key;
        }

        private static void DuplicationParametragesUIViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<DuplicationParametragesUI, DuplicationParametragesUIView> e)
        {
            ModifierProprietesArticles(e.NewEntity, true);
            ModifierProprietesTiers(e.NewEntity, true);
        }

        private static void ModifierProprietesArticles(DuplicationParametragesUI entity, bool valeur)
        {
            entity.RecuperationStructurationCode = valeur;
            entity.RecuperationCommentairesPiedLigne = valeur;
            entity.RecuperationArticlesTotalisation = valeur;
            entity.RecuperationUnitesVentes = valeur;
            entity.RecuperationZonesLibresArticles = valeur;
            entity.RecuperationEmballages = valeur;
            entity.RecuperationConditionnements = valeur;
            entity.RecuperationNomenclaturesUE = valeur;
            entity.RecuperationMillesimes = valeur;
            entity.RecuperationCuvees = valeur;
            entity.RecuperationFamilles = valeur;
            entity.RecuperationCapsules = valeur;
            entity.RecuperationPalettes = valeur;
            entity.RecuperationProduitsOeno = valeur;
            entity.RecuperationMatSeches = valeur;
            entity.RecuperationPaletteStandard = valeur;
        }

        private void ModifierProprietesArticles(bool valeur)
        {
            RecuperationArticle = valeur;
            RecuperationStructurationCode = valeur;
            RecuperationCommentairesPiedLigne = valeur;
            RecuperationArticlesTotalisation = valeur;
            RecuperationUnitesVentes = valeur;
            RecuperationZonesLibresArticles = valeur;
            if (valeur == true)
            {
                RecuperationEmballages = valeur;
                RecuperationConditionnements = valeur;
                RightTypeEmballages = Lanlavik.Rights.RightType.Write;
                RightTypeConditionnements = Lanlavik.Rights.RightType.Write;
            }
            else
            {
                if (RecuperationClients.Value == false)
                {
                    RecuperationEmballages = valeur;
                    RecuperationConditionnements = valeur;
                    RightTypeEmballages = Lanlavik.Rights.RightType.None;
                    RightTypeConditionnements = Lanlavik.Rights.RightType.None;
                }
                else
                {
                    RecuperationEmballages = true;
                    RecuperationConditionnements = true;
                    RightTypeEmballages = Lanlavik.Rights.RightType.Write;
                    RightTypeConditionnements = Lanlavik.Rights.RightType.Write;
                }
            }
            RecuperationNomenclaturesUE = valeur;
            RecuperationMillesimes = valeur;
            RecuperationCuvees = valeur;
            RecuperationFamilles = valeur;
            RecuperationCapsules = valeur;
            
            if (VisibilitePalettes == Visibility.Visible) RecuperationPalettes = valeur;
            if (VisibiliteProduitOeno == Visibility.Visible) RecuperationProduitsOeno = valeur;
            if (VisibiliteMatSeches == Visibility.Visible) RecuperationMatSeches = valeur;
            if (VisibilitePaletteStandard == Visibility.Visible) RecuperationPaletteStandard = valeur;
        }

        private static void ModifierProprietesTiers(DuplicationParametragesUI entity, bool valeur)
        {
            entity.RecuperationTransporteurs = valeur;
            entity.RecuperationRepresentants = valeur;
            entity.RecuperationCollaborateurs = valeur;
            entity.RecuperationVendeurs = valeur;
            entity.RecuperationReprFiscaux = valeur;
            entity.RecuperationBureauxDouanes = valeur;
            entity.RecuperationDepots = valeur;
            entity.RecuperationFamillesTiers = valeur;
            entity.RecuperationTitres = valeur;
            entity.RecuperationSituationsTVA = valeur;
            entity.RecuperationCategoriesTarifaires = valeur;
            entity.RecuperationDelaisReglements = valeur;
            entity.RecuperationModesReglements = valeur;
            entity.RecuperationFormesImpression = valeur;
            entity.RecuperationFoiresSalons = valeur;
            entity.RecuperationProfilsCommerciaux = valeur;
            entity.RecuperationZonesLibresTiers = valeur;
            entity.RecuperationFonctionsCollaborateurs = valeur;
            entity.RecuperationGestionDroits = valeur;
        }

        private void ModifierProprietesTiers(bool valeur)
        {
            RecuperationClients = valeur;
            RecuperationFournisseurs = valeur;
            RecuperationTransporteurs = valeur;
            if (VisibiliteRepresentant == Visibility.Visible) RecuperationRepresentants = valeur;
            if (VisibiliteCollaborateur == Visibility.Visible) RecuperationCollaborateurs = valeur;
            if (VisibiliteVendeur == Visibility.Visible) RecuperationVendeurs = valeur;
            if (VisibiliteRepresentantFiscal == Visibility.Visible) RecuperationReprFiscaux = valeur;
            if (VisibiliteBureauDouanes == Visibility.Visible) RecuperationBureauxDouanes = valeur;
            if (VisibiliteDepot == Visibility.Visible) RecuperationDepots = valeur;
            RecuperationFamillesTiers = valeur;
            RecuperationTitres = valeur;
            RecuperationSituationsTVA = valeur;
            RecuperationCategoriesTarifaires = valeur;
            RecuperationDelaisReglements = valeur;
            RecuperationModesReglements = valeur;
            RecuperationFormesImpression = valeur;
            RecuperationFoiresSalons = valeur;
            RecuperationProfilsCommerciaux = valeur;
            RecuperationZonesLibresTiers = valeur;
            RecuperationFonctionsCollaborateurs = valeur;
            RecuperationGestionDroits = valeur;
            RecuperationZonesLibresTiers = valeur;
        }
    }
}
