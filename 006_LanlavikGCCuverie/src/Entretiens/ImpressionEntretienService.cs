/*
 * Gathers the data needed to print an entretien through ImpressionEntretienDAL and returns
 * DataTables wrapped in BusinessResult, with collaborator identifiers passed back through out
 * parameters. Each loader reads its main table first and makes follow-up calls only when that
 * table loaded successfully and is not null. Every follow-up result is merged into the returned
 * one, so its messages and failures reach the caller. For content targets, each row's barrel count
 * is computed in place from the content's current quantity at the requested date.
 */
namespace Lanlavik.GC.Cuverie.Entretiens
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Lanlavik.Data;
    using Lanlavik.GC.Contracts;
    using Lanlavik.GC.Cuverie.Contracts;
    using Lanlavik.GC.Cuverie.Entretiens.DAL;
    using Lanlavik.GC.Cuverie.Traçabilite;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Service d'impression d'un entretien.
    /// </summary>
    public class ImpressionEntretienService : ServiceBase, IImpressionEntretienService
    {
        /// <summary>
        /// Permet de charger les données de l'entretien.
        /// </summary>
        /// <param name="entretienId">Id de l'entretien.</param>
        /// <param name="listeCollaborateurId">Liste des collaborateurs de l'entretien</param>
        /// <returns>Data table des entretiens</returns>
        public BusinessResult<DataTable> ChargerDonneesEntretien(Guid entretienId, out List<Guid> listeCollaborateurId)
        {
            // The out list is assigned before any call, so the caller gets an empty list rather
            // than null when either load fails.
            listeCollaborateurId = new List<Guid>();
            BusinessResult<DataTable> dataTableResult = ImpressionEntretienDAL.ChargerDonneesEntretien(entretienId);

            if (dataTableResult.IsSuccess && dataTableResult.Value != null)
            {
                BusinessResult<List<Guid>> listeCollaborateurIdResult = ImpressionEntretienDAL.ChargerListeCollaborateurEntretien(entretienId);
                // The collaborator load's status is merged into the table result, but the table is
                // still returned even when that load failed.
                dataTableResult.Merge(listeCollaborateurIdResult);
                if (listeCollaborateurIdResult.IsSuccess && listeCollaborateurIdResult.Value != null)
                {
                    listeCollaborateurId = listeCollaborateurIdResult.Value;
                }
            }

            return dataTableResult;
        }

        /// <summary>
        /// Permet de charger les données de l'opération d'entretien pour l'impression.
        /// </summary>
        /// <param name="entretienId">Identifiant de l'entretien en cours.</param>
        /// <param name="dicoCollaborateursIdParEntretienDetailId">Collaborateurs de chaque opération, par identifiant de détail d'entretien.</param>
        /// <returns>Le BusinessResult.</returns>
        public BusinessResult<DataTable> ChargerDonneesOpeEntretien(Guid entretienId, out Dictionary<Guid, List<Guid>> dicoCollaborateursIdParEntretienDetailId)
        {
            // The out dictionary starts empty, so a failed table load, or rows whose collaborator
            // load fails, leave no entry rather than a null.
            dicoCollaborateursIdParEntretienDetailId = new Dictionary<Guid, List<Guid>>();
            BusinessResult<DataTable> dataTableResult = ImpressionEntretienDAL.ChargerDonneesOperationEntretien(entretienId);

            if (dataTableResult.IsSuccess && dataTableResult.Value != null)
            {
                foreach (DataRow ligne in dataTableResult.Value.Rows)
                {
                    // Each row makes its own DAL call, so a table with N detail rows issues N
                    // collaborator queries.
                    BusinessResult<List<Guid>> listeCollaborateurOperationEntretien = ChargerListeCollaborateurOperationEntretien((Guid)ligne[ImpressionEntretienLibelleColonne.OperationEntretienColonne.EntretienDetailId]);
                    dataTableResult.Merge(listeCollaborateurOperationEntretien);
                    if (listeCollaborateurOperationEntretien.IsSuccess && listeCollaborateurOperationEntretien.Value != null)
                    {
                        // Dictionary.Add throws if two rows carry the same EntretienDetailId.
                        dicoCollaborateursIdParEntretienDetailId.Add((Guid)ligne[ImpressionEntretienLibelleColonne.OperationEntretienColonne.EntretienDetailId], listeCollaborateurOperationEntretien.Value);
                    }
                }
            }

            return dataTableResult;
        }

        /// <summary>
        /// Permet de charger les collaborateurs d'une opération d'entretien à imprimer.
        /// </summary>
        /// <param name="entretienDetailId">Identifiant de l'entretienDetail à charger.</param>
        /// <returns>BusinessResult&lt;List&lt;Guid&gt;&gt; : les identifiants des collaborateurs de l'opération.</returns>
        public BusinessResult<List<Guid>> ChargerListeCollaborateurOperationEntretien(Guid entretienDetailId)
        {
            return ImpressionEntretienDAL.ChargerListeCollaborateurOperationEntretien(entretienDetailId);
        }

        /// <summary>
        /// Permet de charger les données d'impression des contenus.
        /// </summary>
        /// <param name="entretienId">Identifiant de l'entretien.</param>
        /// <param name="dt">Date sur laquelle on souhaite charger les details du contenu.</param>
        /// <param name="cibleEntretien">Cible de l'entretien qu'on va imprimer.</param>
        /// <returns>BusinessResult&lt;DataTable&gt;.</returns>
        public BusinessResult<DataTable> ChargerDonneesContenuEntretien(Guid entretienId, DateTime dt, CibleEntretienEnum cibleEntretien)
        {
            // This result starts empty and collects messages from every step. If the content id
            // list fails, it is returned without a table.
            BusinessResult<DataTable> dataTableResult = new BusinessResult<DataTable>();
            BusinessResult<List<Guid>> listeContenusId = ImpressionEntretienDAL.ChargerListeContenuEntretien(entretienId);
            dataTableResult.Merge(listeContenusId);
            if (dataTableResult.IsSuccess && listeContenusId.Value != null)
            {
                // A target not handled by the switch leaves this fresh result in place.
                BusinessResult<DataTable> dataResult = new BusinessResult<DataTable>();
                switch (cibleEntretien)
                {
                    case CibleEntretienEnum.Contenu:
                        // The content ids loaded above are used only for the Contenu target. The
                        // equipment and building queries take the entretien id directly.
                        dataResult = ImpressionEntretienDAL.ChargerDonneesContenuEntretien(listeContenusId.Value, dt);
                        if (dataTableResult.IsSuccess && dataResult.Value != null)
                        {
                            foreach (DataRow ligne in dataResult.Value.Rows)
                            {
                                // Rows are updated in place in dataResult's table before it is
                                // returned, and each barrel-count status is merged into the
                                // collecting result.
                                dataTableResult.Merge(this.AlimenterNombreBarrique(ligne, dt));
                            }
                        }

                        break;
                    case CibleEntretienEnum.Materiel:
                        dataResult = ImpressionEntretienDAL.ChargerDonneesMaterielEntretien(entretienId, dt);
                        break;
                    case CibleEntretienEnum.Batiment:
                        dataResult = ImpressionEntretienDAL.ChargerDonneesBatimentEntretien(entretienId, dt);
                        break;
                }

                // The merge runs both ways. Here the collecting result takes on the table query's
                // status to decide success. Below, dataResult absorbs every earlier message, so
                // the caller gets the table together with all diagnostics.
                dataTableResult.Merge(dataResult);
                if (dataTableResult.IsSuccess && dataResult.Value != null)
                {
                    dataResult.Merge(dataTableResult);
                    return dataResult;
                }
            }

            return dataTableResult;
        }

        /// <summary>
        /// Alimente le nombre de barrique du contenu.
        /// </summary>
        /// <param name="ligne">La ligne.</param>
        /// <param name="dt">Date à laquelle on souhaite charger les informations.</param>
        /// <returns>BusinessResult.</returns>
        private BusinessResult AlimenterNombreBarrique(DataRow ligne, DateTime dt)
        {
            BusinessResult result = new BusinessResult();
            // A row is computed only if it has a non-empty content id and a non-zero pile volume.
            // The zero check guards the division below. Rows that fail the test keep their
            // NbBarrique value and get back a fresh result.
            if (ligne[ImpressionEntretienLibelleColonne.ContenuEntretienColonne.ContenuId] != DBNull.Value && !GuidHelper.IsNullOrEmpty((Guid)ligne[ImpressionEntretienLibelleColonne.ContenuEntretienColonne.ContenuId])
                && ligne[ImpressionEntretienLibelleColonne.ContenuEntretienColonne.VolumePile] != DBNull.Value && (decimal)ligne[ImpressionEntretienLibelleColonne.ContenuEntretienColonne.VolumePile] != 0M)
            {
                ContenuService serviceContenu = new ContenuService();
                // The out argument replaces the initial result, so a failure to load the content
                // becomes this method's outcome.
                Contenu contenu = serviceContenu.ChargerContenu((Guid)ligne[ImpressionEntretienLibelleColonne.ContenuEntretienColonne.ContenuId], dt, out result);

                if (result.IsSuccess && contenu != null)
                {
                    decimal quantiteCourante = IContenuRules.CalculerQuantiteCourante(contenu);
                    ligne.BeginEdit();
                    // Decimal division without rounding: a current quantity of 4500 over a pile
                    // volume of 225 gives 20, and over 400 gives 11.25.
                    ligne[ImpressionEntretienLibelleColonne.ContenuEntretienColonne.NbBarrique] = quantiteCourante / (decimal)ligne[ImpressionEntretienLibelleColonne.ContenuEntretienColonne.VolumePile];
                    ligne.EndEdit();
                }
            }

            return result;
        }
    }
}
