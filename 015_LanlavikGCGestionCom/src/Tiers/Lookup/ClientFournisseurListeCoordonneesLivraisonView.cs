/*
 * Exposes one delivery contact record of the ClientFournisseurListeCoordonneesLivraison entity as
 * a view, with ten text fields and one Guid field. The class keeps no backing fields of its own.
 * Each property getter calls the base class's GetValue, and each setter calls SetValue, with the
 * matching static descriptor as the key. Storage and any behaviour around it belong to
 * EntityViewBase. The descriptors are static readonly, so all view instances share them, and type
 * initialization creates them before any property can use them.
 */
using System;
using System.Linq;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>
    /// The generic argument ties the view to its entity type, and every descriptor below repeats
    /// that entity type plus this view type as type arguments.
    /// </summary>
    public class ClientFournisseurListeCoordonneesLivraisonView : EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison>
    {
        /// <summary>
        /// Unlike the value descriptors that follow, this one gets no name string and no value
        /// type. It is typed only by the entity and this view, and no property in this class reads
        /// it.
        /// </summary>
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView> ClientFournisseurListeCoordonneesLivraisonViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView>();
        /// <summary>
        /// Each value descriptor pairs a name string with a value type, and both match the property
        /// that uses it: "Adresse" with System.String here. When renaming a property or changing
        /// its type, update the string, the third type argument and the property's
        /// GetValue&lt;T&gt; and SetValue&lt;T&gt; calls together.
        /// </summary>
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String> AdresseProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String>("Adresse");
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String> CodePostalProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String>("CodePostal");
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String> CommuneProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String>("Commune");
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String> EmailProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String>("Email");
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String> FaxProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String>("Fax");
        /// <summary>
        /// Nom and Prenom below are kept as two separate descriptors. Nothing in this class
        /// combines them into one display name.
        /// </summary>
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String> NomProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String>("Nom");
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String> PaysProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String>("Pays");
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String> PrenomProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String>("Prenom");
        /// <summary>
        /// The two phone numbers (TelFixe here and TelMobile next) and Fax are independent string
        /// fields. Nothing in this class checks that one of them is filled.
        /// </summary>
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String> TelFixeProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String>("TelFixe");
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String> TelMobileProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.String>("TelMobile");
        /// <summary>
        /// This is the only descriptor whose value type is not System.String. Its property
        /// therefore returns a value type instead of a possibly null reference.
        /// </summary>
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.Guid> TitreIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurListeCoordonneesLivraison, ClientFournisseurListeCoordonneesLivraisonView, System.Guid>("TitreId");
        /// <summary>
        /// The getter and setter use the same static descriptor, so a value written through Adresse
        /// is read back through the same key. The value, null included, passes to SetValue
        /// unchanged, with no trimming or validation here.
        /// </summary>
        public System.String Adresse
        {
            get
            {
                return this.GetValue<System.String>(AdresseProperty);
            }
            set
            {
                this.SetValue<System.String>(AdresseProperty, value);
            }
        }
        /// <summary>
        /// CodePostal is typed as a string, not a number, so the class does no numeric conversion
        /// or range check.
        /// </summary>
        public System.String CodePostal
        {
            get
            {
                return this.GetValue<System.String>(CodePostalProperty);
            }
            set
            {
                this.SetValue<System.String>(CodePostalProperty, value);
            }
        }
        /// <summary>
        /// Commune and CodePostal are separate fields. Nothing in this class checks that they agree
        /// with each other.
        /// </summary>
        public System.String Commune
        {
            get
            {
                return this.GetValue<System.String>(CommuneProperty);
            }
            set
            {
                this.SetValue<System.String>(CommuneProperty, value);
            }
        }
        /// <summary>
        /// Email is stored as given. This class does no format check before SetValue.
        /// </summary>
        public System.String Email
        {
            get
            {
                return this.GetValue<System.String>(EmailProperty);
            }
            set
            {
                this.SetValue<System.String>(EmailProperty, value);
            }
        }
        public System.String Fax
        {
            get
            {
                return this.GetValue<System.String>(FaxProperty);
            }
            set
            {
                this.SetValue<System.String>(FaxProperty, value);
            }
        }
        /// <summary>
        /// Nom reads through NomProperty, and Prenom further down reads through its own descriptor.
        /// Setting one does not touch the other here.
        /// </summary>
        public System.String Nom
        {
            get
            {
                return this.GetValue<System.String>(NomProperty);
            }
            set
            {
                this.SetValue<System.String>(NomProperty, value);
            }
        }
        /// <summary>
        /// Pays is a free string rather than a key. This view does no lookup or normalisation on
        /// it.
        /// </summary>
        public System.String Pays
        {
            get
            {
                return this.GetValue<System.String>(PaysProperty);
            }
            set
            {
                this.SetValue<System.String>(PaysProperty, value);
            }
        }
        public System.String Prenom
        {
            get
            {
                return this.GetValue<System.String>(PrenomProperty);
            }
            set
            {
                this.SetValue<System.String>(PrenomProperty, value);
            }
        }
        public System.String TelFixe
        {
            get
            {
                return this.GetValue<System.String>(TelFixeProperty);
            }
            set
            {
                this.SetValue<System.String>(TelFixeProperty, value);
            }
        }
        /// <summary>
        /// TelMobile follows the same pattern as TelFixe: a direct pass-through to GetValue and
        /// SetValue with its own descriptor.
        /// </summary>
        public System.String TelMobile
        {
            get
            {
                return this.GetValue<System.String>(TelMobileProperty);
            }
            set
            {
                this.SetValue<System.String>(TelMobileProperty, value);
            }
        }
        /// <summary>
        /// Because System.Guid is a value type, this getter cannot return null, unlike the string
        /// properties above. Whatever GetValue&lt;System.Guid&gt; yields for an unset field comes
        /// from the base class, not from this code.
        /// </summary>
        public System.Guid TitreId
        {
            get
            {
                return this.GetValue<System.Guid>(TitreIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(TitreIdProperty, value);
            }
        }
    }
}
