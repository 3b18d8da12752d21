/*
 * Wraps a ReceptionArticleConnecteur entity in a view with six values: five strings and the
 * EntityKey ProduitKey. It is the item view type of ListeReceptionArticleConnecteur on
 * RecapitulatifReceptionConnecteurUIView. Each static descriptor is named with nameof of its
 * matching property. Each property reads and writes through GetValue and SetValue with that
 * descriptor, so a property and its descriptor must be added, renamed or removed together.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteur 
{
    public class ReceptionArticleConnecteurView : EntityViewBase<ReceptionArticleConnecteur>
	{
        #region Properties

        /// <summary>
        /// Instance descriptor for this view type, matching
        /// RecapitulatifReceptionConnecteurUIViewInstance on the parent view.
        /// </summary>
        public static readonly EntityInstanceProperty<ReceptionArticleConnecteur, ReceptionArticleConnecteurView> ReceptionArticleConnecteurViewInstance = new EntityInstanceProperty<ReceptionArticleConnecteur, ReceptionArticleConnecteurView>();

        public static readonly EntityValueProperty<ReceptionArticleConnecteur, ReceptionArticleConnecteurView, string> CodeArticleExterneProperty = new EntityValueProperty<ReceptionArticleConnecteur, ReceptionArticleConnecteurView, string>(nameof(CodeArticleExterne));

        public static readonly EntityValueProperty<ReceptionArticleConnecteur, ReceptionArticleConnecteurView, string> CodeDeclinaisonArticleExterneProperty = new EntityValueProperty<ReceptionArticleConnecteur, ReceptionArticleConnecteurView, string>(nameof(CodeDeclinaisonArticleExterne));

        public static readonly EntityValueProperty<ReceptionArticleConnecteur, ReceptionArticleConnecteurView, string> LibelleArticleExterneProperty = new EntityValueProperty<ReceptionArticleConnecteur, ReceptionArticleConnecteurView, string>(nameof(LibelleArticleExterne));

        public static readonly EntityValueProperty<ReceptionArticleConnecteur, ReceptionArticleConnecteurView, string> NumeroDocProperty = new EntityValueProperty<ReceptionArticleConnecteur, ReceptionArticleConnecteurView, string>(nameof(NumeroDoc));

        /// <summary>
        /// This is the only value that is not a string. The ProduitKey getter returns GetValue's
        /// result with no cast, so the descriptor's EntityKey type argument and the property type
        /// must agree.
        /// </summary>
        public static readonly EntityValueProperty<ReceptionArticleConnecteur, ReceptionArticleConnecteurView, EntityKey> ProduitKeyProperty = new EntityValueProperty<ReceptionArticleConnecteur, ReceptionArticleConnecteurView, EntityKey>(nameof(ProduitKey));

        public static readonly EntityValueProperty<ReceptionArticleConnecteur, ReceptionArticleConnecteurView, string> CodeClientProperty = new EntityValueProperty<ReceptionArticleConnecteur, ReceptionArticleConnecteurView, string>(nameof(CodeClient));

        #endregion

        #region Propriétés
        /// <summary>
        /// There is no backing field in this class: both accessors go through the descriptor, so
        /// the value is held wherever GetValue and SetValue keep it.
        /// </summary>
        public string CodeArticleExterne
        {
            get { return GetValue(CodeArticleExterneProperty); }
            set { SetValue(CodeArticleExterneProperty, value); }
        }
        
        public string CodeDeclinaisonArticleExterne
        {
            get { return GetValue(CodeDeclinaisonArticleExterneProperty); }
            set { SetValue(CodeDeclinaisonArticleExterneProperty, value); }
        }
        
        public string LibelleArticleExterne
        {
            get { return GetValue(LibelleArticleExterneProperty); }
            set { SetValue(LibelleArticleExterneProperty, value); }
        }
        
        public string NumeroDoc
        {
            get { return GetValue(NumeroDocProperty); }
            set { SetValue(NumeroDocProperty, value); }
        }
        
        public EntityKey ProduitKey
        {
            get { return GetValue(ProduitKeyProperty); }
            set { SetValue(ProduitKeyProperty, value); }
        }
        
        /// <summary>
        /// The only link to CodeClientProperty is the descriptor passed here. Every string
        /// descriptor in this class has the same type, so passing another one, such as
        /// NumeroDocProperty, would still compile but would read and write the wrong value.
        /// </summary>
        public string CodeClient
        {
            get { return GetValue(CodeClientProperty); }
            set { SetValue(CodeClientProperty, value); }
        }
        
        #endregion
    }
}
