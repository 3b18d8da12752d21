/*
 * Exposes a campaign-export UI entity to the view layer through static property descriptors: each
 * public property reads or writes its value by passing its descriptor to GetValue or SetValue, so
 * the descriptor, not a field of this class, identifies the value. A single static instance
 * descriptor carries a default-values event, which the type initializer hooks so that every newly
 * created entity starts with an empty campaign attached and a fresh identifier. The company name
 * is editable text, the campaign is exposed read-only as a nested view, and the identifier is a
 * Guid that can be read or replaced.
 */
namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Définit une campagne de communication à exporter pour les clients.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class CampagneCommunicationUIView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.GC.GestionCom.GRC.CampagneCommunicationUI>
    {
        
        /// <summary>
        /// Runs once for the type; C# runs all static field initializers before this body, so the
        /// instance descriptor declared further down is already built when the handler is attached
        /// here.
        /// </summary>
        static CampagneCommunicationUIView()
        {
            CampagneCommunicationUIViewInstance.SetDefaultValues += CampagneCommunicationUIViewInstance_SetDefaultValues;
        }
        
        /// <summary>
        /// Fills the entity carried in the event arguments when a new one is created; the handler
        /// can be static because it touches only e.NewEntity and is attached to a static
        /// descriptor.
        /// </summary>
        private static void CampagneCommunicationUIViewInstance_SetDefaultValues(object sender, global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<global::Lanlavik.GC.GestionCom.GRC.CampagneCommunicationUI, CampagneCommunicationUIView> e)
        {
            // The view gives CampagneCommunication no setter, so this is where a new entity
            // receives its campaign object.
            e.NewEntity.CampagneCommunication = new global::Lanlavik.GC.GestionCom.GRC.CampagneCommunication();
			// Each new entity gets its own Guid rather than starting at Guid.Empty.
			e.NewEntity.Id = System.Guid.NewGuid();
        }
        
        /// <summary>
        /// Represents the information about the property 'RaisonSociale'.
        /// </summary>
        public static readonly global::Lanlavik.Windows.Data.Internal.ViewBase<global::Lanlavik.GC.GestionCom.GRC.CampagneCommunicationUI>.ViewValueProperty<CampagneCommunicationUIView, string> RaisonSocialeProperty = new global::Lanlavik.Windows.Data.Internal.ViewBase<global::Lanlavik.GC.GestionCom.GRC.CampagneCommunicationUI>.ViewValueProperty<CampagneCommunicationUIView, string>("RaisonSociale", string.Empty);
        
        /// <summary>
        /// Raison socialle de l'entreprise ou du tiers.
        /// </summary>
        public string RaisonSociale
        {
            get
            {
                return this.GetValue(RaisonSocialeProperty);
            }
            set
            {
                this.SetValue(RaisonSocialeProperty, value);
            }
        }
        
        /// <summary>
        /// Represents a Singleton view instance of the <see cref="CampagneCommunicationUIView" /> type.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.GRC.CampagneCommunicationUI, CampagneCommunicationUIView> CampagneCommunicationUIViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.GRC.CampagneCommunicationUI, CampagneCommunicationUIView>();
        
        /// <summary>
        /// Property information associated with the View's child property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.GC.GestionCom.GRC.CampagneCommunicationUI, CampagneCommunicationUIView, global::Lanlavik.GC.GestionCom.GRC.CampagneCommunication, global::Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView> CampagneCommunicationProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.GC.GestionCom.GRC.CampagneCommunicationUI, CampagneCommunicationUIView, global::Lanlavik.GC.GestionCom.GRC.CampagneCommunication, global::Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView>("CampagneCommunication");
        
        /// <summary>
        /// Returns the property value 'CampagneCommunication'.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView CampagneCommunication
        {
            get
            {
                // Returns the nested CampagneCommunicationView that the reference descriptor
                // provides for the entity's campaign; with no setter here, changes to the campaign
                // go through the returned view.
                return this.GetValue(CampagneCommunicationProperty);
            }
        }
        
        /// <summary>
        /// Property information associated with the Entity base class's Id property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.GRC.CampagneCommunicationUI, CampagneCommunicationUIView, System.Guid> IdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.GRC.CampagneCommunicationUI, CampagneCommunicationUIView, System.Guid>("Id");
        
        /// <summary>
        /// Returns or sets the property value 'Id'.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                // Reads the Id that the default-values handler set to a new Guid at creation,
                // unless a caller has since overwritten it through the setter.
                return this.GetValue(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }
    }
}
