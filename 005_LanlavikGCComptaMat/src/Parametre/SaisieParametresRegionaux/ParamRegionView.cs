using System.Windows;
using Lanlavik.Collections.ObjectModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.UIServices;
using System;
using Lanlavik.Windows.Rights.Infragistics;
using Lanlavik.Data.Internal;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux {
    /// <remarks>Vue sur l'entité métier <see cref="ParamRegion"/>.</remarks>
    public class ParamRegionView : EntityViewBase<ParamRegion> {
        /// <summary>Instance du champ associé à la propriété de la classe EntityView correspondant à l'entité gérée par cette EntityView.</summary>
        public static readonly EntityInstanceProperty<ParamRegion, ParamRegionView> ParamRegionViewInstance = new EntityInstanceProperty<ParamRegion, ParamRegionView>();

        /// <summary>PropertyDescription de la propriété Id.</summary>
        public static readonly EntityValueProperty<ParamRegion, ParamRegionView, String> IdProperty = new EntityValueProperty<ParamRegion, ParamRegionView, String>("Id");
        /// <summary>Identifiant du paramétrage régional.</summary>
        public String Id {
            get { return this.GetValue<String>(IdProperty); }
            set { this.SetValue(IdProperty, value); }
        }

        /// <summary>PropertyDescription de la propriété LibelleParamRegion.</summary>
        public static readonly EntityValueProperty<ParamRegion, ParamRegionView, String> LibelleParamRegionProperty = new EntityValueProperty<ParamRegion, ParamRegionView, String>("LibelleParamRegion");
        /// <summary>Libellé du paramétrage régional.</summary>
        public String LibelleParamRegion {
            get { return this.GetValue<String>(LibelleParamRegionProperty); }
            set { this.SetValue(LibelleParamRegionProperty, value); }
        }

        /// <summary>PropertyDescription de la propriété LibelleRegion.</summary>
        public static readonly EntityValueProperty<ParamRegion, ParamRegionView, String> LibelleRegionProperty = new EntityValueProperty<ParamRegion, ParamRegionView, String>("LibelleRegion");
        /// <summary>Libellé de la région.</summary>
        public String LibelleRegion {
            get { return this.GetValue<String>(LibelleRegionProperty); }
            set { this.SetValue(LibelleRegionProperty, value); }
        }

        /// <summary>PropertyDescription de la propriété EstParamRegionLanlavik.</summary>
        public static readonly EntityValueProperty<ParamRegion, ParamRegionView, Boolean?> EstParamRegionLanlavikProperty = new EntityValueProperty<ParamRegion, ParamRegionView, Boolean?>("EstParamRegionLanlavik");
        /// <summary>Indique si le paramétrage régional est fourni par l'éditeur.</summary>
        public Boolean? EstParamRegionLanlavik {
            get { return this.GetValue<Boolean?>(EstParamRegionLanlavikProperty); }
            set { this.SetValue(EstParamRegionLanlavikProperty, value); }
        }

        /// <summary>PropertyDescription de la propriété ModePaieCaps.</summary>
        public static readonly EntityValueProperty<ParamRegion, ParamRegionView, ParametreCst.ModePaieCapsEnum> ModePaieCapsProperty = new EntityValueProperty<ParamRegion, ParamRegionView, ParametreCst.ModePaieCapsEnum>("ModePaieCaps");
        /// <summary>Mode de paiement des capsules.</summary>
        public ParametreCst.ModePaieCapsEnum ModePaieCaps {
            get { return this.GetValue<ParametreCst.ModePaieCapsEnum>(ModePaieCapsProperty); }
            set { this.SetValue(ModePaieCapsProperty, value); }
        }

        /// <summary>PropertyDescription de la propriété InscrPertesComptaMat.</summary>
        public static readonly EntityValueProperty<ParamRegion, ParamRegionView, ParametreCst.InscrPertesComptaMatEnum> InscrPertesComptaMatProperty = new EntityValueProperty<ParamRegion, ParamRegionView, ParametreCst.InscrPertesComptaMatEnum>("InscrPertesComptaMat");
        /// <summary>Mode d'inscription des pertes en comptabilité matière.</summary>
        public ParametreCst.InscrPertesComptaMatEnum InscrPertesComptaMat {
            get { return this.GetValue<ParametreCst.InscrPertesComptaMatEnum>(InscrPertesComptaMatProperty); }
            set { this.SetValue(InscrPertesComptaMatProperty, value); }
        }

        /// <summary>PropertyDescription de la propriété ForceParametres.</summary>
        public static readonly EntityValueProperty<ParamRegion, ParamRegionView, Boolean?> ForceParametresProperty = new EntityValueProperty<ParamRegion, ParamRegionView, Boolean?>("ForceParametres");
        /// <summary>Indique si les paramètres sont forcés.</summary>
        public Boolean? ForceParametres {
            get { return this.GetValue<Boolean?>(ForceParametresProperty); }
            set { this.SetValue(ForceParametresProperty, value); }
        }

        /// <summary>PropertyDescription de la propriété ParamRegionDetails.</summary>
        public static readonly EntityReferenceProperty<ParamRegion, ParamRegionView, ParamRegionDetails, ParamRegionDetailsView> ParamRegionDetailsProperty = new EntityReferenceProperty<ParamRegion, ParamRegionView, ParamRegionDetails, ParamRegionDetailsView>("ParamRegionDetails");
        /// <summary>Détails du paramétrage régional.</summary>
        public ParamRegionDetailsView ParamRegionDetails {
            get { return this.GetValue<ParamRegionDetailsView>(ParamRegionDetailsProperty); }
        }

        /// <summary>Exécute le constructeur par défaut.</summary>
        public ParamRegionView() {
        }

        /// <summary>
        /// Défini la visiblité de RepartirRegionVisible lorsque EstParamRegionLanlavik est changé
        /// </summary>
        [DependOn("EstParamRegionLanlavik")]
        public Visibility RepartirRegionVisible {
            get {
                // Reading Value throws InvalidOperationException when EstParamRegionLanlavik is
                // null; the same holds for every getter below that reads it.
                if (EstParamRegionLanlavik.Value) {
                    // Settings supplied by the publisher hide the split-by-region control;
                    // user-defined settings show it.
                    return BoolToVisibility(false);
                }

                return BoolToVisibility(true);
            }
        }

        /// <summary>
        /// Défini la visibilité de LabelLibelleParamVisible lorsque EstParamRegionLanlavik est changé
        /// </summary>
        [DependOn("EstParamRegionLanlavik")]
        public Visibility LabelLibelleParamVisible {
            get {
                // The label is shown for publisher-supplied settings, while the editable text box
                // below is shown for the others, so exactly one of the two is visible.
                return BoolToVisibility(EstParamRegionLanlavik.Value);
            }
        }

        /// <summary>
        /// Défini la visibilité de TextBoxLibelleParamVisible lorsque EstParamRegionLanlavik est changé
        /// </summary>
        [DependOn("EstParamRegionLanlavik")]
        public Visibility TextBoxLibelleParamVisible {
            get {
                return BoolToVisibility(!EstParamRegionLanlavik.Value);
            }
        }

        /// <summary>
        /// Défini la visibilité du composantRecolteConversion en fonction du Id selectionné
        /// </summary>
        [DependOn("Id")]
        public Visibility RecolteConversionChampVisibilite {
            // The comparison is ordinal and case-sensitive, so the Id must match the Champagne
            // code exactly; a null Id is treated as non-Champagne.
            get { return BoolToVisibility(string.Equals(Id, ParametreCst.ParamRegionCode.Champagne, StringComparison.Ordinal)); }
        }

        /// <summary>
        /// Défini la visibilité du composantRecolteConversion en fonction du Id selectionné
        /// </summary>
        [DependOn("Id")]
        public Visibility RecolteConversionNonChampVisibilite {
            // Always the opposite of RecolteConversionChampVisibilite, so exactly one conversion
            // component is visible.
            get { return BoolToVisibility(!string.Equals(Id, ParametreCst.ParamRegionCode.Champagne, StringComparison.Ordinal)); }
        }

        /// <summary>
        /// Défini la visibilité du composantRecolteConversionExportVisibilite uniquement sur l'application France.
        /// </summary>
        public Visibility RecolteConversionExportVisibilite {
            // No DependOn attribute: this depends on the application context rather than on the
            // entity, so it is not re-evaluated when view properties change.
            get { return BoolToVisibility(InfosAppliUIContext.DefaultContext.EstAppliFrance); }
        }

        /// <summary>
        /// Permet l'accès au composant en fonction des informations de param region.
        /// </summary>
        [DependOn("EstParamRegionLanlavik")]
        public Boolean AccesComposant {
            get {
                // Access is granted only for publisher-supplied settings.
                if (EstParamRegionLanlavik.Value) {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Active ou non le composant en fonction du paramRegion
        /// </summary>
        [DependOn("EstParamRegionLanlavik")]
        public RightType ComposantGriseRightType {
            get {
                // Publisher-supplied settings make the component read-only; user-defined settings
                // leave it enabled.
                if (EstParamRegionLanlavik.Value) {
                    return RightType.ReadOnly;
                }
                return RightType.Enabled;
            }
        }
    }
}
