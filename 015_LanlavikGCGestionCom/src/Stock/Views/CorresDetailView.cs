/*
 * Exposes a CorresDetail entity for data binding through static binding properties, with plain
 * get/set wrappers over GetValue and SetValue. Several computed properties are marked
 * DependOn("TypeCorresId") and derive their result only from the entity's TypeCorresId. Each
 * Droit* property returns RightType.Normal for exactly one type value and RightType.None
 * otherwise. So for a given type at most one of them is Normal, and none is for a value outside
 * the six handled. CodeCorresLgMax gives the maximum code length for the current type.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Entities;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.UI.PropertyDescription;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock.Views {

    /// <summary>Vue d'une entité CorresDetail</summary>
	public class CorresDetailView : EntityViewBase<CorresDetail> {

        #region Propriétés

        /// <summary>Instance de l'entité CorresDetailView</summary>
        public static readonly EntityInstanceProperty<CorresDetail, CorresDetailView>
            CorresDetailViewInstance
                = new EntityInstanceProperty<CorresDetail, CorresDetailView>();

        /// <summary>Propriété de liaison pour l'entité Panel.CorresDetailView.FonctionnaliteCorresId</summary>
        public static readonly EntityValueProperty<CorresDetail, CorresDetailView, string> FonctionnaliteCorresIdProperty =
            new EntityValueProperty<CorresDetail, CorresDetailView, string>("FonctionnaliteCorresId");

        /// <summary>Propriété de liaison pour l'entité Panel.CorresDetailView.TypeCorresId</summary>
        public static readonly EntityValueProperty<CorresDetail, CorresDetailView, StockCst.TypeCorresEnum> TypeCorresIdProperty =
            new EntityValueProperty<CorresDetail, CorresDetailView, StockCst.TypeCorresEnum>("TypeCorresId");

        /// <summary>Propriété de liaison pour l'entité Panel.CorresDetailView.TypeCorresLibelle</summary>
        public static readonly EntityValueProperty<CorresDetail, CorresDetailView, string> TypeCorresLibelleProperty =
            new EntityValueProperty<CorresDetail, CorresDetailView, string>("TypeCorresLibelle");

        /// <summary>Propriété de liaison pour l'entité Panel.CorresDetailView.Codes</summary>
        public static readonly EntityListProperty<CorresDetail, CorresDetailView, CodeCorresp, CodeCorrespView> CodesProperty =
            new EntityListProperty<CorresDetail, CorresDetailView, CodeCorresp, CodeCorrespView>("Codes");

        #endregion Propriétés

        #region Dépendances

        /// <summary>Dépendance sur TypeCorresId</summary>
		[DependOn("TypeCorresId")]
		public RightType DroitSociete {
			get {
				// Reads the type from the underlying Entity rather than from the TypeCorresId view
				// property. Normal is returned only for Societe; every other type value gives
				// None.
				if (Entity.TypeCorresId == StockCst.TypeCorresEnum.Societe)
					return RightType.Normal;
				else
					return RightType.None;
			}
		}

        /// <summary>Dépendance sur TypeCorresId</summary>
        [DependOn("TypeCorresId")]
        public RightType DroitLieu
        {
            get
            {
                // Normal only when the type is Lieu; None for Societe, FamilleVinAlc and the rest.
                if (Entity.TypeCorresId == StockCst.TypeCorresEnum.Lieu)
                    return RightType.Normal;
                else
                    return RightType.None;
            }
        }

        /// <summary>Dépendance sur TypeCorresId</summary>
        [DependOn("TypeCorresId")]
        public RightType DroitFamVinAlc
        {
            get
            {
                // Normal only for FamilleVinAlc, the type whose codes may be up to 5 characters
                // long.
                if (Entity.TypeCorresId == StockCst.TypeCorresEnum.FamilleVinAlc)
                    return RightType.Normal;
                else
                    return RightType.None;
            }
        }

        /// <summary>Dépendance sur TypeCorresId</summary>
        [DependOn("TypeCorresId")]
        public RightType DroitCentilisation
        {
            get
            {
                // Normal only for Centilisation, which allows the longest codes, 10 characters.
                if (Entity.TypeCorresId == StockCst.TypeCorresEnum.Centilisation)
                    return RightType.Normal;
                else
                    return RightType.None;
            }
        }

        /// <summary>Dépendance sur TypeCorresId</summary>
        [DependOn("TypeCorresId")]
        public RightType DroitMillesime
        {
            get
            {
                // Normal only for MillesimeOuAnneeRecolte, whose codes are limited to 4
                // characters.
                if (Entity.TypeCorresId == StockCst.TypeCorresEnum.MillesimeOuAnneeRecolte)
                    return RightType.Normal;
                else
                    return RightType.None;
            }
        }

        /// <summary>Dépendance sur TypeCorresId</summary>
        [DependOn("TypeCorresId")]
        public RightType DroitRevendication
        {
            get
            {
                // Despite the property name, Normal is returned for TypeOperationTraitement. No
                // other Droit* property checks that value.
                if (Entity.TypeCorresId == StockCst.TypeCorresEnum.TypeOperationTraitement)
                    return RightType.Normal;
                else
                    return RightType.None;
            }
        }

        /// <summary>Dépendance sur TypeCorresId</summary>
        [DependOn("TypeCorresId")]
        public int CodeCorresLgMax
        {
            get {
                // Maps the type to a character limit. For example, TypeCorresId = Centilisation
                // hits its case and returns 10, while Societe returns 1.
                switch (Entity.TypeCorresId) {
                    case StockCst.TypeCorresEnum.Societe:
                        return 1;
                    case StockCst.TypeCorresEnum.Lieu:
                        return 1;
                    case StockCst.TypeCorresEnum.FamilleVinAlc:
                        return 5;
                    case StockCst.TypeCorresEnum.Centilisation:
                        return 10;
                    case StockCst.TypeCorresEnum.MillesimeOuAnneeRecolte:
                        return 4;
                    case StockCst.TypeCorresEnum.TypeOperationTraitement:
                        return 5;
                }
                // Reached for any type value without a case above, so an unlisted type still gets
                // a limit of 1 rather than failing.
                return 1;
            }
        }

        #endregion Dépendances

        #region Sous-Entités

        /// <summary>Propriété de liaison pour l'entité Panel.CorresDetailView.Codes</summary>
        public ListView<CodeCorrespView> Codes {
            // The list has no setter, so callers change the codes by editing the returned list
            // rather than by replacing it.
            get { return GetValue(CodesProperty); }
        }

        #endregion Sous-Entités

        #region Propriétés Entités

        #region Propriétés principales
		/// <summary>
		/// Obtient ou définit la valeur de la propriété Panel.CorresDetailView.FonctionnaliteCorresId
		/// Donnée en lecture et écriture
		/// </summary>
        public string FonctionnaliteCorresId {
			get { return GetValue(FonctionnaliteCorresIdProperty); }
			set { SetValue(FonctionnaliteCorresIdProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété Panel.CorresDetailView.TypeCorresId
		/// Donnée en lecture et écriture
		/// </summary>
        public StockCst.TypeCorresEnum TypeCorresId {
			get { return GetValue(TypeCorresIdProperty); }
			// Writing through TypeCorresIdProperty updates the same type that every
			// DependOn("TypeCorresId") member above reads from Entity.
			set { SetValue(TypeCorresIdProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété Panel.CorresDetailView.TypeCorresLibelle
		/// Donnée en lecture et écriture
		/// </summary>
        public string TypeCorresLibelle {
			get { return GetValue(TypeCorresLibelleProperty); }
			set { SetValue(TypeCorresLibelleProperty, value); }
		}

		#endregion Propriétés principales

        #endregion Propriétés Entités

    }
}
