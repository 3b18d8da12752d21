/*
 * A view over ImpressionDRMUIVinAlcElt that exposes its Id, Code and Libelle as bindable
 * properties, each read and written through a static EntityValueProperty descriptor. It holds no
 * computed columns and no logic beyond passing values to the wrapped entity.
 */
using System;

using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Validation;

using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.UIEntities;



namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class ImpressionDRMUIVinAlcEltView : EntityViewBase<ImpressionDRMUIVinAlcElt>
    {
        #region Propriétés .


        /// <summary>
        /// Each accessor goes through GetValue/SetValue with its descriptor, so the value lives on
        /// the wrapped entity, not in a field of this view.
        /// </summary>
        public System.Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }
        public string Code
        {
            get { return GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }
        public string Libelle
        {
            get { return GetValue(LibelleProperty); }
            set { SetValue(LibelleProperty, value); }
        }

        #endregion // Propriétés.

        #region Colonnes .


        #endregion // Colonnes.

        #region Constructor .

        /// <summary>
        /// Constructeur .
        /// </summary>
        public ImpressionDRMUIVinAlcEltView() : base()
        {
        }
        
        #endregion // Constructor.

        #region ViewInstanceProperties.

        /// <summary>
        /// Instance descriptor that ties the entity type to this view type; it is kept under the
        /// name ImpressionDRMUIVinAlcTriViewInstance.
        /// </summary>
        public static readonly EntityInstanceProperty<ImpressionDRMUIVinAlcElt, ImpressionDRMUIVinAlcEltView> ImpressionDRMUIVinAlcTriViewInstance =
            new EntityInstanceProperty<ImpressionDRMUIVinAlcElt, ImpressionDRMUIVinAlcEltView>();

        /// <summary>
        /// The string passed to each descriptor names the entity member it maps; it has to match
        /// that member for reads and writes to reach it.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionDRMUIVinAlcElt, ImpressionDRMUIVinAlcEltView, System.Guid> IdProperty =
			new EntityValueProperty<ImpressionDRMUIVinAlcElt, ImpressionDRMUIVinAlcEltView, System.Guid>("Id");
		public static readonly EntityValueProperty<ImpressionDRMUIVinAlcElt, ImpressionDRMUIVinAlcEltView, string> CodeProperty =
			new EntityValueProperty<ImpressionDRMUIVinAlcElt, ImpressionDRMUIVinAlcEltView, string>("Code");
		public static readonly EntityValueProperty<ImpressionDRMUIVinAlcElt, ImpressionDRMUIVinAlcEltView, string> LibelleProperty =
			new EntityValueProperty<ImpressionDRMUIVinAlcElt, ImpressionDRMUIVinAlcEltView, string>("Libelle");
		#endregion // ViewInstanceProperties.
    }
}
