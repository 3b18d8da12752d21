/*
 * Exposes the role flags of a RolesTiers entity as eight nullable boolean properties on an entity
 * view, each read and written through a static descriptor passed to GetValue and SetValue. The
 * static constructor attaches one shared handler to the Changing event of seven of these
 * descriptors, and that handler sets CancelValue on every change it receives. EstDepot is the one
 * role without that handler.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe qui représente les champs composent les roles associés à un tiers.
    /// </summary>
    public class RolesTiersView : EntityViewBase<RolesTiers>
    {
        /// <summary>
        /// Descriptor built without a property name, unlike the eight value descriptors below;
        /// being static, it is shared by every instance of the view.
        /// </summary>
        public static readonly EntityInstanceProperty<RolesTiers, RolesTiersView> RolesTiersViewInstance = new EntityInstanceProperty<RolesTiers, RolesTiersView>();
        /// <summary>
        /// Each descriptor is typed bool? and named with the same string as the property that reads
        /// it, e.g. "EstClient" here for EstClient, so a flag can be null as well as true or false.
        /// </summary>
        public static readonly EntityValueProperty<RolesTiers, RolesTiersView, bool?> EstClientProperty = new EntityValueProperty<RolesTiers, RolesTiersView, bool?>("EstClient");
        public static readonly EntityValueProperty<RolesTiers, RolesTiersView, bool?> EstCollaborateurProperty = new EntityValueProperty<RolesTiers, RolesTiersView, bool?>("EstCollaborateur");
        public static readonly EntityValueProperty<RolesTiers, RolesTiersView, bool?> EstDepotProperty = new EntityValueProperty<RolesTiers, RolesTiersView, bool?>("EstDepot");
        public static readonly EntityValueProperty<RolesTiers, RolesTiersView, bool?> EstFournisseurProperty = new EntityValueProperty<RolesTiers, RolesTiersView, bool?>("EstFournisseur");
        public static readonly EntityValueProperty<RolesTiers, RolesTiersView, bool?> EstRepresentantProperty = new EntityValueProperty<RolesTiers, RolesTiersView, bool?>("EstRepresentant");
        public static readonly EntityValueProperty<RolesTiers, RolesTiersView, bool?> EstRepresentantFiscalProperty = new EntityValueProperty<RolesTiers, RolesTiersView, bool?>("EstRepresentantFiscal");
        public static readonly EntityValueProperty<RolesTiers, RolesTiersView, bool?> EstTransporteurProperty = new EntityValueProperty<RolesTiers, RolesTiersView, bool?>("EstTransporteur");
        public static readonly EntityValueProperty<RolesTiers, RolesTiersView, bool?> EstVendeurProperty = new EntityValueProperty<RolesTiers, RolesTiersView, bool?>("EstVendeur");

        /// <summary>
        /// C# runs the static field initializers above before this body, so every descriptor
        /// already exists when its event is subscribed; the subscriptions happen once for the type,
        /// not once per view instance.
        /// </summary>
        static RolesTiersView()
        {
            EstClientProperty.Changing += EstTiersProperty_Changing;
            EstCollaborateurProperty.Changing += EstTiersProperty_Changing;
            EstFournisseurProperty.Changing += EstTiersProperty_Changing;
            EstRepresentantProperty.Changing += EstTiersProperty_Changing;
            EstRepresentantFiscalProperty.Changing += EstTiersProperty_Changing;
            EstTransporteurProperty.Changing += EstTiersProperty_Changing;
            EstVendeurProperty.Changing += EstTiersProperty_Changing;
        }

        /// <summary>
        /// Ignores the old and new values: every change raised by the seven subscribed descriptors
        /// gets CancelValue set to true, whichever view instance it came from.
        /// </summary>
        private static void EstTiersProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RolesTiers, RolesTiersView, bool?> e)
        {
            e.CancelValue = true;
        }

        /// <summary> Indique si le tiers est client </summary>
        public bool? EstClient
        {
            // Reads go through the shared descriptor, so the view keeps no field of its own for
            // the flag; the other seven properties follow the same pattern with their own
            // descriptor.
            get { return GetValue<bool?>(EstClientProperty); }
            set { SetValue<bool?>(EstClientProperty, value); }
        }

        /// <summary> Indique si le tiers est collaborateur </summary>
        public bool? EstCollaborateur
        {
            get { return GetValue<bool?>(EstCollaborateurProperty); }
            set { SetValue<bool?>(EstCollaborateurProperty, value); }
        }

        /// <summary> Indique si le tiers est dépôt </summary>
        public bool? EstDepot
        {
            // EstDepotProperty is not subscribed in the static constructor, so changes to this
            // flag reach SetValue without passing through EstTiersProperty_Changing.
            get { return GetValue<bool?>(EstDepotProperty); }
            set { SetValue<bool?>(EstDepotProperty, value); }
        }

        /// <summary> Indique si le tiers est fournisseur </summary>
        public bool? EstFournisseur
        {
            get { return GetValue<bool?>(EstFournisseurProperty); }
            set { SetValue<bool?>(EstFournisseurProperty, value); }
        }

        /// <summary> Indique si le tiers est représentant </summary>
        public bool? EstRepresentant
        {
            get { return GetValue<bool?>(EstRepresentantProperty); }
            set { SetValue<bool?>(EstRepresentantProperty, value); }
        }

        /// <summary> Indique si le tiers est représentant fiscal </summary>
        public bool? EstRepresentantFiscal
        {
            get { return GetValue<bool?>(EstRepresentantFiscalProperty); }
            set { SetValue<bool?>(EstRepresentantFiscalProperty, value); }
        }

        /// <summary> Indique si le tiers est transporteur </summary>
        public bool? EstTransporteur
        {
            get { return GetValue<bool?>(EstTransporteurProperty); }
            set { SetValue<bool?>(EstTransporteurProperty, value); }
        }

        /// <summary> Indique si le tiers est vendeur </summary>
        public bool? EstVendeur
        {
            get { return GetValue<bool?>(EstVendeurProperty); }
            set { SetValue<bool?>(EstVendeurProperty, value); }
        }
    }
}
