using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Legendes.DAL;

namespace Lanlavik.GC.Cuverie.Legendes
{
    /// <summary>
    /// Services pour la gestion des légendes.
    /// </summary>
    public class LegendeService : Lanlavik.ServiceModel.ServiceBase, ILegendeService
    {
        /// <summary>
        /// Charge une légende en fonction de son identifiant.
        /// </summary>
        public Legende ChargerLegende(Guid legendeId, bool chargerValeurs, out BusinessResult br)
        {
            // The out parameter is always assigned a fresh result before the DAL call, so the
            // caller gets a non-null result even if the DAL adds nothing to it.
            br = new BusinessResult();
            return LegendeDAL.ChargerLegende(legendeId, chargerValeurs, br);
        }


        /// <summary>
        /// Charge l'ensemble des légendes.
        /// </summary>
        public BusinessResult<ListeLegendes> ChargerLegendes()
        {
            // Unlike the other methods, the DAL builds and returns the business result itself, so
            // outcome and list travel together.
            return LegendeDAL.ChargerLegendes();
        }

        /// <summary>
        /// Modifie les caractéristiques de la légende ( PAS les valeurs legendes )
        /// </summary>
        public void ModifierLegendes(List<Legende> legendes, out BusinessResult br)
        {
            br = new BusinessResult();
            // Only the legend properties are written here; values go through
            // SauverValeursLegendes.
            LegendeDAL.ModifierLegendes(legendes, br);
        }

        /// <summary>
        /// Sauve les valeurs de la légendes avec update si nécessaire ( POUR LES VALEURS LEGENDES )
        /// </summary>
        public void SauverValeursLegendes(List<Legende> legendes, out BusinessResult br)
        {
            br = new BusinessResult();
            // The DAL records its outcome in br rather than throwing, so callers must inspect br.
            LegendeDAL.SauverValeursLegendes( legendes ,br);
        }

       
        /// <summary>
        /// Charge les valeurs de légende pour une légende particulière
        /// </summary>
        public List<ValeurLegende> ChargerValeursLegendesParLegendeId(Guid legendeId, out BusinessResult br)
        {
            br = new BusinessResult();
            return LegendeDAL.ChargerValeursLegendesParLegendeId( legendeId,  br);
        }
    }
}
