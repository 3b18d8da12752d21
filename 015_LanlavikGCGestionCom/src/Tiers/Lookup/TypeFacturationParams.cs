using System.Collections.Generic;
using static Lanlavik.GC.GestionCom.Tiers.TiersCst;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>
    /// Paramètres de la recherche des types de facturation : les types proposés (liste vide : tous les types).
    /// </summary>
    public class TypeFacturationParams
    {
        private readonly List<TypeFacturationEnum> _typeFacturation = new List<TypeFacturationEnum>();

        public List<TypeFacturationEnum> TypeFacturation { get { return _typeFacturation; } }
    }
}
