/*
 * Wraps a Lanlavik.GC.ComptaMat.Parametre.CommuneProduction entity in a view that exposes seven
 * values: five strings, EntrepriseFacturanteId as a Guid and Id as a nullable int. Each value is
 * described once by a static descriptor field. The matching instance property reads and writes
 * through the base class's GetValue and SetValue with that descriptor, so this class keeps no
 * value in a field of its own. The descriptors are shared by every instance of the view, while the
 * values read through them belong to each view instance.
 */
namespace Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante {
    using IF=Lanlavik.Windows.Data;
    using IF_PD=Lanlavik.Windows.Data.PropertyDescription;
    using IF_SF=Lanlavik.Windows.Data.Filters;
    using IF_IN=Lanlavik.Windows.Data.Internal;
    using RCD=System.CodeDom.Compiler.GeneratedCodeAttribute;
    
    
    /// <summary>
    /// The type argument ties this view to CommuneProduction, and every descriptor below repeats
    /// that entity type and this view type as its first two type arguments, so each descriptor is
    /// typed to this exact pair.
    /// </summary>
    public class CommuneProductionView : IF.EntityViewBase<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction> {
        
        /// <summary>
        /// Describes the view instance as a whole rather than one value, which is why, unlike the
        /// value descriptors, it is built without a name string.
        /// </summary>
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityInstanceProperty<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction, CommuneProductionView> CommuneProductionViewInstance = new IF_PD.EntityInstanceProperty<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction, CommuneProductionView>();
        
        /// <summary>
        /// Each value descriptor is built with a string identical to the C# property it backs, here
        /// "CodeInsee"; when renaming a property, rename the string with it so the two keep naming
        /// the same value.
        /// </summary>
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction, CommuneProductionView, string> CodeInseeProperty = new IF_PD.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction, CommuneProductionView, string>("CodeInsee");
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction, CommuneProductionView, string> CodePostalProperty = new IF_PD.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction, CommuneProductionView, string>("CodePostal");
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction, CommuneProductionView, string> DepartementProperty = new IF_PD.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction, CommuneProductionView, string>("Departement");
        
        /// <summary>
        /// Typed as a plain Guid rather than a nullable one, so unlike Id below the property can
        /// never return null and has no null state to test.
        /// </summary>
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction, CommuneProductionView, System.Guid> EntrepriseFacturanteIdProperty = new IF_PD.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction, CommuneProductionView, System.Guid>("EntrepriseFacturanteId");
        
        /// <summary>
        /// Nullable int, so Id can be read back as null; callers must check HasValue before using
        /// it as a number.
        /// </summary>
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction, CommuneProductionView, System.Nullable<int>> IdProperty = new IF_PD.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction, CommuneProductionView, System.Nullable<int>>("Id");
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction, CommuneProductionView, string> NomProperty = new IF_PD.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction, CommuneProductionView, string>("Nom");
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction, CommuneProductionView, string> PaysProperty = new IF_PD.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.CommuneProduction, CommuneProductionView, string>("Pays");
        
        /// <summary>
        /// Needs no setup, because every descriptor is static readonly and is built with the type,
        /// before any instance exists.
        /// </summary>
        public CommuneProductionView() {
        }
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeInsee {
            get {
                // Reads through CodeInseeProperty; every other getter in this view follows the
                // same pattern with its own descriptor and type argument.
                return GetValue<string>(CodeInseeProperty);
            }
            set {
                // Getter and setter pass the same descriptor, so both address the same named
                // value.
                SetValue<string>(CodeInseeProperty, value);
            }
        }
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodePostal {
            get {
                return GetValue<string>(CodePostalProperty);
            }
            set {
                SetValue<string>(CodePostalProperty, value);
            }
        }
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Departement {
            get {
                return GetValue<string>(DepartementProperty);
            }
            set {
                SetValue<string>(DepartementProperty, value);
            }
        }
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid EntrepriseFacturanteId {
            get {
                return GetValue<System.Guid>(EntrepriseFacturanteIdProperty);
            }
            set {
                // The type argument repeats the descriptor's value type, System.Guid; if the type
                // of EntrepriseFacturanteId changes, change the descriptor, the getter and the
                // setter together.
                SetValue<System.Guid>(EntrepriseFacturanteIdProperty, value);
            }
        }
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> Id {
            get {
                return GetValue<System.Nullable<int>>(IdProperty);
            }
            set {
                // Accepts null as well as a number, matching the Nullable<int> type of IdProperty.
                SetValue<System.Nullable<int>>(IdProperty, value);
            }
        }
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Nom {
            get {
                return GetValue<string>(NomProperty);
            }
            set {
                SetValue<string>(NomProperty, value);
            }
        }
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Pays {
            get {
                return GetValue<string>(PaysProperty);
            }
            set {
                SetValue<string>(PaysProperty, value);
            }
        }
    }
}
