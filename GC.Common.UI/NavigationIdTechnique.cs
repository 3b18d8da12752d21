// Missing from the first commit, written from its caller (part 005's duties and taxes entry): the ids of the records an
// entry screen moves between, in the order the service gave them.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Common
{
    public class NavigationIdTechnique
    {
        private List<Guid> _liste = new List<Guid>();

        public List<Guid> Liste
        {
            get { return _liste; }
            set { _liste = value ?? new List<Guid>(); }
        }

        /// <summary>Retire l'identifiant d'un enregistrement supprimé.</summary>
        public void Supprimer(Guid id)
        {
            _liste.Remove(id);
        }
    }
}
