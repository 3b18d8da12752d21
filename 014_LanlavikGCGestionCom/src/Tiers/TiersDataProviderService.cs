#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe pour le data provider
    /// </summary>
    public class TiersDataProviderService : ServiceBase, ITiersDataProviderService
    {
        #region Méthodes

        /// <summary>
        /// Charger les requetes du cache par Id du tiers
        /// </summary>
        /// <param name="requetesCacheACharger">dictionnaire des Ids à recharger</param>
        /// <param name="businessResult">Reponse métier</param>
        /// <returns>Rchargement du cache des Id Tiers</returns>
        public  TiersRequetesCache Charger(TiersRequetesCache requetesCacheACharger, out BusinessResult businessResult)
        {
            //On crée un nouveau résultat métier qui est vide n'ayant pas de messages
            businessResult = new BusinessResult();

            //Le retour est également vide de requetesCache des Tiers
            TiersRequetesCache tiersRequetesCacheValue = new TiersRequetesCache();

            //Si ont a des requetes dans le liste de tiersRequeteCache
            if (requetesCacheACharger.TiersRequeteCache != null && requetesCacheACharger.TiersRequeteCache.Count > 0)
                //Alors a la valeur du retour on rajoute les requetes qui sont charger grâce au TiersDAL
                tiersRequetesCacheValue.TiersRequeteCache.AddRange(TiersDAL.ChargerTiersRequeteCache(requetesCacheACharger.TiersRequeteCache, businessResult));

            // The returned cache only holds the reloaded requests; when nothing is requested, it
            // is empty and businessResult has no messages.
            return tiersRequetesCacheValue;
        }


        /// <summary>
        /// Charge les données de reference pour tout le binaire CommercialClient et son mode browser ParapheurClient
        /// </summary>
        /// <param name="listeIdEntite">Liste des noms d'entité pour lesquelles ont doit charger les données de reference</param>
        /// <returns>Données de reference Commercial Client </returns>
        public BusinessResult<TiersDonneesRef> TryChargerDonneesReference(IList<string> listeIdEntite)
        {
            BusinessResult<TiersDonneesRef> returnValueBR = new BusinessResult<TiersDonneesRef>();
            returnValueBR.Value = new TiersDonneesRef();

            // Entity names are compared to the type's simple name, so the client has to send
            // exactly that name.
            if (listeIdEntite.Contains(typeof(TypeRegroupementDocument).Name))
            {
                BusinessResult serviceBR;
                IEnumerable<TypeRegroupementDocument> listeTypeRegroupementDocument = new TypeRegroupementDocumentService().ChargerCodesResources(out serviceBR);
                returnValueBR.Merge(serviceBR);
                // On failure or null data the error is kept in the result but the list stays
                // empty, and the next entity is still processed.
                if (serviceBR.IsSuccess && listeTypeRegroupementDocument != null)
                {
                    returnValueBR.Value.ListeTypeRegroupementDocument.AddRange(listeTypeRegroupementDocument);
                }
                // Handled names are removed from the caller's list, which mutates it and fails on
                // a read-only list.
                listeIdEntite.Remove(typeof(TypeRegroupementDocument).Name);
            }

            if (listeIdEntite.Contains(typeof(ParamGenCompta).Name))
            {
                ParamGenComptaService paramGenComptaService = new ParamGenComptaService();
                BusinessResult<ParamGenCompta> brParamGenCompta = paramGenComptaService.ChargerParamGenCompta();
                returnValueBR.Merge(brParamGenCompta);
                if (brParamGenCompta.IsSuccess && brParamGenCompta.Value != null)
                {
                    returnValueBR.Value.ParamGenCompta = brParamGenCompta.Value;
                }
                // Any entity name not matched above is left in the list untouched.
                listeIdEntite.Remove(typeof(ParamGenCompta).Name);
            }
            return returnValueBR;
        }

        #endregion
    }
}
