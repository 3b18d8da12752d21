/*
 * Presents a cuvee entity as an editable view with Id, Libelle and Code, and enforces its entry
 * rules. The static constructor creates the property descriptors once for the type, and each
 * instance constructor attaches its own handlers to the validation, default-value and change
 * events of those shared descriptors. A Libelle or Code change is rejected when it is empty, or
 * when another item in the owning module's current list already holds the same value, compared
 * case-insensitively. Whole-entity validation looks up the character count configured for the
 * cuvee element of the product code composition and passes it to CuveeRules. Each new entity gets
 * a fresh Guid as its Id.
 */
#pragma warning disable 1591

namespace Lanlavik.GC.GestionCom.Stock.SaisieCuvee {
    
    
    /// <summary>
    /// Entity object view class.
    /// </summary>
    public class CuveeView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.Cuvee> {
        
        /// <summary>
        /// Descriptor for the whole entity, whose Validating and SetDefaultValues events carry the
        /// entity-level rules below.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView> CuveeViewInstance;
        
        /// <summary>
        /// Value descriptors keyed by the names "Id", "Libelle" and "Code"; the properties at the
        /// end of the class read and write through them with GetValue and SetValue.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView, System.Guid> IdProperty;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView, string> LibelleProperty;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView, string> CodeProperty;
        
        /// <summary>
        /// Constructs a new CuveeView object.
        /// </summary>
        public CuveeView() {
            // These descriptors are static, so every view constructed adds one more handler to the
            // same shared events.
            CuveeViewInstance.Validating += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView>>(this.CuveeViewInstance_Validating);
            CuveeViewInstance.SetDefaultValues += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView>>(this.CuveeViewInstance_SetDefaultValues);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView, string>)(LibelleProperty)).Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView, string>>(this.LibelleProperty_Changing);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView, string>)(CodeProperty)).Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView, string>>(this.CodeProperty_Changing);
        }
        
        /// <summary>
        /// Runs once, before the type is first used, so the descriptors exist before any instance
        /// constructor subscribes to them; only Libelle is given a maximum length, taken from
        /// TailleDonnees.LIBELLE_TAILLE.
        /// </summary>
        static CuveeView() {
            CuveeViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView>();
            IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView, System.Guid>("Id");
            LibelleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView, string>("Libelle");
            CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView, string>("Code");
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView, string>)(LibelleProperty)).MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.LIBELLE_TAILLE;
        }
        
        private void CuveeViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView> e) {
            // Stays 0 when no composition element has the Cuvee type, and 0 is then what
            // ControlerCuvee receives.
            int nbCaracteres = 0;
            Lanlavik.Data.BusinessResult result;
            Lanlavik.GC.GestionCom.Produits.ProduitDataProvider produitDataProvider = ((Lanlavik.ComponentModel.IObjectProvider)this.Module).InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitDataProvider>(Lanlavik.GC.GestionCom.Produits.ProduitDataProvider.DefaultDescription);
            System.Collections.Generic.IEnumerable<Lanlavik.GC.GestionCom.Produits.CompoCodeElement> elements = produitDataProvider.CompoCodeUIService.DonnerListe(out result);
            // The result of DonnerListe goes through ThrowBusinessResult before the returned
            // elements are read.
            this.ThrowBusinessResult(result);
            // Only the first element of type Cuvee counts; the loop stops at it.
            foreach (Lanlavik.GC.GestionCom.Produits.CompoCodeElement element in elements) {
                if (element.TypeElt == Lanlavik.GC.GestionCom.Produits.ProduitCst.CompoCodeNotion.Cuvee) {
                    nbCaracteres = element.NbCar;
                    break;
                }
            }
            // Receives the entity being updated, the generic notion text from the cuvee service,
            // the character count found above, and e.BusinessResult, which collects any
            // violations.
            CuveeRules.ControlerCuvee(e.EntityView.UpdatingEntity, Lanlavik.ServiceModel.ServiceProviderHelper<ICuveeService>.Instance.GetNotionCuveeResGenerique(), nbCaracteres, e.BusinessResult);
        }
        
        private void CodeProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView, string> e) {
            // A null or "" code records a LibCodeObligatoire error and skips the duplicate search.
            if (string.IsNullOrEmpty(e.ProposedValue)) {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["Code"].Violations.Add(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.Cuvee.LibCodeObligatoire, Lanlavik.Data.BusinessViolationLevel.Error, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.Cuvee.LibCodeObligatoire);
                return;
            }
            // The duplicate search assumes the owning module is a SaisieCuveeModule, because the
            // result of the as cast is used without a check.
            SaisieCuveeModule module = e.EntityView.Module as SaisieCuveeModule;
            foreach (CuveeView cuvee in module.CurrentItems) {
                // Example: a proposed "ab" matches an existing "AB" on a view with another Id, so
                // LibCodeExistant is recorded with "ab" as its argument. Comparing the sender's Id
                // skips the view being edited, so keeping its own code is not flagged. The
                // duplicate error is attached under UpdatingEntity, while the empty-code error
                // above is attached under Entity.
                if (string.Compare(cuvee.Code, e.ProposedValue, true, System.Globalization.CultureInfo.CurrentCulture) == 0 && ((CuveeView)sender).Id != cuvee.Id) {
                    e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef["Code"].Violations.Add(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.Cuvee.LibCodeExistant, Lanlavik.Data.BusinessViolationLevel.Error, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.Cuvee.LibCodeExistant, new string[] { e.ProposedValue });
                    return;
                }
            }
        }
        
        /// <summary>
        /// Same checks as for Code, applied to Libelle with the LibCuveeObligatoire and
        /// LibCuveeExistante errors, both recorded under e.EntityView.Entity.
        /// </summary>
        private void LibelleProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView, string> e) {
            if (string.IsNullOrEmpty(e.ProposedValue)) {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["Libelle"].Violations.Add(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.Cuvee.LibCuveeObligatoire, Lanlavik.Data.BusinessViolationLevel.Error, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.Cuvee.LibCuveeObligatoire);
                return;
            }
            SaisieCuveeModule module = e.EntityView.Module as SaisieCuveeModule;
            foreach (CuveeView cuvee in module.CurrentItems) {
                if (string.Compare(cuvee.Libelle, e.ProposedValue, true, System.Globalization.CultureInfo.CurrentCulture) == 0 && ((CuveeView)sender).Id != cuvee.Id) {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["Libelle"].Violations.Add(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.Cuvee.LibCuveeExistante, Lanlavik.Data.BusinessViolationLevel.Error, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.Cuvee.LibCuveeExistante, new string[] { e.ProposedValue });
                    return;
                }
            }
        }
        
        private void CuveeViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Stock.Cuvee, CuveeView> e) {
            // Every new entity gets its own Guid, which the duplicate checks rely on to tell the
            // edited view apart from the others.
            e.NewEntity.Id = System.Guid.NewGuid();
        }
        
        /// <summary>
        /// Declares that this value depends on IsAdding.
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("IsAdding")]
        public Lanlavik.Rights.RightType CodeCuveeRightType {
            get {
                if ((this.IsAdding == false)) {
                    return Lanlavik.Rights.RightType.ReadOnly;
                }
                else {
                    return Lanlavik.Rights.RightType.Write;
                }
            }
        }
        
        /// <summary>
        /// Entity identifier, set by the default-value handler and compared in both duplicate
        /// checks.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id {
            get {
                return this.GetValue<System.Guid>(IdProperty);
            }
            set {
                this.SetValue<System.Guid>(IdProperty, value);
            }
        }
        
        /// <summary>
        /// Label, limited to LIBELLE_TAILLE characters and checked for presence and uniqueness when
        /// it changes.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle {
            get {
                return this.GetValue<string>(LibelleProperty);
            }
            set {
                this.SetValue<string>(LibelleProperty, value);
            }
        }
        
        /// <summary>
        /// Code, checked for presence and uniqueness when it changes, and editable only according
        /// to CodeCuveeRightType.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code {
            get {
                return this.GetValue<string>(CodeProperty);
            }
            set {
                this.SetValue<string>(CodeProperty, value);
            }
        }
    }
}

#pragma warning restore 1591
