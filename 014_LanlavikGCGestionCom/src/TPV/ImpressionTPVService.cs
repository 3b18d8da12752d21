/*
 * Serves the data for till print-outs. Most methods pass their filter or keys straight to
 * ImpressionTPVDAL and return its result. ChargerListe also enriches each loaded cash day: it gets
 * a float amount from MvtEspeceService and a theoretical amount from CaisseService, and merges
 * both services' errors into the single result it hands back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.TPV.DAL;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class ImpressionTPVService : ServiceBase, IImpressionTPVService
    {
        /// <inheritdoc />
        public List<ImpressionTPVJourneeCaisse> ChargerListe(ImpressionTPVCritereFiltre impressionCritere,
            TPVCst.TypeEditionEnum typeEdition, out BusinessResult br)
        {
            // The DAL records its errors into this result. Enrichment runs only if the load
            // succeeded and returned a list.
            br = new BusinessResult();
            List<ImpressionTPVJourneeCaisse> resultat = ImpressionTPVDAL.ChargerListe(impressionCritere, typeEdition, br);
            if (br.IsSuccess && resultat != null)
            {
                CaisseService cs = new CaisseService();
                var mvtEspeceService = new MvtEspeceService();
                foreach (var journee in resultat)
                {
                    // Consultation editions request the float amount with estIntegration set to
                    // true. Every other edition type passes false.
                    bool estIntegration = false;
                    if (typeEdition == TPVCst.TypeEditionEnum.Consultation)
                    {
                        estIntegration = true;
                    }
                    BusinessResult brFondCaisse;
                    var montantfondcaisse = mvtEspeceService.ChargerMontantSociete(journee.SocieteId, journee.SiteId,
                        estIntegration, out brFondCaisse);
                    // Errors are merged but the loop keeps going, so a failure on one day does not
                    // stop the following days from being filled.
                    br.Merge(brFondCaisse);
                    BusinessResult brmtth;
                    decimal montantetheoriquecaisse;
                    // The theoretical amount is computed from site, company, closing date and the
                    // float amount loaded just above, so the float must be fetched first.
                    cs.RenvoyerMtTheoriqueEtMtConstateCaisse(journee.SiteId, journee.SocieteId, journee.DateCloture,
                        out montantetheoriquecaisse, montantfondcaisse, out brmtth);
                    br.Merge(brmtth);
                    journee.FondCaisseConstate = montantfondcaisse;
                    journee.FondCaisseTheorique = montantetheoriquecaisse;
                }
            }
            // The list is returned even when br reports a failure, so callers must check br before
            // trusting the two fund amounts.
            return resultat;
        }

        public DataTable ChargerListeMvtEspece(ImpressionTPVCritereFiltre impressionCritere, out BusinessResult br)
        {
            // A fresh result is handed to the DAL, which reports its errors into it. The table
            // comes back as the DAL built it.
            br = new BusinessResult();
            return ImpressionTPVDAL.ChargerListeMvtEspece(impressionCritere, br);
        }

        public BusinessResult<DataTable> ChargerRemboursement(Guid remboursementId)
        {
            return ImpressionTPVDAL.ChargerRemboursement(remboursementId);
        }

        public BusinessResult<DataTable> ChargerVentilationReglementRemboursement(Guid societeId, Guid siteId,
            DateTime? dateDebut, DateTime dtCloture)
        {
            return ImpressionTPVDAL.ChargerVentilationReglementRemboursement(societeId, siteId, dateDebut, dtCloture);
        }

        public BusinessResult<DataTable> ChargerVentilationMvtEspece(Guid societeId, Guid siteId, DateTime? dateDebut,
            DateTime dtCloture)
        {
            return ImpressionTPVDAL.ChargerVentilationMvtEspece(societeId, siteId, dateDebut, dtCloture);
        }

        public BusinessResult<DataTable> ChargerEditionMensuelle(Guid societeId, Guid siteId, DateTime dt)
        {
            return ImpressionTPVDAL.ChargerEditionMensuelle(societeId, siteId, dt);
        }
    }
}
