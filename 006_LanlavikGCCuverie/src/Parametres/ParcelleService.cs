using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Vineyard plot service. A plot is saved with its plantings, and the plantings are checked
    /// against harvest lot dates.
    /// </summary>
    public class ParcelleService : Lanlavik.ServiceModel.ServiceBase, IParcelleService
    {
        /// <summary>
        /// Récupère la liste de toutes les parcelles.
        /// </summary>
        /// <param name="br">Data access session</param>
        /// <returns>Liste des parcelles</returns>
        public List<Parcelle> ChargerParcelles(out BusinessResult br)
        {
            // Création d'un BR propre à la fonction pour charger les entités
            br = new BusinessResult();

            // The DAL fills br with any failure. An empty list is passed through as is.
            return ParcelleDAL.ChargerParcelles(br);
        }

        /// <summary>
        /// Charge la parcelle à partir de son Id
        /// </summary>
        /// <param name="parcelleId">Id de la parcelle à charger.</param>
        /// <param name="br">Data access session</param>
        /// <returns>Parcelle si trouvée dans la BD, null sinon</returns>
        public Parcelle ChargerParcelleParId(Guid parcelleId, out BusinessResult br)
        {
            // Création d'un BR propre à la fonction pour charger l'entité
            br = new BusinessResult();

            // Appel de la méthode charger parcelle par Id
            return ParcelleDAL.ChargerParcelleParId(parcelleId, br);
        }

        /// <summary>
        /// Récupère la liste des parcelles correspondant au filtre.
        /// </summary>
        /// <param name="filtre">Filtre pour la recherche de parcelles.</param>
        /// <param name="br">Data access session</param>
        /// <returns>Liste des parcelles filtrées</returns>
        public List<Parcelle> ChargerParcellesAvecFiltre(ParcelleLookupFilter filtre, out BusinessResult br)
        {
            br = new BusinessResult();

            // The filter goes unchanged to the DAL.
            return ParcelleDAL.ChargerParcellesAvecFiltre(filtre, br);
        }

        /// <summary>
        /// Supprime une parcelle dans la base de données.
        /// </summary>
        /// <param name="parcelleId">Id de la parcelle à supprimer.</param>
        /// <param name="br">Data access session</param>
        public void SupprimerParcelleParId(Guid parcelleId, out BusinessResult br)
        {
            br = new BusinessResult();
            // No control before deletion. Any refusal comes from the DAL through br.
            ParcelleDAL.SupprimerParcelleParId(parcelleId, br);
        }

        /// <summary>
        /// Enregistre les informations d'une parcelle dans la base de données. Si la parcelle n'existe pas encore, un nouveau enregistrement est inséré.
        /// </summary>
        /// <param name="parcelle">Parcelle à enregistrer</param>
        /// <param name="br">Data access br</param>
        public void SauverParcelle(Parcelle parcelle, out BusinessResult br)
        {
            // Création d'un BR propre à la fonction pour sauver l'entité
            br = new BusinessResult();

            // As for equipment, committing depends on session.Complete(), which every early return
            // skips.
            using (var session = new Lanlavik.GC.Common.GCDataAccessSession(br, typeof(ParcelleService)))
            {
                // Contrôle de la parcelle
                this.ControlerParcelle(parcelle, br);
                // Any violation from ControlerParcelle, including a planting retirement date
                // error, blocks the save.
                if (!br.IsSuccess)
                {
                    return;
                }

                // Modification de parcelle
                var bDejaExistant = ParcelleDAL.ModifierParcelle(parcelle, br);
                // The modify result tells whether the plot existed. An insert follows only when it
                // did not, and only if no error occurred.
                if (!br.IsSuccess)
                {
                    return;
                }

                // Si pas déjà existant, ajouter la parcelle
                if (!bDejaExistant)
                {
                    // Ajout de la parcelle
                    ParcelleDAL.AjouterParcelle(parcelle, br);
                    if (!br.IsSuccess)
                    {
                        return;
                    }
                }

                // Committed only when every step succeeded.
                session.Complete();
            }
        }

        /// <summary>
        /// Contrôle règles métiers de la parcelle
        /// </summary>
        /// <param name="parcelle">Parcelle à contrôler</param>
        /// <param name="br">BusinessResult dont les entity refs contrôle</param>
        public void ControlerParcelle(Parcelle parcelle, BusinessResult br)
        {
            // Result pour enregister les erreurs remontées par le contrôle et éviter des faux positifs après le merge avec br
            var brControlerParcelle = new BusinessResult();

            #region C1 - Controle Code(s) de parcelle(s) pas deja utilise(s)

            // The duplicate check presumably excludes the plot itself. Its result is only acted on
            // when the data access did not fail.
            var estDejaPresent = ParcelleDAL.ExisterCodeParcelle(parcelle, br);
            if (!br.IsSuccess)
            {
                return;
            }
            // Recorded in the local result so it is merged at the end.
            if (estDejaPresent)
            {
                brControlerParcelle.EntitiesRef[parcelle].PropertiesRef["Code"].Violations.Add(Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessViolationLevel.Error, BusinessErrorResCuverie.ErreursCommunesCV.CodeExisteDeja, parcelle.Code);
            }
            #endregion

            #region C2 - Controle Libelle(s) de parcelle(s) pas deja utilise(s)

            var bLibelleExiste = ParcelleDAL.ExisterLibelleParcelle(parcelle, br);
            if (!br.IsSuccess)
            {
                return;
            }
            // Duplicate labels get the same treatment as duplicate codes.
            if (bLibelleExiste)
            {
                brControlerParcelle.EntitiesRef[parcelle].PropertiesRef["Libelle"].Violations.Add(Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessViolationLevel.Error, BusinessErrorResCuverie.ErreursCommunesCV.LibelleExisteDeja, parcelle.Libelle);
            }
            #endregion

            // controle de date de réforme par rapport à la date de vendange
            foreach (Encepagement encepagement in parcelle.Encepagements)
            {
                // Each planting is checked against the date of its harvest lot. A planting with no
                // lot, or no retirement date, passes.
                DateTime? dtVendange = EncepagementDAL.ChercherDateLotVendange(encepagement.Id, br);
                // Here the comparison is <=, so a retirement on the harvest date itself is
                // rejected. The equipment check uses a strict comparison instead.
                if (dtVendange.HasValue && encepagement.DtReforme != null && encepagement.DtReforme <= dtVendange)
                {
                    // This error goes straight into br, not the local result. It is recorded even
                    // when an earlier data access failure ended the method before the merge.
                    br.AddError(() => encepagement.DtReforme, BusinessErrorKindsCuverie.Encepagement.DateReformeInferieureDateUtilisationLotVendange, BusinessErrorResCuverie.Encepagement.DateReformeInferieureDateUtilisationLotVendange, dtVendange.Value.ToShortDateString());
                }
            }

            // Ajout des éventuelles erreurs métiers remontées par le contrôle au Business Result d'entrée
            br.Merge(brControlerParcelle);
        }

        /// <summary>
        /// Charger les encepagements pour idData save Winform
        /// </summary>
        /// <param name="br">TransactionResult</param>
        /// <returns>Returne une list<Encepagement></returns>
        public List<Encepagement> ChargerEncepagements(out BusinessResult br)
        {
            br = new BusinessResult();

            // All plantings, with no filter.
            return EncepagementDAL.ChargerEncepagements(br);
        }

        /// <summary>
        /// Charger les encepagements avec filtre pour idData
        /// </summary>
        /// <param name="filtre">Filtre pour sélection d'encepagements</param>
        /// <param name="br">Business Results</param>
        /// <returns>Liste d'encepagement</returns>
        public List<Encepagement> ChargerEncepagementsAvecFiltre(EncepagementLookupFilter filtre, out BusinessResult br)
        {
            br = new BusinessResult();

            // The filter is passed through unchanged.
            return EncepagementDAL.ChargerEncepagementsAvecFiltre(filtre, br);
        }
    }
}
