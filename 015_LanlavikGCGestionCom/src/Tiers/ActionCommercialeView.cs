using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [Serializable]
    public class ActionCommercialeView : EntityViewBase<ActionCommerciale>
    {
        /// <summary>
        /// Numéro de l'enregistrement
        /// </summary>
        [GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? Nr
        {
            get
            {
                return GetValue (NrProperty);
            }
            set
            {
                SetValue (NrProperty, value);
            }
        }
        /// <summary>
        /// Libellé de la fiche
        /// </summary>
        [GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get
            {
                return GetValue (LibelleProperty);
            }
            set
            {
                SetValue (LibelleProperty, value);
            }
        }

        [GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ActionCommerciale, ActionCommercialeView> ActionCommercialeViewInstance = new EntityInstanceProperty<ActionCommerciale, ActionCommercialeView> ();
        /// <summary>
        /// Numéro de l'enregistrement
        /// </summary>
        [GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommerciale, ActionCommercialeView, int?> NrProperty = new EntityValueProperty<ActionCommerciale, ActionCommercialeView, int?> ( "Nr" );
        /// <summary>
        /// Libellé de la fiche
        /// </summary>
        [GeneratedCode ("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommerciale, ActionCommercialeView, string> LibelleProperty = new EntityValueProperty<ActionCommerciale, ActionCommercialeView, string> ( "Libelle" );
    }
}
