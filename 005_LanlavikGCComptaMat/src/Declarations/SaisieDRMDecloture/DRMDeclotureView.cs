using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Controls;

using Lanlavik.Data.EntityLinq;
using Lanlavik.Data.EntityLinq.Internal;
using Lanlavik.Data.EntityLinq.DataProvider.SqlServer;
using Lanlavik.Data.EntityLinq.DescriptionSql.QueryFilter;
using Lanlavik.Data.EntityLinq.DescriptionSql.LimitedQueryFilter;
using Lanlavik.Data.EntityLinq.DescriptionSql.QueryDefinition;
using Lanlavik.Data.EntityLinq.DescriptionSql.TableDefinition;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC;
using Lanlavik.GC.ComptaMat.Parametre;
using SEC = Lanlavik.GC.ControlesCommuns.Securite;
using PAR = Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.SaisieDRMDecloture
{
    #region DRMDeclotureView

    /// <summary>
    /// Classe de composant gérant la vue des données de l'entité 'DRMDeclotureView'.
    /// </summary>
    public class DRMDeclotureView : EntityViewBase<DRMDecloture>
    {
        #region Propriétés statiques

		/// <summary>
		/// Propriété 'DRMDeclotureView instance'.
		/// </summary>
		public static readonly EntityInstanceProperty<DRMDecloture, DRMDeclotureView> DRMDeclotureViewInstance  = new EntityInstanceProperty<DRMDecloture, DRMDeclotureView>();

		/// <summary>
		/// Propriété 'Id'.
		/// </summary>
		public static readonly EntityValueProperty<DRMDecloture, DRMDeclotureView, Guid> IdProperty = new EntityValueProperty<DRMDecloture, DRMDeclotureView, Guid>("Id");

		/// <summary>
		/// Propriété 'Entreprise fiscale ID'.
		/// </summary>
		public static readonly EntityValueProperty<DRMDecloture, DRMDeclotureView, Guid> EntrFiscIdProperty = new EntityValueProperty<DRMDecloture, DRMDeclotureView, Guid>("EntrFiscId");

		/// <summary>
		/// Propriété 'Campagne ID'.
		/// </summary>
		public static readonly EntityValueProperty<DRMDecloture, DRMDeclotureView, Guid> CampagneIdProperty = new EntityValueProperty<DRMDecloture, DRMDeclotureView, Guid>("CampagneId");

		/// <summary>
		/// Propriété 'Mois du déclaré'.
		/// </summary>
		public static readonly EntityValueProperty<DRMDecloture, DRMDeclotureView, DateTime> MoisDeclotureProperty = new EntityValueProperty<DRMDecloture, DRMDeclotureView, DateTime>("MoisDecloture");

		/// <summary>
		/// Propriété 'Dt système'.
		/// </summary>
		public static readonly EntityValueProperty<DRMDecloture, DRMDeclotureView, DateTime> DtSystemeProperty = new EntityValueProperty<DRMDecloture, DRMDeclotureView, DateTime>("DtSysteme");

		/// <summary>
		/// Propriété 'Commentaire'.
		/// </summary>
		public static readonly EntityValueProperty<DRMDecloture, DRMDeclotureView, string> CommentaireProperty = new EntityValueProperty<DRMDecloture, DRMDeclotureView, string>("Commentaire");
        #endregion

        #region Propriétés

        /// <summary>
        /// Liste des informations de la propriété 'Id".
        /// </summary>
		public Guid Id
		{
				get { return base.GetValue<Guid>(IdProperty); }
				set { SetValue<Guid>(IdProperty, value); }
		}
		
        /// <summary>
        /// Liste des informations de la propriété 'Entreprise fiscale ID".
        /// </summary>
		public Guid EntrFiscId
		{
				get { return base.GetValue<Guid>(EntrFiscIdProperty); }
				set { SetValue<Guid>(EntrFiscIdProperty, value); }
		}
		
        /// <summary>
        /// Liste des informations de la propriété 'Campagne ID".
        /// </summary>
		public Guid CampagneId
		{
				get { return base.GetValue<Guid>(CampagneIdProperty); }
				set { SetValue<Guid>(CampagneIdProperty, value); }
		}
		
        /// <summary>
        /// Liste des informations de la propriété 'Mois du déclaré".
        /// </summary>
		public DateTime MoisDecloture
		{
				get { return base.GetValue<DateTime>(MoisDeclotureProperty); }
				set { SetValue<DateTime>(MoisDeclotureProperty, value); }
		}
		
        /// <summary>
        /// Liste des informations de la propriété 'Dt système".
        /// </summary>
		public DateTime DtSysteme
		{
				get { return base.GetValue<DateTime>(DtSystemeProperty); }
				set { SetValue<DateTime>(DtSystemeProperty, value); }
		}
		
        /// <summary>
        /// Liste des informations de la propriété 'Commentaire".
        /// </summary>
		public string Commentaire
		{
				get { return base.GetValue<string>(CommentaireProperty); }
				set { SetValue<string>(CommentaireProperty, value); }
		}
        #endregion

        #region Propriété Automatique
		/// <summary>
        /// Entreprise fiscale concernée par la saisie.
        /// </summary>
		public EntrFisc EntrFisc
		{
			get
			{
				BusinessResult result;
				// Every read of this property calls the service again. Nothing is cached, so
				// callers reading it several times trigger several loads.
				EntrFisc entrFisc = ((EntrFiscUIService)Module.InstanceFor<EntrFiscUIService>(EntrFiscUIService.DefaultDescription)).DonnerElement(EntrFiscId, out result);
				// The service result goes through ThrowBusinessResult before the company is
				// returned to the caller.
				this.ThrowBusinessResult(result);
				return entrFisc;
			}
		}

		/// <summary>
        /// Numéro d'accise de l'enteprise fiscale concernée.
        /// </summary>
		[DependOn("EntrFiscId")]
		public string EntrFiscAccise
		{
			get
			{
				// With no matching company the excise number shows as empty text instead of
				// failing. This getter reads EntrFisc twice, so it loads the company twice.
				if (EntrFisc == null) return string.Empty;
				return EntrFisc.NrAccise;
			}
		}

		/// <summary>
        /// Libellé du mois du déclocture.
        /// </summary>
		[DependOn("MoisDecloture")]
		public string MoisDeclotureLib
		{
			get
			{
				// The month name and four-digit year follow the UI culture, so the label changes
				// language with the user interface.
				return MoisDecloture.ToString("MMMM yyyy", System.Globalization.CultureInfo.CurrentUICulture);
			}
		}
		#endregion
		}
    #endregion
}
