// GC's own view (Lanlavik GC client), written from its caller (the shipment entry's transport note, which takes the packing
// lines of each document of the note): the document a packing line belongs to, and the document of the first line of its
// packing (a mixed parcel holds lines of several documents; it goes with the document it starts with).
using System;
using System.Linq;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition
{
    public partial class ColisageUIView
    {
        /// <summary>The document of the packing line (null when it has none).</summary>
        public Guid? DocumentCourantId
        {
            get { return DocumentId == Guid.Empty ? (Guid?)null : DocumentId; }
        }

        /// <summary>The document of the first line of the line's packing, in the shipment's packing lines (null when unknown).</summary>
        public Guid? DocumentPlusGroupeCourant
        {
            get
            {
                var expedition = ParentView as ExpeditionUIView;
                if (expedition == null || expedition.ColisageUI == null)
                {
                    return null;
                }
                ColisageUIView premiereLigne = expedition.ColisageUI.FirstOrDefault(ligne => ligne.ColisageId == ColisageId);
                if (premiereLigne == null || premiereLigne.DocumentId == Guid.Empty)
                {
                    return null;
                }
                return premiereLigne.DocumentId;
            }
        }
    }
}
