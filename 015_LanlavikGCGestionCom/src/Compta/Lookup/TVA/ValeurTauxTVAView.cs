using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.TVA
{
    /// <remarks>The properties documenation comments are copied from <see cref="ValeurTauxTVA">ValeurTauxTVA</see>.</remarks>
    public class ValeurTauxTVAView : EntityViewBase<ValeurTauxTVA>
    {
        /// <see cref="GestionCom.Compta.Lookup.TVA.ValeurTauxTVA.DateDebut">ValeurTauxTVA.DateDebut</see>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<DateTime> DateDebut
        {
            get { return GetValue(DateDebutProperty); }
            set { SetValue(DateDebutProperty, value); }
        }

        /// <summary>
        /// Propriété permettant d'accéder à la propriété <see cref="DateDebut">DateDebut</see> d'une instance de la classe <see cref="ValeurTauxTVAView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ValeurTauxTVA, ValeurTauxTVAView, Nullable<DateTime>> DateDebutProperty
            = new EntityValueProperty<ValeurTauxTVA, ValeurTauxTVAView, Nullable<DateTime>>("DateDebut");

        /// <see cref="GestionCom.Compta.Lookup.TVA.ValeurTauxTVA.DateFin">ValeurTauxTVA.DateFin</see>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<DateTime> DateFin
        {
            get { return GetValue(DateFinProperty); }
            set { SetValue(DateFinProperty, value); }
        }

        /// <summary>
        /// Propriété permettant d'accéder à la propriété <see cref="DateFin">DateFin</see> d'une instance de la classe <see cref="ValeurTauxTVAView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ValeurTauxTVA, ValeurTauxTVAView, Nullable<DateTime>> DateFinProperty
            = new EntityValueProperty<ValeurTauxTVA, ValeurTauxTVAView, Nullable<DateTime>>("DateFin");

        /// <see cref="GestionCom.Compta.Lookup.TVA.ValeurTauxTVA.Taux">ValeurTauxTVA.Taux</see>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Decimal> Taux
        {
            get { return GetValue(TauxProperty); }
            set { SetValue(TauxProperty, value); }
        }

        /// <summary>
        /// Propriété permettant d'accéder à la propriété <see cref="Taux">Taux</see> d'une instance de la classe <see cref="ValeurTauxTVAView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ValeurTauxTVA, ValeurTauxTVAView, Nullable<Decimal>> TauxProperty
            = new EntityValueProperty<ValeurTauxTVA, ValeurTauxTVAView, Nullable<Decimal>>("Taux");
        /// <summary>
        /// Propriété permettant d'accéder à l'instance de l'entité d'une instance de la classe <see cref="ValeurTauxTVAView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ValeurTauxTVA, ValeurTauxTVAView> ValeurTauxTVAViewInstance
            = new EntityInstanceProperty<ValeurTauxTVA, ValeurTauxTVAView>();
    }
}
