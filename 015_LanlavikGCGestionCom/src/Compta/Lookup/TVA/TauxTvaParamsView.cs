using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.TVA
{
    /// <remarks>The properties documenation comments are copied from <see cref="TauxTvaParams">TauxTvaParams</see>.</remarks>
    public class TauxTvaParamsView : EntityViewBase<TauxTvaParams>
    {
        /// <see cref="TauxTvaParams.TauxTvaParams">TauxTvaParams.CodeTva</see>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String CodeTva
        {
            get { return GetValue(CodeTvaProperty); }
            set { SetValue(CodeTvaProperty, value); }
        }

        /// <summary>
        /// Propriété permettant d'accéder à la propriété <see cref="CodeTva">CodeTva</see> d'une instance de la classe <see cref="TauxTvaParamsView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TauxTvaParams, TauxTvaParamsView, String> CodeTvaProperty
            = new EntityValueProperty<TauxTvaParams, TauxTvaParamsView, String>("CodeTva");

        /// Date évaluation de l'ancienneté de la tva.
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<DateTime> Date
        {
            get { return GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }

        /// <summary>
        /// Propriété permettant d'accéder à la propriété <see cref="Date">Date</see> d'une instance de la classe <see cref="TauxTvaParamsView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TauxTvaParams, TauxTvaParamsView, Nullable<DateTime>> DateProperty
            = new EntityValueProperty<TauxTvaParams, TauxTvaParamsView, Nullable<DateTime>>("Date");

        /// <see cref="TauxTvaParams.TauxTvaParams">TauxTvaParams.EstAutoriseTvaInexistante</see>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Boolean> EstAutoriseTvaInexistante
        {
            get { return GetValue(EstAutoriseTvaInexistanteProperty); }
            set { SetValue(EstAutoriseTvaInexistanteProperty, value); }
        }

        /// <summary>
        /// Propriété permettant d'accéder à la propriété <see cref="EstAutoriseTvaInexistante">EstAutoriseTvaInexistante</see> d'une instance de la classe <see cref="TauxTvaParamsView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TauxTvaParams, TauxTvaParamsView, Nullable<Boolean>> EstAutoriseTvaInexistanteProperty
            = new EntityValueProperty<TauxTvaParams, TauxTvaParamsView, Nullable<Boolean>>("EstAutoriseTvaInexistante");

        /// <see cref="TauxTvaParams.TauxTvaParams">TauxTvaParams.SocieteId</see>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get { return GetValue(SocieteIdProperty); }
            set { SetValue(SocieteIdProperty, value); }
        }

        /// <summary>
        /// Propriété permettant d'accéder à la propriété <see cref="SocieteId">SocieteId</see> d'une instance de la classe <see cref="TauxTvaParamsView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TauxTvaParams, TauxTvaParamsView, Guid> SocieteIdProperty
            = new EntityValueProperty<TauxTvaParams, TauxTvaParamsView, Guid>("SocieteId");
        /// <summary>
        /// Propriété permettant d'accéder à l'instance de l'entité d'une instance de la classe <see cref="TauxTvaParamsView"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<TauxTvaParams, TauxTvaParamsView> TauxTvaParamsViewInstance
            = new EntityInstanceProperty<TauxTvaParams, TauxTvaParamsView>();
    }
}
