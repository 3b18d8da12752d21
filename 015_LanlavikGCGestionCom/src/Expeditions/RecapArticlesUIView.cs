/*
 * View model for an article summary over documents. It exposes the document lines as a list of
 * selectable views, the ids of the selected documents and the parameters used to load the current
 * document. Each time its entity is initialised, the id list and load options are reset.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Diagnostics;
using Lanlavik.GC.Expeditions;
using Lanlavik.GC.GestionCom.Clients;
using Lanlavik.GC.GestionCom.Core;
using Lanlavik.GC.GestionCom.Documents.Motorisation;
using Lanlavik.GC.GestionCom.Utils;
using Lanlavik.Progiciel.Context;
using Lanlavik.Windows;
using Lanlavik.Windows.Dialogs;
using IwBase    = IW.Windows.Prototype.CFGIP.Base;
using IwCommon  = IW.Windows.Prototype.CFGIP.Common;
using Fwk       = CFGIP.General.Entities.WellKnownFramework;
using Lanlavik;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Entity view whose LignesDocument list is described by the static LignesDocumentProperty.
    /// </summary>
    public class RecapArticlesUIView : Lanlavik.Windows.Data.EntityViewBase<RecapArticlesUI>
    {
        /// <summary>
        /// Created on first initialisation and reused afterwards. Only its two load options are
        /// overwritten each time.
        /// </summary>
        private Documents.DocumentChargementParams  _documentCourantParams;

        public RecapArticlesUIView()
        {
            // RecapArticlesUIViewInstance is static, so this handler receives the Initialized
            // events of every view of this type.
            RecapArticlesUIViewInstance.Initialized += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<RecapArticlesUI, RecapArticlesUIView>>(RecapArticlesUIViewInstance_Initialized);
            // The list is created here so that DocumentsId is never null before the first
            // initialisation.
            this.DocumentsId = new List<Guid>();
        }

        /// <summary>
        /// On each initialisation of this view's entity, the selected document ids are emptied and the load
        /// options are reset. This stops ids and options from a previous entity carrying over.
        /// </summary>
        void RecapArticlesUIViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<RecapArticlesUI, RecapArticlesUIView> e)
        {
            // Ignores events raised for other views, because the event is shared by all instances.
            if (e.EntityView != this)
                return;

            // The list is cleared in place when it exists, so a caller holding this list sees it
            // empty. The list is recreated only if it was set to null.
            if (this.DocumentsId != null)
            {
                this.DocumentsId.Clear();
            }
            else
            {
                this.DocumentsId = new List<Guid>();
            }

            if (_documentCourantParams == null)
            {
                _documentCourantParams = new Lanlavik.GC.GestionCom.Documents.DocumentChargementParams();
            }

            // Both load options are set again on every initialisation, replacing any value a
            // caller changed on DocumentCourantParams.
            _documentCourantParams.DocumentChargementEnum = Documents.DocumentChargementEnum.ChargerDetailsSeulementLignesSuivantesHeader;
            _documentCourantParams.DocumentDetailChargementEnum = Documents.DocumentDetailChargementEnum.ChargerLigneACatButVentAConsigne;
        }

        /// <summary>
        /// Retourne la liste des éléments sélectionnés pour la gestion des colis
        /// </summary>
        /// <returns></returns>
        public List<Documents.DocumentDetailBase> RechercheLesElementsSelectionnes()
        {
            // Returns the entities behind the selected line views, in list order. The result is
            // empty when nothing is selected.
            List<Documents.DocumentDetailBase> retour = new List<Documents.DocumentDetailBase>();
            foreach (Documents.DocumentDetailBaseView vue in LignesDocument)
            {
                if (vue.IsSelected)
                {
                    retour.Add(vue.Entity);
                }
            }
            return retour;
        }

        /// <summary>
        /// Sélectionne toutes les lignes du document
        /// </summary>
        public void SelectionneTousLesElements()
        {
            // Marks every line view as selected, so a following call to
            // RechercheLesElementsSelectionnes returns all entities.
            foreach (Documents.DocumentDetailBaseView vue in LignesDocument)
            {
                vue.IsSelected = true;
            }
        }

        /// <summary>
        /// Paramètres de chargement du document courant
        /// </summary>
        public Documents.DocumentChargementParams DocumentCourantParams
        {
            get
            {
                return _documentCourantParams;
            }
        }

        /// <summary>
        /// Documents sélectionnés dans la booklist
        /// </summary>
        public List<Guid> DocumentsId { get; set; }

        /// <summary>
        /// Lignes du document
        /// </summary>
        public Lanlavik.Windows.Data.ListView<Documents.DocumentDetailBaseView> LignesDocument
        {
            get
            {
                // Read-only: the list is obtained through the base view from
                // LignesDocumentProperty, with no setter here.
                return GetValue<Lanlavik.Windows.Data.ListView<Documents.DocumentDetailBaseView>>(LignesDocumentProperty);
            }
        }

        /// <summary>
        /// Static descriptor whose Initialized event triggers the reset done by the handler above.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<RecapArticlesUI, RecapArticlesUIView> RecapArticlesUIViewInstance =
            new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<RecapArticlesUI, RecapArticlesUIView>();

        /// <summary>
        /// The "LignesDocument" name given here matches the property that reads this descriptor
        /// through GetValue.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<RecapArticlesUI, RecapArticlesUIView, Documents.DocumentDetailBase, Documents.DocumentDetailBaseView> LignesDocumentProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<RecapArticlesUI, RecapArticlesUIView, Documents.DocumentDetailBase, Documents.DocumentDetailBaseView>("LignesDocument");
    }
}
