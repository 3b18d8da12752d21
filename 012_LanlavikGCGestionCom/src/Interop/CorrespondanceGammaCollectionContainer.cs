/*
 * Wraps a list of CorrespondanceGammaInterop items that starts empty.
 */
namespace Lanlavik.GC.GestionCom.Interop {
    public class CorrespondanceGammaCollectionContainer {
        /// <summary>
        /// The setter stores any value as given, so null replaces the empty list.
        /// </summary>
        public System.Collections.Generic.List<CorrespondanceGammaInterop> Items { get { return _items; } set { _items = value; } }

        /// <summary>Liste des correspondances</summary> 
        private System.Collections.Generic.List<CorrespondanceGammaInterop> _items = new System.Collections.Generic.List<CorrespondanceGammaInterop>() { };
    }
}
