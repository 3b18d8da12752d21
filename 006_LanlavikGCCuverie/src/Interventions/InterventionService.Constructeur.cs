/*
 * Holds the intervention service's constructor, a pass-through to the DAL for the first
 * intervention date, and two private helpers. The helpers resolve which content (Contenu) a
 * container holds at a given date. Each creates its own InventaireService or ContenuService and
 * merges every sub-result into one BusinessResult. Each stops at the first failure and returns at
 * once, leaving any changes already made in place.
 */
using System.Collections.Generic;
using System;
using System.Text;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.ComptaMat.Integration;
using Lanlavik.GC.Common.ComptaMat.Services.SIH;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.Cuverie.Adjuncts;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using Lanlavik.GC.Cuverie.Interventions.DAL;
using Lanlavik.GC.Fiscalite.Mouvements.DLL;
using Lanlavik.GC.SIH.Saisi.RegulationFiscale;
using Lanlavik.GC.Fiscalite.Mouvements.Contracts;
using Lanlavik.GC.Common.ComptaMat;
using Lanlavik.GC.Common.ComptaMat.Parametre;
using Lanlavik.GC.Common.GestionCom;
using Lanlavik.GC.Cuverie.Exceptions;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Inventaire.DAL;
using Lanlavik.GC.Cuverie.Traçabilite.DAL;
using Lanlavik.GC.Cuverie.Analyses.DAL;


namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Service traitant les "interventions" dans les cuveries.
    /// </summary>
    public partial class InterventionService : ServiceBase, IInterventionService, ITraçabiliteRulesDataProvider
            , ITempsPassageRulesDataProvider
    {
        #region constructeur
        public InterventionService()
        {
            // Each service instance starts with an empty notification message buffer.
            _messageInfosNotifications = new StringBuilder();
        }
        #endregion



        #region méthodes privées
        /// <summary>
        /// Brings a blend's content ids up to date at coupageSynchro.Dt: for each id it finds the
        /// container through ChargerContenuListe, then loads the content that container holds at
        /// that date. The list and dicRepartition change in place, and every listed id must already
        /// be a key of dicRepartition. Example: list [A], dictionary {A: 60}, and a container now
        /// holding content B give list [B] and {B: 60}.
        /// </summary>
        private BusinessResult MiseAJourContenusIdDestinations(CoupageSynchro coupageSynchro, Dictionary<Guid, decimal> dicRepartition)
        {
            var br = new BusinessResult();
            InventaireService serviceInventaire = new InventaireService();
            ContenuService serviceContenu = new ContenuService();
            BusinessResult brContenu;
            for (int i = 0; i < coupageSynchro.ListeContenusId.Count; i++)
            {
                ContenuListe contenuListe = serviceInventaire.ChargerContenuListe(coupageSynchro.ListeContenusId[i], default(Guid?), null, coupageSynchro.Dt, ContenuListeInfosAChargerEnum.ContenuEntreprisePrincipale, ContenantListeInfosAChargerEnum.CodeLieu, out brContenu);
                br.Merge(brContenu);
                if (!br.IsSuccess) { return br; }
                Contenu contenu = serviceContenu.ChargerContenuParContenantIdEnDate(contenuListe.ContenantListe.Id, coupageSynchro.Dt, out brContenu);
                br.Merge(brContenu);
                if (!br.IsSuccess) { return br; }
                // Only a changed id is touched, and Add throws if the new id is already a key, for
                // instance when two listed ids resolve to the same current content.
                if (!coupageSynchro.ListeContenusId[i].IsEqual(contenu.Id))
                {
                    // The share is copied under the new key before the old key is removed, because
                    // reading it through the indexer needs the old key to be present.
                    dicRepartition.Add(contenu.Id, dicRepartition[coupageSynchro.ListeContenusId[i]]);
                    dicRepartition.Remove(coupageSynchro.ListeContenusId[i]);
                    coupageSynchro.ListeContenusId[i] = contenu.Id;
                }
            }
            return br;
        }
        /// <summary>
        /// Maps each container id to the id of the content it holds at date. Containers with no
        /// content at that date are left out of the map, and a repeated container id makes Add
        /// throw.
        /// </summary>
        private BusinessResult<Dictionary<Guid, Guid>> DonnerContenusIdPourContenantsId(IEnumerable<Guid> listeContenantsIds, DateTime date)
        {
            BusinessResult<Dictionary<Guid, Guid>> br = new BusinessResult<Dictionary<Guid, Guid>>();
            br.Value = new Dictionary<Guid, Guid>();
            ContenuService serviceContenu = new ContenuService();
            BusinessResult brContenu;
            foreach (Guid contenantId in listeContenantsIds)
            {
                Contenu contenu = serviceContenu.ChargerContenuParContenantIdEnDate(contenantId, date, out brContenu);
                br.Merge(brContenu);
                if (!br.IsSuccess) { return br; }
                if (contenu != null)
                {
                    br.Value.Add(contenantId, contenu.Id);
                }
            }
            return br;
        }

        #endregion

        /// <summary>
        /// Returns the DAL result unchanged.
        /// </summary>
        public BusinessResult<DateTime?> ChargerDatePremiereIntervention()
        {
            return InterventionDAL.ChargerDatePremiereIntervention();
        }
    }

}
