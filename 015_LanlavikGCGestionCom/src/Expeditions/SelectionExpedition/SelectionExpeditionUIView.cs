// GC's own view (Lanlavik GC client): the view of the shipment selection, written from what the shipment entry reads of it
// (SaisieExpeditionModule refreshes its delivered-party change command when UnDocumentSelectionne changes).
using Lanlavik.GC.GestionCom.Entities.Expeditions;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition
{
    public partial class SelectionExpeditionUIView : EntityViewBase<SelectionExpeditionUI>
    {
        public static readonly ViewValueProperty<SelectionExpeditionUIView, bool> UnDocumentSelectionneProperty =
            new ViewValueProperty<SelectionExpeditionUIView, bool>("UnDocumentSelectionne");
        /// <summary>
        /// Donne ou définit si au moins un document de la sélection est choisi
        /// </summary>
        public bool UnDocumentSelectionne
        {
            get { return GetValue(UnDocumentSelectionneProperty); }
            set { SetValue(UnDocumentSelectionneProperty, value); }
        }
    }
}
