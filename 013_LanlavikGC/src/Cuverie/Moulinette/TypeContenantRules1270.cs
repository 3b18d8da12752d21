/*
 * Tells whether a container type counts as a group: true only for PocheEnCagette and
 * CaissettesCartonees, false for every other value.
 */
using System;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public static class TypeContenantRules1270
    {
        public static bool EstUnGroupe(TypeContenantEnum1270 typeContenant)
        { 
            return typeContenant == TypeContenantEnum1270.PocheEnCagette || typeContenant == TypeContenantEnum1270.CaissettesCartonees;
        }

    }

}
