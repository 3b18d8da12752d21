using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Utilitaires;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class FoiresSalonsService : IFoiresSalonsService
    {
        /// <summary>
        /// Méthode du service IFoiresSalonsService.ChargerFoireSalon()
        /// <see cref="IFoiresSalonsService.ChargerFoireSalon(System.Guid)"/>
        /// </summary>
        public BusinessResult<FoireSalon> ChargerFoireSalon(Guid id)
        {
            return FoiresSalonsDAL.ChargerFoireSalon(id);
        }

        /// <summary>
        /// Méthode du service IFoiresSalonsService.ChargerListeFoiresSalons()
        /// <see cref="IFoiresSalonsService.ChargerListeFoiresSalons()"/>
        /// </summary>
        public Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<FoireSalon>> ChargerListeFoiresSalons()
        {
            return FoiresSalonsDAL.ChargerListeFoiresSalons();
        }

        /// <summary>
        /// Méthode du service IFoiresSalonsService.ChargerListeFoireSalonParId()
        /// <see cref="IFoiresSalonsService.ChargerListeFoireSalonParId(List&lt;Guid&gt;)"/>
        /// </summary>
        public Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<FoireSalon>> ChargerListeFoireSalonParId(List<Guid> listeId)
        {

            // Like the family load by ids: it stops at the first failure with no Value, and has no
            // null check on listeId.
            Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<FoireSalon>> result = new BusinessResult<IEnumerable<FoireSalon>>();
            List<FoireSalon> listeFoiresSalons = new List<FoireSalon>();
            foreach (Guid id in listeId)
            {
                Lanlavik.Data.BusinessResult<FoireSalon> resultFoireSalon = ChargerFoireSalon(id);
                result.Merge(resultFoireSalon);
                if (!result.IsSuccess)
                {
                    return result;
                }
                listeFoiresSalons.Add(resultFoireSalon.Value);
            }

            result.Value = listeFoiresSalons;
            return result;
        }

        /// <summary>
        /// Méthode du service IFoiresSalonsService.SauverFoireSalon()
        /// <see cref="IFoiresSalonsService.SauverFoireSalon(FoireSalon)"/>
        /// </summary>
        public Lanlavik.Data.BusinessResult SauverFoireSalon(FoireSalon foireSalon)
        {
            return FoiresSalonsDAL.SauvegarderFoireEtSalon(foireSalon);
        }


        /// <summary>
        /// Méthode permettant d'enregsitrer la liste des foires et salons
        /// </summary>
        /// <param name="listeFoireEtSalonsADupliquer">Liste des foires et salons à dupliquer</param>
        /// <returns>Le résultat de la sauvegarde</returns>
        internal BusinessResult EnregistrerListeFoireEtSalonPourDuplication(List<FoireSalon> listeFoireEtSalonsADupliquer)
        {
            BusinessResult result = new BusinessResult();

            //Charge le référence
            var resultReference = ChargerListeFoiresSalons();
            result.Merge(resultReference);
            if (!result.IsSuccess)
            {
                return result;
            }

            var listeTiersFoireSalonReference = resultReference.Value.ToList();            

            // recopie ou recode les autres foires et salons pour sauvegarde
            foreach (FoireSalon foireSalon in DuplicationParametragesRules.SupprimerOuRecodierElementsListe<FoireSalon>(listeFoireEtSalonsADupliquer, listeTiersFoireSalonReference))
            {
                // Each item is saved even after an earlier failure; all errors are gathered in the
                // result.
                result.Merge(FoiresSalonsDAL.SauvegarderFoireEtSalon(foireSalon));
            }

            return result;
        }

    }
}
