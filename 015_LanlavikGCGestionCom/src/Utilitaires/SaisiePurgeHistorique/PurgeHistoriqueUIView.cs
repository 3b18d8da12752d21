namespace Lanlavik.GC.GestionCom.Utilitaires.SaisiePurgeHistorique {
    using System;
    using System.Linq;
    using Lanlavik.GC.Common.Besoin;
    using Lanlavik.GC.Common.Divers;
    using Lanlavik.GC.Common.ExtensionMethods;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.GestionCom.Utilitaires.Lookup;
    using Lanlavik.Progiciel.Data.Treatment;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Progiciel.Treatment;
    using Lanlavik.Data;
    using Lanlavik.ComponentModel;
    using Lanlavik.Resources;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.Serialization;
    using Lanlavik.Windows.Internals;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Serialization;

    /// <summary>
    /// Vue de formulaire saisie.
    /// </summary>
    // Entity view [IGC1A0C3B-72C3-48DC-AFBD-48959B6662F1]
    public partial class PurgeHistoriqueUIView : Lanlavik.Windows.Data.EntityViewBase<PurgeHistoriqueUI> {

        /// <summary>
        /// Gets the PurgeHistorique view.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Utilitaires.SaisiePurgeHistorique.PurgeHistoriqueView PurgeHistorique {
            get {
                return this.GetValue(PurgeHistoriqueProperty);
            }
        }

        /// <summary>
        /// Gets the ListeEntreprises list.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.Tiers.EntrepriseFacturanteView> ListeEntreprises {
            get {
                return this.GetValue(ListeEntreprisesProperty);
            }
        }

        /// <summary>
        /// Gets the ListeExercices list.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.GC.GestionCom.Utilitaires.Lookup.ExoComptaSocieView> ListeExercices {
            get {
                return this.GetValue(ListeExercicesProperty);
            }
        }

        /// <summary>
        /// Gets the ListeExercicesPurgesOK list.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.GC.GestionCom.Utilitaires.Lookup.ExoComptaSocieView> ListeExercicesPurgesOK {
            get {
                return this.GetValue(ListeExercicesPurgesOKProperty);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> CuverieActive {
            get {
                return this.GetValue(CuverieActiveProperty);
            }
            set {
                this.SetValue(CuverieActiveProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateActivationCuverie {
            get {
                return this.GetValue(DateActivationCuverieProperty);
            }
            set {
                this.SetValue(DateActivationCuverieProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid SocieteIdCourant {
            get {
                return this.GetValue(SocieteIdCourantProperty);
            }
            set {
                this.SetValue(SocieteIdCourantProperty, value);
            }
        }
    }
}
