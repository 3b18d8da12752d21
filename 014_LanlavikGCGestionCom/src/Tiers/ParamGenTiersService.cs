using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Implémentation du service de paramétrage général dans le Tiers.
    /// </summary>
    public class ParamGenTiersService : Lanlavik.ServiceModel.ServiceBase, IParamGenTiersService
    {
        #region Implémentation IParamGenTiersService
        /// <summary>
        /// Méthode du service IParamGenTiersService.ChargerListeTiersZonesLibres()
        /// <see cref="IParamGenTiersService.ChargerListeTiersZonesLibres(TypeTiersEnum)"/>
        /// </summary>
        public BusinessResult<List<TiersZoneLibre>> ChargerListeTiersZonesLibres(TypeTiersEnum typeTiersEnum)
        {
            return ParamGenTiersDAL.ChargerListeTiersZoneLibre(typeTiersEnum);
        }

        /// <summary>
        /// Méthode du service IParamGenTiersService.ChargerParamGenTiers()
        /// <see cref="IParamGenTiersService.ChargerParamGenTiers()"/>
        /// </summary>
        public BusinessResult<ParamGenTiers> ChargerParamGenTiers()
        {
            // The free fields of both kinds are appended to those the settings load may already
            // hold: the third-party kind first, then the individual kind.
            BusinessResult<ParamGenTiers> result = ParamGenTiersDAL.ChargerParamGenTiers();
            if (result.IsSuccess)
            {
                var resultZonesLibre = ParamGenTiersDAL.ChargerListeTiersZoneLibre(TypeTiersEnum.Tiers);
                result.Merge(resultZonesLibre);
                if (result.IsSuccess)
                {
                    // Contient toutes les zones libres de type tiers
                    result.Value.ListeZonesLibres.AddRange(resultZonesLibre.Value);

                    // Récupère les zones libres de la codification individu
                    var resultZonesLibreCodifIndividu = ParamGenTiersDAL.ChargerListeTiersZoneLibre(TypeTiersEnum.Individu);
                    // A failure on the individual kind leaves the third-party fields already added
                    // in Value.
                    result.Merge(resultZonesLibreCodifIndividu);

                    // Contient toutes les zones libres de type individu
                    if (result.IsSuccess)
                    {
                        result.Value.ListeZonesLibres.AddRange(resultZonesLibreCodifIndividu.Value);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode du service <see cref="IParamGenTiersService.ChargerParamGenTiersEtZonesLibres"/>.
        /// </summary>
        public BusinessResult<ParamGenTiers> ChargerParamGenTiersEtZonesLibres(TypeTiersEnum typeTiers)
        {
            return ParamGenTiersDAL.ChargerParamGenTiersEtZonesLibres(typeTiers);
        }

        /// <summary>
        /// Méthode du service IParamGenTiersService.SauverParamGenTiers()
        /// <see cref="IParamGenTiersService.SauverParamGenTiers(ParamGenTiers)"/>
        /// </summary>
        public BusinessResult SauverParamGenTiers(ParamGenTiers paramGenTiers)
        {
            return ParamGenTiersDAL.SauverParamGenTiers(paramGenTiers);
        }

        /// <summary>
        /// Méthode du service <see cref="IParamGenTiersService.SauverParamGenTiersEtZonesLibres"/>.
        /// </summary>
        public BusinessResult SauverParamGenTiersEtZonesLibres(ParamGenTiers paramGenTiers, TypeTiersEnum typeTiers)
        {
            return ParamGenTiersDAL.SauverParamGenTiersEtZonesLibres(paramGenTiers, typeTiers);
        }

        /// <summary>
        /// Methode permettant de sauvegarder la liste des zones libres pour la dupliction du paramétrage
        /// </summary>
        /// <param name="listeTiersZonesLibres">liste des zones libres à sauvegarder</param>
        /// <returns>BusinessResult monitorant la sauvegarde</returns>
        internal static BusinessResult SauverTiersZonesLibresPourDuplicationParametrage(List<TiersZoneLibre> listeTiersZonesLibres, TypeTiersEnum typeTiers)
        {
            return ParamGenTiersDAL.SauverTiersZonesLibres(listeTiersZonesLibres, typeTiers);
        }

        /// <summary>
        /// Méthode du service
        /// </summary>
        /// <see cref="IParamGenTiersService.ChargerMotsASupprimerCodification()"/>
        public static BusinessResult<List<MotASupprimerCodification>> ChargerMotsASupprimerCodification()
        {
            return ParamGenTiersDAL.ChargerMotsASupprimerCodification();
        }

        /// <summary>
        /// Méthode du service
        /// </summary>
        /// <see cref="IParamGenTiersService.ChargerTypeCodificationTiers()"/>
        public BusinessResult<TypeCodificationTiersEnum> ChargerTypeCodificationTiers()
        {
            // Only the codification type is returned; on failure Value is left at its default.
            BusinessResult<TypeCodificationTiersEnum> resultFnct = new BusinessResult<TypeCodificationTiersEnum>();
            BusinessResult<ParamGenTiers> resultChargementParamGenTier = ChargerParamGenTiers();
            resultFnct.Merge(resultChargementParamGenTier);
            if (!resultFnct.IsSuccess)
            {
                return resultFnct;
            }
            resultFnct.Value = resultChargementParamGenTier.Value.TypeCodification;
            return resultFnct;
        }

        /// <summary>
        /// Charge la liste des zones libres valeurs.
        /// </summary>
        public BusinessResult<List<TiersZoneLibreListeValeur>> ChargerZonesLibresListe()
        {
            // A null filter is passed so that the value lists of all free fields are loaded.
            return ParamGenTiersDAL.ChargerListeTiersZoneLibreListeValeur(null);
        }

        /// <summary>
        /// Méthode permettant de sauvegarder la liste des TiersZonesLibresListeValeurs
        /// </summary>
        /// <param name="listeTiersZonesLibresListeValeurs">liste des TiersZonesLibresListeValeurs à sauvegarder</param>
        /// <param name="iDZoneLibre">id de la zone libre concerner</param>
        /// <returns>Le resultat de la sauvegarde</returns>
        public BusinessResult SauverTiersZonesLibresListeValeurs(List<TiersZoneLibreListeValeur> listeTiersZonesLibresListeValeurs, Guid iDZoneLibre)
        {
            return ParamGenTiersDAL.SauverTiersZonesLibresListeValeurs(listeTiersZonesLibresListeValeurs, iDZoneLibre);
        }
        #endregion
    }
}
