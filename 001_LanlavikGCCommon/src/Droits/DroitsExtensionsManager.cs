/*
 * Keeps a static list of rights extensions. A function is granted only if every registered
 * extension agrees, and resets are applied by exact extension type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Common.Droits
{
    public static class DroitsExtensionsManager
    {
       
        private static List<DroitsExtensionBase> _listeDroitsExtension = new List<DroitsExtensionBase>();

        public static void Register(DroitsExtensionBase droitsExtension)
        {
            if (!_listeDroitsExtension.Contains(droitsExtension))
            {
                _listeDroitsExtension.Add(droitsExtension);
            }
        }

        public static bool EstDroitDisponible(string fonctionnaliteCode)
        {
            foreach (var item in _listeDroitsExtension)
            {
                // Stops at the first refusal; when no extension is registered, every code is
                // granted.
                if (!item.EstDroitDisponible(fonctionnaliteCode))
                {
                    return false;
                }
            }
            return true;
        }

        public static void Reinitialiser(Type droitsExtensionClasse)
        {
            foreach (var item in _listeDroitsExtension)
            {
                // The match is on exact type, so subclasses of the given type are not reset.
                if (item.GetType() == droitsExtensionClasse)
                {
                    item.Reinitialiser();
                }
            }
        }
    }
}
