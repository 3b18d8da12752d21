/*
 * Exposes a Fournisseur entity through a view object that derives from
 * EntityViewBase<Fournisseur>. Each field gets a static descriptor that names it by string, plus
 * an instance property whose getter and setter pass that descriptor to the inherited GetValue and
 * SetValue. The values therefore live behind the base class, not in fields of this class. The
 * descriptors are static and shared by every FournisseurView, while the values read and written
 * through them belong to each instance. FournisseurViewInstance stands apart from the rest: it
 * takes no name and no value type, only the entity and view types.
 */
namespace Lanlavik.GC.GestionCom.Stock.Views
{
    using System;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// The generic base binds the view to Fournisseur, and every descriptor below repeats
    /// Fournisseur and FournisseurView as type arguments, so each one is tied to this pair of
    /// types.
    /// </summary>
    public class FournisseurView : EntityViewBase<Fournisseur>
    {
        /// <summary>
        /// Unlike the value descriptors below, this one is built with no name argument and carries
        /// no value type, only the entity and view types.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Fournisseur, FournisseurView> FournisseurViewInstance =
            new EntityInstanceProperty<Fournisseur, FournisseurView>();

        /// <summary>
        /// Typed as Guid rather than Nullable&lt;Guid&gt;, so the Id property always yields a Guid
        /// and has no null state, unlike the nullable descriptors further down.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fournisseur, FournisseurView, Guid> IdProperty =
            new EntityValueProperty<Fournisseur, FournisseurView, Guid>("Id");

        /// <summary>
        /// Each value descriptor is built with a string equal to the name of the property that
        /// reads it (here Code), and its last type argument matches the type used in that
        /// property's GetValue and SetValue calls; every pair in this class keeps both matches.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fournisseur, FournisseurView, string> CodeProperty =
            new EntityValueProperty<Fournisseur, FournisseurView, string>("Code");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fournisseur, FournisseurView, string> NomProperty =
            new EntityValueProperty<Fournisseur, FournisseurView, string>("Nom");

        /// <summary>
        /// Nullable&lt;bool&gt; gives three states (true, false and null), so null here is not the
        /// same as false.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fournisseur, FournisseurView, Nullable<bool>> InutilisableProperty =
            new EntityValueProperty<Fournisseur, FournisseurView, Nullable<bool>>("Inutilisable");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fournisseur, FournisseurView, string> PrenomProperty =
            new EntityValueProperty<Fournisseur, FournisseurView, string>("Prenom");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fournisseur, FournisseurView, string> NrTVAProperty =
            new EntityValueProperty<Fournisseur, FournisseurView, string>("NrTVA");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fournisseur, FournisseurView, string> CodePostalProperty =
            new EntityValueProperty<Fournisseur, FournisseurView, string>("CodePostal");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fournisseur, FournisseurView, string> TitreProperty =
            new EntityValueProperty<Fournisseur, FournisseurView, string>("Titre");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fournisseur, FournisseurView, string> AdresseLibelleProperty =
            new EntityValueProperty<Fournisseur, FournisseurView, string>("AdresseLibelle");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fournisseur, FournisseurView, string> VilleProperty =
            new EntityValueProperty<Fournisseur, FournisseurView, string>("Ville");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fournisseur, FournisseurView, string> PaysCodeIsoIdProperty =
            new EntityValueProperty<Fournisseur, FournisseurView, string>("PaysCodeIsoId");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fournisseur, FournisseurView, string> NrAcciseProperty =
            new EntityValueProperty<Fournisseur, FournisseurView, string>("NrAccise");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fournisseur, FournisseurView, string> CifNifProperty =
            new EntityValueProperty<Fournisseur, FournisseurView, string>("CifNif");

        /// <summary>
        /// Nullable&lt;int&gt; with no range placed on it by this class; any int, or null, can be
        /// passed through the TypeIdentification setter.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fournisseur, FournisseurView, Nullable<int>> TypeIdentificationProperty =
            new EntityValueProperty<Fournisseur, FournisseurView, Nullable<int>>("TypeIdentification");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fournisseur, FournisseurView, string> AutreIdentificationProperty =
            new EntityValueProperty<Fournisseur, FournisseurView, string>("AutreIdentification");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fournisseur, FournisseurView, string> AdresseComplementProperty =
            new EntityValueProperty<Fournisseur, FournisseurView, string>("AdresseComplement");

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            // The property keeps no field of its own; the value returned is whatever the base
            // class holds for IdProperty.
            get { return this.GetValue<Guid>(IdProperty); }
            // The setter takes any Guid as given; this class checks nothing before handing it to
            // SetValue.
            set { this.SetValue<Guid>(IdProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            // A null or empty string is passed to SetValue unchanged; this class trims, checks or
            // rejects nothing, and the same holds for every string property below.
            get { return this.GetValue<string>(CodeProperty); }
            // Writing Code through the setter and reading it back both use CodeProperty, so the
            // two directions always refer to the same stored value.
            set { this.SetValue<string>(CodeProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Nom
        {
            get { return this.GetValue<string>(NomProperty); }
            set { this.SetValue<string>(NomProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> Inutilisable
        {
            // GetValue<Nullable<bool>> keeps a missing value as null; a caller that reads .Value
            // on a null result gets an InvalidOperationException, so test HasValue first or use
            // GetValueOrDefault, which turns null into false.
            get { return this.GetValue<Nullable<bool>>(InutilisableProperty); }
            // Assigning null is allowed and differs from assigning false, since the type keeps the
            // two apart.
            set { this.SetValue<Nullable<bool>>(InutilisableProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Prenom
        {
            get { return this.GetValue<string>(PrenomProperty); }
            set { this.SetValue<string>(PrenomProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrTVA
        {
            get { return this.GetValue<string>(NrTVAProperty); }
            set { this.SetValue<string>(NrTVAProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodePostal
        {
            get { return this.GetValue<string>(CodePostalProperty); }
            set { this.SetValue<string>(CodePostalProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Titre
        {
            get { return this.GetValue<string>(TitreProperty); }
            set { this.SetValue<string>(TitreProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string AdresseLibelle
        {
            get { return this.GetValue<string>(AdresseLibelleProperty); }
            set { this.SetValue<string>(AdresseLibelleProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Ville
        {
            get { return this.GetValue<string>(VilleProperty); }
            set { this.SetValue<string>(VilleProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string PaysCodeIsoId
        {
            // PaysCodeIsoId is handled as a string even though its name ends in Id, unlike Id,
            // which is a Guid.
            get { return this.GetValue<string>(PaysCodeIsoIdProperty); }
            set { this.SetValue<string>(PaysCodeIsoIdProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrAccise
        {
            get { return this.GetValue<string>(NrAcciseProperty); }
            set { this.SetValue<string>(NrAcciseProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CifNif
        {
            get { return this.GetValue<string>(CifNifProperty); }
            set { this.SetValue<string>(CifNifProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<int> TypeIdentification
        {
            // A caller comparing this value to an int gets false when it is null, because lifted
            // comparisons on Nullable<int> return false if either side is null.
            get { return this.GetValue<Nullable<int>>(TypeIdentificationProperty); }
            // Any int, negative or zero included, or null goes straight to SetValue with no range
            // check here.
            set { this.SetValue<Nullable<int>>(TypeIdentificationProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string AutreIdentification
        {
            get { return this.GetValue<string>(AutreIdentificationProperty); }
            set { this.SetValue<string>(AutreIdentificationProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string AdresseComplement
        {
            // Last of the pairs; a new field needs both a static descriptor whose name string
            // matches the property and a property calling GetValue and SetValue with that
            // descriptor and the same value type.
            get { return this.GetValue<string>(AdresseComplementProperty); }
            set { this.SetValue<string>(AdresseComplementProperty, value); }
        }
    }
}
