/*
 * Builds one DRMLibCielBordeauxUI row per VinAlc, in input order. Each row copies the VinAlc id,
 * code, label and current Ciel demat label, and NouveauLibelleCiel is left unset for the user to
 * fill. An empty list gives an empty result, and a null list is refused by Requires.NotNull.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public static class SaisieDRMLibCielBordeauxUIRules
    {
		#region GENERALE

        public static List<DRMLibCielBordeauxUI> InitialiserDRMMAJLibelleCielUI(List<Parametre.VinAlc> listeVinALc)
        {
            Requires.NotNull(listeVinALc, "listeVinALc");
            
            //Creation de la liste d'entiter de retour
            List<DRMLibCielBordeauxUI> listDRMMAJLibelleEntitesProduites = new List<DRMLibCielBordeauxUI>();

            foreach (Parametre.VinAlc vinAlc in listeVinALc)
            {
                DRMLibCielBordeauxUI DRMLibCielBordeauxUI = new DRMLibCielBordeauxUI();
                DRMLibCielBordeauxUI.VinAlcId = vinAlc.Id;
                DRMLibCielBordeauxUI.Code = vinAlc.Code;
                DRMLibCielBordeauxUI.Libelle = vinAlc.Libelle;
                DRMLibCielBordeauxUI.DRMDematLibelleCiel = vinAlc.DematLibelleCiel;

                listDRMMAJLibelleEntitesProduites.Add(DRMLibCielBordeauxUI);
            }

            return listDRMMAJLibelleEntitesProduites;
        }
        #endregion
    }
}
