using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.GC.GestionCom.Compta
{
	/// <summary>
	/// Classe représetant une vue utilisateur de l'entité de masse LigneParametreEntityUI
	/// </summary>
	public class LigneProprieteEntityUIView<TEntity, TView, TTypeProprieteEnum, TGroupeProprieteEnum> : EntityViewBase<TEntity>
        where TEntity : LigneProprieteEntityUI<TTypeProprieteEnum, TGroupeProprieteEnum>
        where TView : EntityViewBase<TEntity>
	{
		#region Instance LendingLigne

		/// <summary>
		/// Propiété représentant la description des attributs de l'entité commune à tous les éléments de la liste de masse
		/// </summary>
		public static readonly EntityInstanceProperty<TEntity, TView> LigneProprieteEntityUIViewInstance= new EntityInstanceProperty<TEntity, TView>();

		#endregion Instance LendingLigne

		#region Propriétés de l'entité LendingLigneLibelleUI

		/// <summary>
		/// Propriété Valeur représentant la propriété du sousTypeEnregement dans l'interface de taccompta
		/// </summary>
		public static readonly EntityValueProperty<TEntity, TView, Object> ValeurProperty = new EntityValueProperty<TEntity, TView, Object>("Valeur");

        /// <summary>
        /// Propriété ContentType representant la propriete ContentType dans l'interface de ComptaMat.
        /// </summary>
        public static readonly EntityValueProperty<TEntity, TView, TTypeProprieteEnum> ContentTypeProperty = new EntityValueProperty<TEntity, TView, TTypeProprieteEnum>("ContentType");

        /// <summary>
        /// Propriété Groupe representant la propriete Groupe dans l'interface de ComptaMat.
        /// </summary>
        public static readonly EntityValueProperty<TEntity, TView, TGroupeProprieteEnum> GroupeProperty = new EntityValueProperty<TEntity, TView, TGroupeProprieteEnum>("Groupe");

		/// <summary>
		/// Valeur tenue vérifiée
		/// </summary>
		public Object Valeur
		{
			// Valeur is typed object, so callers must cast it according to ContentType.
			get { return GetValue(ValeurProperty); }
			set { SetValue(ValeurProperty, value); }
		}

        /// <summary>
        /// Type Ligne
        /// </summary>
        public TTypeProprieteEnum ContentType
        {
            get { return GetValue(ContentTypeProperty); }
            set { SetValue(ContentTypeProperty, value); }
        }

        /// <summary>
        /// Type Ligne
        /// </summary>
        public TGroupeProprieteEnum Groupe
        {
            get { return GetValue(GroupeProperty); }
            set { SetValue(GroupeProperty, value); }
        }

		/// <summary>
		/// Libelle de la ressource
		/// </summary>
		[DependOn(new string[] { "ContentType" })]
		[DependOnUICulture]
		public string Libelle
		{
			// Computed from ContentType and never stored; DependOn and DependOnUICulture make it
			// refresh when the type or the UI culture changes.
			get { return EnumHelper.GetResourceString(ContentType); }
		}
		#endregion Propriétés de l'entité LendingLigneLibelleUI
	}
}
