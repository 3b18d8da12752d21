/*
 * Thin service wrapper that loads and saves ParamConcerto through ParamConcertoDAL, giving each
 * call a fresh BusinessResult.
 */
using System;
using Lanlavik.GC.GestionCom.Concerto.DAL;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Concerto;

namespace Lanlavik.GC.GestionCom.Concerto
{
    public class ParamConcertoService : ServiceBase, IParamConcertoService
    {
        /// <summary>
        /// Charger les paramètres
        /// </summary>
        /// <param name="br">Le résultat de l'opération</param>
        /// <returns>L'objet valué, ou null si pas de paramètres sauvés</returns>
        public ParamConcerto Charger(out BusinessResult br)
        {
            // A null result means no parameters were saved. PreparerEnvoiVersConcerto turns that
            // case into a blocking violation.
            br = new BusinessResult();

            return Lanlavik.GC.GestionCom.Concerto.DAL.ParamConcertoDAL.Charger(br);
        }

        /// <summary>
        /// Enregistrer les paramètres
        /// </summary>
        /// <param name="paramConcerto">Objet contenant les paramètres</param>
        /// <param name="br">Le résultat de l'opération</param>
        public bool Sauver(ParamConcerto paramConcerto, out BusinessResult br)
        {
            br = new BusinessResult();

            // Both the returned flag and the content of br come straight from
            // ParamConcertoDAL.Sauver.
            return GestionCom.Concerto.DAL.ParamConcertoDAL.Sauver(paramConcerto, br);
        }
    }
}
