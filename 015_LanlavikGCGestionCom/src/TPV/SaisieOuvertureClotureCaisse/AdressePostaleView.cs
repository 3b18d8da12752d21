/*
 * Exposes the fields of a postal address entity as typed read/write properties on a view class.
 * Each field has a static descriptor built from the field's name and value type. Each instance
 * property routes through the inherited GetValue and SetValue with that descriptor, so the
 * descriptor is the only link between the C# property and the stored value. No setter here
 * validates, converts or combines values; what happens on a set is left entirely to the base
 * class.
 */
using System;

using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.TPV.SaisieOuvertureClotureCaisse
{
    /// <summary>
    /// Binds the generic base to AdressePostale, so every descriptor below repeats AdressePostale
    /// and AdressePostaleView as its first two type arguments; a descriptor built with another pair
    /// would not match the base's GetValue and SetValue signatures.
    /// </summary>
    public class AdressePostaleView : EntityViewBase<AdressePostale>
    {
        /// <summary>
        /// Unlike every other descriptor here it takes no name and no value type, and no member of
        /// this class reads it.
        /// </summary>
        public static readonly EntityInstanceProperty<AdressePostale, AdressePostaleView> AdressePostaleViewInstance = new EntityInstanceProperty<AdressePostale, AdressePostaleView>();

        /// <summary>
        /// The name is a string literal rather than nameof(Id), so renaming the Id property leaves
        /// this string unchanged; the two must be kept in step by hand. The same holds for every
        /// descriptor below.
        /// </summary>
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, Guid> IdProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, Guid>("Id");

        /// <summary>
        /// Each string descriptor fixes string as its value type, which is what the matching getter
        /// passes to GetValue&lt;string&gt;; a mismatch between the two type arguments would be
        /// caught only when GetValue runs.
        /// </summary>
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> TitreProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Titre");

        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> NomProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Nom");

        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> PrenomProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Prenom");

        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> LibelleProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Libelle");

        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> CodePostalProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("CodePostal");

        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> VilleProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Ville");

        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> PaysProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Pays");

        /// <summary>
        /// The three telephone numbers and the two fax numbers are separate descriptors numbered 1
        /// to 3 and 1 to 2; each has a matching usage-type descriptor further down with the same
        /// number.
        /// </summary>
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> Telephone1Property = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Telephone1");

        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> Telephone2Property = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Telephone2");

        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> Telephone3Property = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Telephone3");

        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> Fax1Property = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Fax1");

        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> Fax2Property = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Fax2");

        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> EMailProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("EMail");

        /// <summary>
        /// The value type is a nullable enum, so null is a legal value distinct from every enum
        /// member and can be stored for a number with no usage type.
        /// </summary>
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, TypeUtilisationTelephoneEnum?> TypeUtilisationTelephone1Property = new EntityValueProperty<AdressePostale, AdressePostaleView, TypeUtilisationTelephoneEnum?>("TypeUtilisationTelephone1");

        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, TypeUtilisationTelephoneEnum?> TypeUtilisationTelephone2Property = new EntityValueProperty<AdressePostale, AdressePostaleView, TypeUtilisationTelephoneEnum?>("TypeUtilisationTelephone2");

        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, TypeUtilisationTelephoneEnum?> TypeUtilisationTelephone3Property = new EntityValueProperty<AdressePostale, AdressePostaleView, TypeUtilisationTelephoneEnum?>("TypeUtilisationTelephone3");

        /// <summary>
        /// Only two fax usage descriptors exist, matching Fax1 and Fax2; there is no third fax slot
        /// to pair with Telephone3.
        /// </summary>
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, TypeUtilisationTelephoneEnum?> TypeUtilisationFax1Property = new EntityValueProperty<AdressePostale, AdressePostaleView, TypeUtilisationTelephoneEnum?>("TypeUtilisationFax1");

        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, TypeUtilisationTelephoneEnum?> TypeUtilisationFax2Property = new EntityValueProperty<AdressePostale, AdressePostaleView, TypeUtilisationTelephoneEnum?>("TypeUtilisationFax2");
        
        /// <summary>
        /// Guid is a value type, so this getter cannot return null; whatever GetValue yields for an
        /// unset value is what callers see.
        /// </summary>
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            // The setter passes the value straight to SetValue with no check, so an empty Guid is
            // accepted like any other.
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Every string property below follows this same getter and setter pattern, differing only
        /// in the descriptor it passes.
        /// </summary>
        public string Titre
        {
            get { return GetValue<string>(TitreProperty); }
            set { SetValue(TitreProperty, value); }
        }

        public string Nom
        {
            get { return GetValue<string>(NomProperty); }
            set { SetValue(NomProperty, value); }
        }

        public string Prenom
        {
            get { return GetValue<string>(PrenomProperty); }
            set { SetValue(PrenomProperty, value); }
        }

        public string Libelle
        {
            get { return GetValue<string>(LibelleProperty); }
            set { SetValue(LibelleProperty, value); }
        }

        public string CodePostal
        {
            get { return GetValue<string>(CodePostalProperty); }
            set { SetValue(CodePostalProperty, value); }
        }

        public string Ville
        {
            get { return GetValue<string>(VilleProperty); }
            set { SetValue(VilleProperty, value); }
        }

        public string Pays
        {
            get { return GetValue<string>(PaysProperty); }
            set { SetValue(PaysProperty, value); }
        }

        /// <summary>
        /// Pairs with TypeUtilisationTelephone1 by number only; nothing in this class keeps the two
        /// consistent, so clearing the number leaves its usage type untouched.
        /// </summary>
        public string Telephone1
        {
            get { return GetValue<string>(Telephone1Property); }
            set { SetValue(Telephone1Property, value); }
        }

        public string Telephone2
        {
            get { return GetValue<string>(Telephone2Property); }
            set { SetValue(Telephone2Property, value); }
        }

        public string Telephone3
        {
            get { return GetValue<string>(Telephone3Property); }
            set { SetValue(Telephone3Property, value); }
        }

        /// <summary>
        /// Pairs with TypeUtilisationFax1 in the same loose way as the telephone slots.
        /// </summary>
        public string Fax1
        {
            get { return GetValue<string>(Fax1Property); }
            set { SetValue(Fax1Property, value); }
        }

        public string Fax2
        {
            get { return GetValue<string>(Fax2Property); }
            set { SetValue(Fax2Property, value); }
        }

        /// <summary>
        /// Accepts any string; no format check is done here.
        /// </summary>
        public string EMail
        {
            get { return GetValue<string>(EMailProperty); }
            set { SetValue(EMailProperty, value); }
        }

        /// <summary>
        /// Getter and setter use the nullable enum type on both sides, matching the descriptor's
        /// third type argument.
        /// </summary>
        public TypeUtilisationTelephoneEnum? TypeUtilisationTelephone1
        {
            get { return GetValue<TypeUtilisationTelephoneEnum?>(TypeUtilisationTelephone1Property); }
            set { SetValue(TypeUtilisationTelephone1Property, value); }
        }

        public TypeUtilisationTelephoneEnum? TypeUtilisationTelephone2
        {
            get { return GetValue<TypeUtilisationTelephoneEnum?>(TypeUtilisationTelephone2Property); }
            set { SetValue(TypeUtilisationTelephone2Property, value); }
        }

        public TypeUtilisationTelephoneEnum? TypeUtilisationTelephone3
        {
            get { return GetValue<TypeUtilisationTelephoneEnum?>(TypeUtilisationTelephone3Property); }
            set { SetValue(TypeUtilisationTelephone3Property, value); }
        }

        /// <summary>
        /// Usage type for Fax1; it uses the same enum as the telephone slots, not a separate fax
        /// enum.
        /// </summary>
        public TypeUtilisationTelephoneEnum? TypeUtilisationFax1
        {
            get { return GetValue<TypeUtilisationTelephoneEnum?>(TypeUtilisationFax1Property); }
            set { SetValue(TypeUtilisationFax1Property, value); }
        }

        /// <summary>
        /// Last of the five usage-type slots; adding a sixth would need a new descriptor and a new
        /// property following the same pattern.
        /// </summary>
        public TypeUtilisationTelephoneEnum? TypeUtilisationFax2
        {
            get { return GetValue<TypeUtilisationTelephoneEnum?>(TypeUtilisationFax2Property); }
            set { SetValue(TypeUtilisationFax2Property, value); }
        }
    }
}
