#region Espace de noms

using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Divers.DAL;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Divers;
using Lanlavik.GC.GestionCom.Agricole.DAL;
#endregion

namespace Lanlavik.GC.GestionCom.Divers
{

    /// <summary>
    /// Service permettant de gérer la visibilité des données.
    /// </summary>
    public class VisibiliteGestionComService : ServiceBase, IVisibiliteGestionComService
    {
        /// <summary>
        /// Charger la visibilité des données
        /// </summary>
        /// <param name="conceptACharger">Le concept dont on souhaite avoir la visibilité</param>
        /// <returns>Renvoi un VisibiliteGestionCom</returns>
        public BusinessResult<VisibiliteGestionCom> ChargerVisibilite(VisibiliteGestionComEnum conceptACharger)
        {
            // Only the six concepts below are read from the database; any other concept falls to
            // the default branch and is reported visible without a query.
            var result = new BusinessResult<VisibiliteGestionCom>();
            BusinessResult<bool> resultInter;
            switch (conceptACharger)
            {
                case VisibiliteGestionComEnum.Depot :
                    resultInter = VisibiliteGestionComDAL.RenvoyerVisibiliteDepot();
                    break;
                case VisibiliteGestionComEnum.Emplacement:
                    resultInter = VisibiliteGestionComDAL.RenvoyerVisibiliteEmplacement();
                    break;
                case VisibiliteGestionComEnum.EtatFiscalLoge:
                    resultInter = VisibiliteGestionComDAL.RenvoyerVisibiliteEtatFiscalLoge();
                    break;
                case VisibiliteGestionComEnum.LotNonSoumisADroitsSpeciaux:
                    resultInter = VisibiliteGestionComDAL.RenvoyerVisibiliteLot();
                    break;
                case VisibiliteGestionComEnum.DetentionDroitCuverie :
                    resultInter = VisibiliteGestionComDAL.RenvoyerVisibiliteDetentionDroit();
                    break;
                case VisibiliteGestionComEnum.Cuvee:
                    resultInter = VisibiliteGestionComDAL.RenvoyerVisibiliteCuvee();
                    break;
                default :
                    //Le concept indique la visibilité du module. On alimente le resultat à tout les coups
                    result.Value = new VisibiliteGestionCom { Visible = true, Concept = conceptACharger };
                    return result;
            }

            // Merge before reading Value so a failed lookup still passes its messages to the
            // caller even though Visible is then taken from a possibly default value.
            result.Merge(resultInter);
            result.Value = new VisibiliteGestionCom {Visible = resultInter.Value, Concept = conceptACharger};
            return result;
        }

        /// <summary>
        /// Charger la visibilité des données.
        /// </summary>
        /// <param name="conceptsGestionCom">Les concepts de gestion com dont on souhaite avoir la visibilité</param>
        /// <param name="conceptsComptaMat">Les concepts de compta mat dont on souhaite avoir la visibilité</param>
        /// <param name="conceptsCommun">Les concepts communs dont on souhaite avoir la visibilité</param>
        /// <param name="listeGestionCom">La liste qui contiendra les visibilités de GC demandées</param>
        /// <param name="listeComptaMat">La liste qui contiendra les visibilités de CM demandées</param>
        /// <param name="listeCommun">La liste qui contiendra les visibilités de Commun demandées</param>
        /// <param name="businessResult">Le résultat</param>
        public void ChargerListeVisibilite(List<VisibiliteGestionComEnum> conceptsGestionCom, List<ComptaMat.VisibiliteComptaMatEnum> conceptsComptaMat, List<Common.VisibiliteCommunEnum> conceptsCommun,
                                            out List<VisibiliteGestionCom> listeGestionCom, out List<ComptaMat.VisibiliteComptaMat> listeComptaMat, out List<Common.VisibiliteCommun> listeCommun, out BusinessResult businessResult)
        {
            // The out lists for ComptaMat and Commun stay null when their concept list is null or
            // empty, while the GestionCom list is always a new list, possibly empty.
            businessResult = new BusinessResult();

            //Récup des visibilités GestionCom
            listeGestionCom = new List<VisibiliteGestionCom>();
            listeComptaMat = null;
            listeCommun = null;

            if (conceptsGestionCom != null)
            {
                foreach (var concept in conceptsGestionCom)
                {
                    var resultGC = ChargerVisibilite(concept);

                    //Si on a pas déjà la visibilité pour ce concept on la charge
                    if (resultGC.Value != null && resultGC.IsSuccess && listeGestionCom.Find(v => v.Concept == concept) == null)
                    {
                        listeGestionCom.Add(resultGC.Value);
                    }

                    businessResult.Merge(resultGC);
                }
            }

            BusinessResult resultConceptNonGC;
            // Delegating only when there is at least one concept avoids building the other service
            // for nothing and keeps listeComptaMat null in that case.
            if (conceptsComptaMat != null && conceptsComptaMat.Count > 0)
            {
                new VisibiliteComptaMatService().ChargerListeVisibilite(conceptsComptaMat, out listeComptaMat, out resultConceptNonGC);
                businessResult.Merge(resultConceptNonGC);
            }

            if (conceptsCommun != null && conceptsCommun.Count > 0)
            {
                new VisibiliteCommunService().ChargerListeVisibilite(conceptsCommun, out listeCommun, out resultConceptNonGC);
                businessResult.Merge(resultConceptNonGC);
            }
        }

    }
}
