using System;
using System.Globalization;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM
{
	/// <summary>
	/// Vue automatiquement générée à partir de la classe <see cref="ImpressionDRMUIMoisHisto"/>.
	/// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public class ImpressionDRMMoisHistoView : EntityViewBase<ImpressionDRMUIMoisHisto>
	{
        public static readonly EntityInstanceProperty<ImpressionDRMUIMoisHisto, ImpressionDRMMoisHistoView> ImpressionDRMMoisHistoViewInstance = new EntityInstanceProperty<ImpressionDRMUIMoisHisto, ImpressionDRMMoisHistoView>();

		#region Constructeur(s)
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="ImpressionDRMMoisHistoView"/>.
		/// </summary>
		public ImpressionDRMMoisHistoView()
		{
		}
		#endregion Constructeur(s)

		#region Propriétés liées à la classe ImpressionDRMUIMoisHisto
        #region Propriétés du code utilisateur

        // Propriété "MoisProperty" avec le type "Mois (DTE_DT)".
        public static readonly EntityValueProperty<ImpressionDRMUIMoisHisto, ImpressionDRMMoisHistoView, DateTime> MoisProperty = new EntityValueProperty<ImpressionDRMUIMoisHisto, ImpressionDRMMoisHistoView, DateTime>("Mois");
        /// <summary>
        /// Obtient ou définit "Mois".
        /// </summary>
        public DateTime Mois
        {
            get { return GetValue(MoisProperty); }
            set { SetValue(MoisProperty, value); }
        }

        #endregion

        #region Propriétés liées à l'interface graphique
        // Propriété "MoisLib" avec le type "Mois".
        [DependOn("Mois")]
        public string MoisLib
        {
            get { return Mois.ToString("MMMM yyyy", CultureInfo.CurrentUICulture); }
        }
        #endregion

        #endregion Propriétés liées à la classe ImpressionDRMUIMoisHisto
    }
}
