using System;
using System.Windows;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.GC.CommonUI;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM
{
	/// <summary>
	/// Vue automatiquement générée à partir de la classe <see cref="ImpressionDRMUIVinAlc"/>.
	/// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public class ImpressionDRMUIVinAlcView : EntityViewBase<ImpressionDRMUIVinAlc>
	{
        public static readonly EntityInstanceProperty<ImpressionDRMUIVinAlc, ImpressionDRMUIVinAlcView> ImpressionDRMUIVinAlcViewInstance = new EntityInstanceProperty<ImpressionDRMUIVinAlc, ImpressionDRMUIVinAlcView>();

		#region Constructeur(s)
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="ImpressionDRMUIVinAlcView"/>.
		/// </summary>
		public ImpressionDRMUIVinAlcView()
		{
		}
		#endregion Constructeur(s)

		#region Propriétés liées à la classe ImpressionDRMUIVinAlc
        #region Propriétés liées à l'entité du framework

        // Utilisé dans le XAML via une propriété ListItem ou indirectement par l'application elle-même.
        // ReSharper disable once MemberCanBePrivate.Global
        public static readonly EntityValueProperty<ImpressionDRMUIVinAlc, ImpressionDRMUIVinAlcView, Guid> IdProperty = new EntityValueProperty<ImpressionDRMUIVinAlc, ImpressionDRMUIVinAlcView, Guid>("Id");
        /// <summary>
        /// Obtient ou définit "Id".
        /// </summary>
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        #endregion

        #region Propriétés du code utilisateur

        // Propriété "Libelle" avec le type "Libellé".
        public static readonly EntityValueProperty<ImpressionDRMUIVinAlc, ImpressionDRMUIVinAlcView, string> LibelleProperty = new EntityValueProperty<ImpressionDRMUIVinAlc, ImpressionDRMUIVinAlcView, string>("Libelle");
        /// <summary>
        /// Obtient ou définit "Libelle".
        /// </summary>
        public string Libelle
        {
            get { return GetValue(LibelleProperty); }
            set { SetValue(LibelleProperty, value); }
        }
        #endregion

        #region Propriétés liées à l'interface graphique

        /// <summary>
        /// Sert pour l'affichage de la valeur dans la vue principale: une propriété spécifique a contrario d'un "ValueConverter".
        /// </summary>
        [DependOn("Visibilite")]
        [DependOn("IsSelected")]
        public string CouleurFonte
        {
            get { return CouleurUIHelper.CouleurFonteLigneGrid(IsSelected, Visibilite); }
        }

        // Propriété "Visibilite" avec le type "Visibilité".
        public static readonly EntityValueProperty<ImpressionDRMUIVinAlc, ImpressionDRMUIVinAlcView, bool> VisibiliteProperty = new EntityValueProperty<ImpressionDRMUIVinAlc, ImpressionDRMUIVinAlcView, bool>("Visibilite");
        /// <summary>
        /// Obtient ou définit "Visibilite".
        /// </summary>
        public bool Visibilite
        {
            get { return GetValue(VisibiliteProperty); }
            set { SetValue(VisibiliteProperty, value); }
        }
        #endregion

		// Propriété "DtFinProductionProperty" avec le type "Dt fin production".
		public static readonly EntityValueProperty<ImpressionDRMUIVinAlc, ImpressionDRMUIVinAlcView, DateTime?> DtFinProductionProperty = new EntityValueProperty<ImpressionDRMUIVinAlc, ImpressionDRMUIVinAlcView, DateTime?>("DtFinProduction");
        /// <summary>
        /// Obtient ou définit "DtFinProduction".
        /// </summary>
        public DateTime? DtFinProduction
        {
            get { return GetValue(DtFinProductionProperty); }
            set { SetValue(DtFinProductionProperty, value); }
        }
		#endregion Propriétés liées à la classe ImpressionDRMUIVinAlc
    }
}
