using System.Collections.Generic;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// The navigation memory of an entry screen: the keys (codes) of the records it moves between, loaded from the server,
    /// and from which a deleted record's key is taken out.
    /// </summary>
    public class NavigationMemoire<T>
    {
        private List<T> _liste = new List<T>();

        /// <summary>The keys of the records, in navigation order.</summary>
        public List<T> Liste
        {
            get { return _liste; }
            set { _liste = value ?? new List<T>(); }
        }

        /// <summary>Takes a deleted record's key out of the memory.</summary>
        public void Supprimer(T cle)
        {
            _liste.Remove(cle);
        }
    }
}
