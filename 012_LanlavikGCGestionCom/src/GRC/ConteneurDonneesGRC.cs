// GC's own class (Lanlavik GC client), written from its callers in part 015: what a screen hands to a GRC event's entry
// window (appointment, task, other event): the event to open (an empty id: a new one), the type of third party it is
// opened from, and the third parties, collaborators and contacts a new event starts with.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class ConteneurDonneesGRC
    {
        private readonly List<Guid> _listeTiersId = new List<Guid>();
        private readonly List<Guid> _listeCollaId = new List<Guid>();
        private readonly List<Guid> _listeContactsId = new List<Guid>();

        /// <summary>L'évènement GRC à ouvrir ; vide pour en créer un.</summary>
        public Guid Identifiant { get; set; }

        /// <summary>Le type de tiers de l'écran appelant.</summary>
        public TypeTiersEnum TypeTiers { get; set; }

        public List<Guid> ListeTiersId { get { return _listeTiersId; } }

        public List<Guid> ListeCollaId { get { return _listeCollaId; } }

        public List<Guid> ListeContactsId { get { return _listeContactsId; } }
    }
}
