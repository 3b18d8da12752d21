using System;
using System.CodeDom.Compiler;
using System.Linq;
using Lanlavik.ApplicationServices.Internal;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.TVA
{
    using Common = Lanlavik.GC.Common; // Lanlavik.GC.GestionCom.Common would hide it otherwise
    /// <remarks>The properties documenation comments are copied from <see cref="IdentificationTaxeValeurAjoutee">IdentificationTaxeValeurAjoutee</see>.</remarks>
    public class IdentificationTaxeValeurAjouteeView : EntityViewBase<IdentificationTaxeValeurAjoutee>
    {
        /// <summary>
        /// Propriété permettant d'accéder au libellé du type de TVA
        /// </summary>
        [DependOn("TypeTVA")]
        public string LibelleTypeTva
        {
            get { return ApplicationResources.Instance.GetString(EnumHelper.GetResourceString<TypeTVA>(TypeTVA)); }
        }

        /// <summary>
        /// Propriété permettant d'accéder au taux de tva applicable à la date de travail
        /// </summary>
        public decimal Taux
        {
            get
            {
                decimal resultat = default(decimal);

                if (ListeValeurTauxTVA.IsEmpty != true)
                {
                    var tx = (from tauxtva in ListeValeurTauxTVA
                              where TVARules.EstTvaApplicable(tauxtva.DateDebut, tauxtva.DateFin, UIContextBase<Common.InfosDossierUIContext>.DefaultContext.DateTravail)
                              select tauxtva).FirstOrDefault();
                    if (tx != null)
                    {
                        if (tx.Taux.HasValue == true)
                            resultat = tx.Taux.Value;
                    }
                }
                return resultat;
            }
        }

        /// <see cref="IdentificationTaxeValeurAjoutee.IdentificationTaxeValeurAjoutee">IdentificationTaxeValeurAjoutee.Compte</see>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String Compte
        {
            get { return GetValue(CompteProperty); }
            set { SetValue(CompteProperty, value); }
        }

        /// <summary>
        /// Propriété permettant d'accéder à la propriété <see cref="Compte">Compte</see> d'une instance de la classe <see cref="IdentificationTaxeValeurAjouteeView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<IdentificationTaxeValeurAjoutee, IdentificationTaxeValeurAjouteeView, String> CompteProperty
            = new EntityValueProperty<IdentificationTaxeValeurAjoutee, IdentificationTaxeValeurAjouteeView, String>("Compte");

        /// <see cref="GestionCom.Compta.Lookup.TVA.IdentificationTaxeValeurAjoutee.Libelle">IdentificationTaxeValeurAjoutee.Libelle</see>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String Libelle
        {
            get { return GetValue(LibelleProperty); }
            set { SetValue(LibelleProperty, value); }
        }

        /// <summary>
        /// Propriété permettant d'accéder à la propriété <see cref="Libelle">Libelle</see> d'une instance de la classe <see cref="IdentificationTaxeValeurAjouteeView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<IdentificationTaxeValeurAjoutee, IdentificationTaxeValeurAjouteeView, String> LibelleProperty
            = new EntityValueProperty<IdentificationTaxeValeurAjoutee, IdentificationTaxeValeurAjouteeView, String>("Libelle");

        /// <see cref="GestionCom.Compta.Lookup.TVA.IdentificationTaxeValeurAjoutee.TypeTVA">IdentificationTaxeValeurAjoutee.TypeTVA</see>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeTVA TypeTVA
        {
            get { return GetValue(TypeTVAProperty); }
            set { SetValue(TypeTVAProperty, value); }
        }

        /// <summary>
        /// Propriété permettant d'accéder à la propriété <see cref="TypeTVA">TypeTVA</see> d'une instance de la classe <see cref="IdentificationTaxeValeurAjouteeView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<IdentificationTaxeValeurAjoutee, IdentificationTaxeValeurAjouteeView, TypeTVA> TypeTVAProperty
            = new EntityValueProperty<IdentificationTaxeValeurAjoutee, IdentificationTaxeValeurAjouteeView, TypeTVA>("TypeTVA");

        /// <see cref="IdentificationTaxeValeurAjoutee.ListeValeurTauxTVA">IdentificationTaxeValeurAjoutee.ListeValeurTauxTVA</see>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ValeurTauxTVAView> ListeValeurTauxTVA
        {
            get { return GetValue(ListeValeurTauxTVAProperty); }
        }

        /// <summary>
        /// Propriété permettant d'accéder à la propriété <see cref="ListeValeurTauxTVA">ListeValeurTauxTVA</see> d'une instance de la classe <see cref="IdentificationTaxeValeurAjouteeView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<IdentificationTaxeValeurAjoutee, IdentificationTaxeValeurAjouteeView, ValeurTauxTVA, ValeurTauxTVAView> ListeValeurTauxTVAProperty
            = new EntityListProperty<IdentificationTaxeValeurAjoutee, IdentificationTaxeValeurAjouteeView, ValeurTauxTVA, ValeurTauxTVAView>("ListeValeurTauxTVA");
        /// <summary>
        /// Propriété permettant d'accéder à l'instance de l'entité d'une instance de la classe <see cref="IdentificationTaxeValeurAjouteeView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<IdentificationTaxeValeurAjoutee, IdentificationTaxeValeurAjouteeView> IdentificationTaxeValeurAjouteeViewInstance
            = new EntityInstanceProperty<IdentificationTaxeValeurAjoutee, IdentificationTaxeValeurAjouteeView>();
    }
}
