/*
 * Narrows a list of Materiel with a MaterielLookupFilter: a criterion left unset lets every item
 * through, and every criterion that is set must hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres
{
	public static class MaterielLookupFilterRules
	{
		public static IEnumerable<Materiel> FiltrerListeMateriels(IEnumerable<Materiel> listeMateriels, MaterielLookupFilter filtre)
		{
			// The result is a deferred query, run again each time it is enumerated. A materiel
			// with no DtReforme or DtAchat passes that date test. DtReforme passes when on or
			// after the filter date, and DtAchat only when strictly before it.
			IEnumerable<Materiel> listeMaterielsFiltres = listeMateriels.Where(materiel => (filtre.MaterielsAIgnorer.Count == 0 || !filtre.MaterielsAIgnorer.Contains(materiel.Id)) &&
																 (GuidHelper.IsNullOrEmpty(filtre.CategorieId) || GuidHelper.IsEqual(materiel.CategorieMaterielId, filtre.CategorieId)) &&
																 (filtre.DtReforme == null || materiel.DtReforme == null || materiel.DtReforme >= filtre.DtReforme) &&
																 (filtre.DtAchat == null || materiel.DtAchat == null || materiel.DtAchat < filtre.DtAchat) &&
																 (filtre.TypesMateriels.Count == 0 || filtre.TypesMateriels.Contains(materiel.TypeMaterielId)));
			return listeMaterielsFiltres;
		}
	}
}
