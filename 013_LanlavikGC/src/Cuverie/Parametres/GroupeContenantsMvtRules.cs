/*
 * Gives a GroupeContenantsMvt a fresh Guid identity and applies no other rule.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public static class GroupeContenantsMvtRules
	{
		public static void Initialiser(GroupeContenantsMvt groupeContenantsMvtAInitialiser)
		{
			groupeContenantsMvtAInitialiser.Id = Guid.NewGuid();
		}
	}
}
