using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.Data.Internal;

namespace Lanlavik.GC.Cuverie.Analyses
{
    /// <summary>
    ///  Ensemble de méthodes gérant les règles métier de la classe <see cref="StadeContenu"/>.
    ///  </summary>
    /// <version>MIA 9.76</version> 
    public static class StadeRules
    {
        #region Manipulation données
       /// <summary>
       /// Remplit une entité StadeContenu
       /// </summary>
       /// <param name="contenuId">Identifiant du contenu</param>
       /// <param name="dt">date du remplissage du stade</param>
       /// <param name="stadeId">Identifiant du stade</param>
       /// <returns>l'entité de collection StadeContenu</returns>
       /// <version>MIA 9.77</version> 
        public static StadeContenu RemplirEntiteStadeContenu(Guid contenuId, DateTime dt, Guid? stadeId)
        {
            // Only the content, date and stage are set; other fields keep their defaults.
            StadeContenu stadeContenu = new StadeContenu();
            stadeContenu.ContenuId = contenuId;
            stadeContenu.Dt = dt;
            // The stage identifier may be null.
            stadeContenu.StadeId = stadeId;

            return stadeContenu;
        }
        #endregion
    }
}
