/*
 * Loads and saves measurement criteria, handing storage to CritereMesureDAL and reporting each
 * outcome through a BusinessResult out parameter. Saving runs deletions, a uniqueness check,
 * updates and inserts inside one GCDataAccessSession. It stops at the first failure and completes
 * the session only after the last step. The uniqueness check reloads every stored criterion and
 * compares each added or modified one against it. Tasting, chemical and technological analyses are
 * pooled into one comparison set, while other types are compared only within their own type. A
 * separate entry point returns analytical criteria that carry a Delta.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public class CritereMesureService: ServiceBase, ICritereMesureService
    {
        /// <summary>
        /// Passes a null filter, unlike ChargerCriteresMesuresAvecFiltre, which forwards the
        /// caller's filter to the same DAL method.
        /// </summary>
        public List<CritereMesure> ChargerCriteresMesures(out BusinessResult br)
        {
            br = new BusinessResult();
            return CritereMesureDAL.ChargerCriteresMesuresParTypeMesure(null, br);
        }

        public List<CritereMesure> ChargerCriteresMesuresAvecFiltre(CritereMesureLookupFilter filtre, out BusinessResult br)
        {
            br = new BusinessResult();
            return CritereMesureDAL.ChargerCriteresMesuresParTypeMesure(filtre, br);
        }

        /// <summary>
        /// Each early return leaves the using block without calling Complete, so later steps are
        /// skipped and the session stays uncompleted. Updates run before inserts.
        /// </summary>
        public void SauverCriteresMesures(IEnumerable<CritereMesure> criteresMesuresAjoutees, IEnumerable<CritereMesure> criteresMesuresModifiees, IEnumerable<Guid> criteresMesuresSupprimees, out BusinessResult br)
        {
            br = new BusinessResult();
            using (GCDataAccessSession dac = new GCDataAccessSession(br, typeof(CritereMesureService)))
            {
                // Toujours supprimer les critères (pour ne pas créer de doublons metier (code et lib identiques))
                CritereMesureDAL.SupprimerCriteresMesures(criteresMesuresSupprimees, br);

                if (!br.IsSuccess)
                    return;
            
                // This runs after the deletions, so the criteria Controler reloads for its
                // uniqueness check are read after them within the same session.
                Controler(criteresMesuresAjoutees, criteresMesuresModifiees, br);

                if (!br.IsSuccess)
                    return;

                CritereMesureDAL.ModifierCriteresMesures(criteresMesuresModifiees, br);

                if (!br.IsSuccess)
                    return;

                CritereMesureDAL.AjouterCriteresMesures(criteresMesuresAjoutees, br);

                if (!br.IsSuccess)
                    return;

                dac.Complete();
            }
        }

        /// <summary>
        /// Returns null when loading fails, and otherwise a deferred LINQ sequence. With no ids,
        /// every analytical criterion whose Delta has a value is returned. With ids, the selection
        /// is left to CritereMesureRules, working on the analytical list.
        /// </summary>
        public IEnumerable<CritereMesure> DonnerCriteresAnalytiquesADelta(IEnumerable<Guid> critereMesureIds, out BusinessResult br)
        {
            IEnumerable<CritereMesure> CritereMesureAdeltaRetournes = null;
            var filtre = new CritereMesureLookupFilter { TypeMesureId = TypeMesureEnum.Analytique };

            IEnumerable<CritereMesure> tousLesCritMesureAna = ChargerCriteresMesuresAvecFiltre(filtre, out br);
            if (!br.IsSuccess)
                return CritereMesureAdeltaRetournes;

            if (critereMesureIds.IsNullOrEmpty())
                CritereMesureAdeltaRetournes = tousLesCritMesureAna.Where(cm => cm.Delta.HasValue);
            else
                CritereMesureAdeltaRetournes = CritereMesureRules.DonnerCritereMesuresAyantDeltaParListeDeReference(critereMesureIds, tousLesCritMesureAna);

            return CritereMesureAdeltaRetournes;
        }

        /// <summary>
        /// Both lists are checked only against criteria already stored, not against each other. If
        /// the reload fails, its errors are merged into br and no check runs.
        /// </summary>
        private void Controler(IEnumerable<CritereMesure> criteresMesuresAjoutes, IEnumerable<CritereMesure> criteresMesuresModifies, BusinessResult br)
        {
            BusinessResult brCriteresMesures = new BusinessResult();
            IEnumerable<CritereMesure> criteresMesuresEnBase = ChargerCriteresMesures(out brCriteresMesures);
            if (brCriteresMesures.IsSuccess)
            {
                ControlerUniciteCodeLibelleCriteres(criteresMesuresAjoutes, criteresMesuresEnBase, br);
                ControlerUniciteCodeLibelleCriteres(criteresMesuresModifies, criteresMesuresEnBase, br);
            }
            else
                br.Merge(brCriteresMesures);
        }

        private void ControlerUniciteCodeLibelleCriteres(IEnumerable<CritereMesure> criteresMesuresAControler, IEnumerable<CritereMesure> criteresMesuresEnBase, BusinessResult br)
        {
            // An empty list adds nothing to br, and each criterion's check writes into the same
            // br.
            foreach (CritereMesure critAControler in criteresMesuresAControler)
            {
                switch (critAControler.TypeCritereMesureId)
                {
                    //Cas où l'unicité se fait par (Code + Type) et Libellé
                    case TypeCritereMesureEnum.CriteresDegustation:
                    case TypeCritereMesureEnum.AnalyseChimie:
                    case TypeCritereMesureEnum.AnalyseTechnologique:
                        {
                            // Liste des analyses devant etre controlees entre elles 
                            //     Analyse chimique
                            //     Analyse technologique
                            //     Critère de dégustation
                            IEnumerable<CritereMesure> criteresMemeTypeCoherent = criteresMesuresEnBase.Where(critere => 
                                    !critAControler.Id.IsEqual(critere.Id) 
                                    && (critere.TypeCritereMesureId == TypeCritereMesureEnum.CriteresDegustation
                                             || critere.TypeCritereMesureId == TypeCritereMesureEnum.AnalyseTechnologique
                                             || critere.TypeCritereMesureId == TypeCritereMesureEnum.AnalyseChimie) 
                            );

                            CritereDegustationRules.ControlerUniciteCodeEtLibelle(critAControler, criteresMemeTypeCoherent, br);
                        
                            break;
                        }
                    //Cas où l'unicité se fait par (Code + Type)
                    default:
                        {
                            // Only stored criteria of exactly the same type are candidates here.
                            // Code and label are checked by two separate rule calls, and both
                            // write to br.
                            IEnumerable<CritereMesure> criteresAControlerCoherentEnBase = criteresMesuresEnBase.Where(critere =>
                                !critAControler.Id.IsEqual(critere.Id)
                                && critere.TypeCritereMesureId == critAControler.TypeCritereMesureId
                            );
                                
                            CritereMesureRules.ControlerUniciteCode(critAControler, criteresAControlerCoherentEnBase, br);
                            CritereMesureRules.ControlerUniciteLibelle(critAControler, criteresAControlerCoherentEnBase, br);
                        }
                        break;
                }
            }
        }
    }
}
