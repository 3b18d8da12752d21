/*
 * Exposes a Tiers homonym connector entity as a typed view whose properties are all backed by
 * shared, static property descriptors. Each descriptor is created once from a type pairing plus,
 * for value and reference members, a name string, and every view instance reuses it. Getters and
 * setters route through the base class GetValue and SetValue with the matching descriptor, so the
 * view holds no fields of its own. The Tiers member is read-only here and comes back as a
 * TiersView rather than the raw entity.
 */
using System;
using System.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Utilities.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteur
{
    public class TiersHomonymeConnecteurView : EntityViewBase<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur>
    {
        /// <summary>
        /// Instance descriptor pairing the entity type with this view type; it takes no name
        /// string, unlike the member descriptors below.
        /// </summary>
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur, TiersHomonymeConnecteurView> TiersHomonymeConnecteurViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur, TiersHomonymeConnecteurView>();
        /// <summary>
        /// Nullable boolean, so the property can hold null as well as true or false; the string
        /// names the entity member read and written.
        /// </summary>
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur, TiersHomonymeConnecteurView, Nullable<System.Boolean>> EstHomonymieCompleteProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur, TiersHomonymeConnecteurView, Nullable<System.Boolean>>("EstHomonymieComplete");
        /// <summary>
        /// Reference descriptor that links the related Tiers entity to its TiersView wrapper, which
        /// is the type the Tiers getter returns.
        /// </summary>
        public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur, TiersHomonymeConnecteurView, Lanlavik.GC.GestionCom.Tiers.Tiers, TiersView> TiersProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur, TiersHomonymeConnecteurView, Lanlavik.GC.GestionCom.Tiers.Tiers, TiersView>("Tiers");
        /// <summary>
        /// Nom, Prenom, CodePostal and Commune follow one pattern: a string value descriptor whose
        /// name matches the public property that uses it.
        /// </summary>
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur, TiersHomonymeConnecteurView, System.String> NomProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur, TiersHomonymeConnecteurView, System.String>("Nom");
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur, TiersHomonymeConnecteurView, System.String> PrenomProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur, TiersHomonymeConnecteurView, System.String>("Prenom");
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur, TiersHomonymeConnecteurView, System.String> CodePostalProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur, TiersHomonymeConnecteurView, System.String>("CodePostal");
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur, TiersHomonymeConnecteurView, System.String> CommuneProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersHomonymeConnecteur, TiersHomonymeConnecteurView, System.String>("Commune");

        public TiersHomonymeConnecteurView()
        {
        }

        /// <summary>
        /// Reads and writes go through the base class with EstHomonymieCompleteProperty, so nothing
        /// is cached in this object.
        /// </summary>
        public bool? EstHomonymieComplete
        {
            get
            {
                return ((this.GetValue<bool?>(EstHomonymieCompleteProperty)));
            }
            set
            {
                this.SetValue(EstHomonymieCompleteProperty, value);
            }
        }

        /// <summary>
        /// No setter, so callers cannot replace the linked Tiers through this view.
        /// </summary>
        public TiersView Tiers
        {
            get
            {
                return ((this.GetValue<TiersView>(TiersProperty)));
            }
        }


        public string Nom
        {
            get
            {
                return ((this.GetValue<string>(NomProperty)));
            }
            set
            {
                this.SetValue(NomProperty, value);
            }
        }

        public string Prenom
        {
            get
            {
                return ((this.GetValue<string>(PrenomProperty)));
            }
            set
            {
                this.SetValue(PrenomProperty, value);
            }
        }

        public string CodePostal
        {
            get
            {
                return ((this.GetValue<string>(CodePostalProperty)));
            }
            set
            {
                this.SetValue(CodePostalProperty, value);
            }
        }

        /// <summary>
        /// Last of the four string members, using the same GetValue and SetValue pair with its own
        /// descriptor.
        /// </summary>
        public string Commune
        {
            get
            {
                return ((this.GetValue<string>(CommuneProperty)));
            }
            set
            {
                this.SetValue(CommuneProperty, value);
            }
        }
    }
}
