/*
 * Presents a RecapitulatifReceptionConnecteurUI entity as a view with four typed lists of child
 * views: tiers, documents, article receptions and Karnott documents. Each list property reads
 * through GetValue from a static EntityListProperty descriptor. That descriptor names four types:
 * the parent entity, the parent view, the child entity and the child view. The descriptors are
 * static readonly, so every view instance shares one set. The lists have getters only, so callers
 * work on the list they get back and cannot assign a new one through this view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using CFGIP.General.UIEntities;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteur 
{
    public class RecapitulatifReceptionConnecteurUIView : EntityViewBase<RecapitulatifReceptionConnecteurUI>
	{
        /// <summary>
        /// Get-only: the list comes from GetValue with ListeTiersConnecteurProperty, and no setter
        /// exists to replace it from this view.
        /// </summary>
        public ListView<TiersConnecteurView> ListeTiersConnecteur 
        {
         	get { return GetValue(ListeTiersConnecteurProperty); }
        }
        
        public ListView<DocumentConnecteurView> ListeDocumentConnecteur 
        {
         	get { return GetValue(ListeDocumentConnecteurProperty); }
        }
        
        public ListView<ReceptionArticleConnecteurView> ListeReceptionArticleConnecteur 
        {
         	get { return GetValue(ListeReceptionArticleConnecteurProperty); }
        }
        
        public ListView<DocumentConnecteurKarnottView> ListeDocumentConnecteurKarnott 
        {
         	get { return GetValue(ListeDocumentConnecteurKarnottProperty); }
        }
        
        #region Properties

        /// <summary>
        /// Unlike the list descriptors below, the instance descriptor is built with no name
        /// argument.
        /// </summary>
        public static readonly EntityInstanceProperty<RecapitulatifReceptionConnecteurUI, RecapitulatifReceptionConnecteurUIView> RecapitulatifReceptionConnecteurUIViewInstance = new EntityInstanceProperty<RecapitulatifReceptionConnecteurUI, RecapitulatifReceptionConnecteurUIView>();

        /// <summary>
        /// nameof ties the descriptor's name to the property it backs, so renaming
        /// ListeTiersConnecteur changes this name too, which a literal string would not do.
        /// </summary>
        public static readonly EntityListProperty<RecapitulatifReceptionConnecteurUI, RecapitulatifReceptionConnecteurUIView, TiersConnecteur, TiersConnecteurView> ListeTiersConnecteurProperty = new EntityListProperty<RecapitulatifReceptionConnecteurUI, RecapitulatifReceptionConnecteurUIView, TiersConnecteur, TiersConnecteurView>(nameof(ListeTiersConnecteur));

        public static readonly EntityListProperty<RecapitulatifReceptionConnecteurUI, RecapitulatifReceptionConnecteurUIView, DocumentConnecteur, DocumentConnecteurView> ListeDocumentConnecteurProperty = new EntityListProperty<RecapitulatifReceptionConnecteurUI, RecapitulatifReceptionConnecteurUIView, DocumentConnecteur, DocumentConnecteurView>(nameof(ListeDocumentConnecteur));

        public static readonly EntityListProperty<RecapitulatifReceptionConnecteurUI, RecapitulatifReceptionConnecteurUIView, ReceptionArticleConnecteur, ReceptionArticleConnecteurView> ListeReceptionArticleConnecteurProperty = new EntityListProperty<RecapitulatifReceptionConnecteurUI, RecapitulatifReceptionConnecteurUIView, ReceptionArticleConnecteur, ReceptionArticleConnecteurView>(nameof(ListeReceptionArticleConnecteur));

        /// <summary>
        /// This follows the same pattern as the three list descriptors above. Its last type
        /// argument, DocumentConnecteurKarnottView, is the item type that
        /// ListeDocumentConnecteurKarnott returns.
        /// </summary>
        public static readonly EntityListProperty<RecapitulatifReceptionConnecteurUI, RecapitulatifReceptionConnecteurUIView, DocumentConnecteurKarnott, DocumentConnecteurKarnottView> ListeDocumentConnecteurKarnottProperty = new EntityListProperty<RecapitulatifReceptionConnecteurUI, RecapitulatifReceptionConnecteurUIView, DocumentConnecteurKarnott, DocumentConnecteurKarnottView>(nameof(ListeDocumentConnecteurKarnott));

        #endregion
	}
}
