using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service for the depot mappings used by stock import, matched by code V8.
    /// </summary>
    public class ParamImportCorrespDepotsService : ServiceBase, IParamImportCorrespDepotsService
    {
        /// <summary>
        /// Mthode qui permet de sauver un paramImportCorrespDepots
        /// </summary>
        /// <param name="correspondance">paramImportCorrespDepots  sauver</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult SauverCorrespondance(ParamImportCorrespDepots correspondance)
        {
            // Saves a single mapping as given.
            return ParamImportCorrespDepotsDAL.SauverCorrespondance(correspondance);
        }

        /// <summary>
        /// Mthode qui permet de sauver une liste de paramImportCorrespDepots
        /// </summary>
        /// <param name="listeCorrespondances">Liste de paramImportCorrespDepots  sauver</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult SauverListeCorrespondances(List<ParamImportCorrespDepots> listeCorrespondances)
        {
            // The whole list goes to the data layer in one call.
            return ParamImportCorrespDepotsDAL.SauverListeCorrespondances(listeCorrespondances);
        }

        /// <summary>
        /// Mthode qui permet de charger la liste des paramImportCorrespDepots
        /// </summary>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult<List<ParamImportCorrespDepots>> ChargerListeCorrespondances()
        {
            return ParamImportCorrespDepotsDAL.ChargerListeCorrespondances();
        }

        /// <summary>
        /// Mthode qui permet de charger un paramImportCorrespDepots par son codeV8
        /// </summary>
        /// <param name="codeV8">Code v8 du paramImportCorrespDepots  charger</param>
        /// <returns>Rsultat de l'opration avec messages de rsultat</returns>
        public BusinessResult<ParamImportCorrespDepots> ChargerCorrespondanceParCodeV8(string codeV8)
        {
            // The code is passed unchanged; lookup rules belong to the data layer.
            return ParamImportCorrespDepotsDAL.ChargerCorrespondanceParCodeV8(codeV8);
        }
    }
}
