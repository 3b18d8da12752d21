/*
 * Loads and saves commercial profiles, mostly by delegating to ProfilCommercialDAL. Loading by a
 * list of ids repeats the single-id load and stops at the first failure. The duplication method
 * loads the current profiles as a reference, and the recoding rules produce a Guid-to-Guid map
 * from both lists. It then saves every profile of the input list and returns that map.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.GC.GestionCom.Utilitaires;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Implémentation des méthodes du service de gestion des profils commerciaux.
    /// </summary>
    public class ProfilCommercialService : IProfilCommercialService
    {
        #region Implémentation de IProfilCommercialService

        public BusinessResult<IEnumerable<ProfilCommercial>> ChargerListeProfilsCommerciaux()
        {
            return ProfilCommercialDAL.ChargerListeProfilsCommerciaux();
        }

        public BusinessResult<IEnumerable<ProfilCommercial>> ChargerListeProfilsCommerciauxParId(List<Guid> listeId)
        {
            BusinessResult<IEnumerable<ProfilCommercial>> result = new BusinessResult<IEnumerable<ProfilCommercial>>();
            List<ProfilCommercial> listeProfilsCommerciaux = new List<ProfilCommercial>();

            // As with the other list loads, the first failing id returns at once with Value
            // unassigned; an empty list returns an empty Value.
            foreach (Guid id in listeId)
            {
                BusinessResult<ProfilCommercial> resultProfilCommercial = ChargerProfilCommercial(id);
                result.Merge(resultProfilCommercial);
                if (!result.IsSuccess)
                {
                    return result;
                }
                listeProfilsCommerciaux.Add(resultProfilCommercial.Value);
            }

            result.Value = listeProfilsCommerciaux;
            return result;
        }

        public BusinessResult<ProfilCommercial> ChargerProfilCommercial(Guid id)
        {
            return ProfilCommercialDAL.ChargerProfilCommercial(id);
        }

        /// <summary>
        /// Méthode permettant d'enregsitrer la liste des Profils Commerciaux
        /// </summary>
        internal BusinessResult<Dictionary<Guid, Guid>> EnregistrerListeProfilsCommerciauxPourDuplication(List<Common.ProfilCommercial> listeProfilsCommerciauxADupliquer)
        {
            // Value starts as an empty map and is then replaced by the map produced by the recoding.
            BusinessResult<Dictionary<Guid, Guid>> result = new BusinessResult<Dictionary<Guid, Guid>>();
            result.Value = new Dictionary<Guid, Guid>();

            //Charge le référence
            var resultReference = ChargerListeProfilsCommerciaux();
            result.Merge(resultReference);
            // If the reference cannot be loaded, nothing is saved and the empty map is returned
            // with the errors.
            if (!result.IsSuccess)
            {
                return result;
            }

            var listeProfilsCommerciauxReference = resultReference.Value.ToList();

            // recopie ou recode les autres Profils


            Dictionary<Guid, Guid> dicoGuid;
            // Only the out map is kept from this call. Its returned list is not used: the loop
            // below saves the input list as it stands after the call.
            DuplicationParametragesRules.SupprimerOuRecodierElementsListe<ProfilCommercial>(listeProfilsCommerciauxADupliquer, listeProfilsCommerciauxReference, out dicoGuid);
            // The map replaces the initial empty dictionary unconditionally, so a null map here
            // makes Value null.
            result.Value = dicoGuid;
            foreach (ProfilCommercial profil in listeProfilsCommerciauxADupliquer)
            {
                    // Failures are merged but do not stop the loop; every profile gets a save
                    // attempt.
                    result.Merge(ProfilCommercialDAL.SauverProfilCommercial(profil));
            }

            return result;
        }

        public BusinessResult SauverProfilCommercial(ProfilCommercial profilCommercial)
        {
            return ProfilCommercialDAL.SauverProfilCommercial(profilCommercial);
        }

        #endregion // Implémentation de IProfilCommercialService
    }
}
