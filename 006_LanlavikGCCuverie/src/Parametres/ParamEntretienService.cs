using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service dvlppable pour les paramtres d'entretien (hrite de ServiceBase)
    /// </summary>
    public class ParamEntretienService : ServiceBase, IParamEntretienService
    {
        /// <summary>
        /// Mthode permettant de charger les paramtres d'entretien
        /// </summary>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult<Lanlavik.GC.Cuverie.Parametres.ParamEntretien> ChargerParamEntretien()
        {
            // Only the destocking depots are loaded into these settings.
            BusinessResult<ParamEntretien> br = new BusinessResult<ParamEntretien>();
            BusinessResult<System.Collections.Generic.List<ParamDepotDestockageEntreprise>> liste =
                ParamEntretienDAL.ChargerDepotsDestockageEntretien();

            br.Merge(liste);

            // On failure Value stays null, so callers must test IsSuccess before reading it.
            if (br.IsSuccess)
            {
                br.Value = new ParamEntretien();
                // Assumes the list created by ParamEntretien is empty and that the data layer
                // returns a non-null list on success.
                br.Value.ListeDepotDestockageEntreprise.AddRange(liste.Value);
            }

            return br;
        }


        /// <summary>
        /// Mthode permettant de sauver les paramtres d'entretien
        /// </summary>
        /// <param name="paramEntretien">Paramtres d'entretien  sauver</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult SauverParamEntretien(ParamEntretien paramEntretien)
        {
            // Saving is delegated without validation in this service.
            return ParamEntretienDAL.SauverParamEntretien(paramEntretien);
        }
    }
}
