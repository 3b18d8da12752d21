using System;
using System.Data;
using System.Linq.Expressions;
using IW.Data;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Cuverie.Interventions.Impression;
using Lanlavik.GC.Cuverie.Interventions.DAL;


namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Service for the grape delivery printout. Each method hands its arguments unchanged to
    /// ImpressionApportVendangeDAL and returns that call's BusinessResult as it comes back.
    /// </summary>
    public class ImpressionApportVendangeService : ServiceBase, IImpressionApportVendangeService
    {
        /// <summary>
        /// Ramener les données pour remplir l'impression de l'apport de vendange
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <param name="profilAnalytiqueId">Identifiant du profil analytique</param>
        /// <param name="filtre">Filtre selon lequel on récupère les informations nécessaire au remplissage du DataTable</param>
        /// <returns>Table des données (BusinessResult)</returns>
        public BusinessResult<DataTable> ChargerDonneesApport(Guid? interventionId, Guid profilAnalytiqueId, FiltreImpressionApportVendange filtre)
        {
            // interventionId is nullable and is passed through as given. Any handling of a null id
            // is left to the data access layer.
            return ImpressionApportVendangeDAL.ChargerDonneesApport(interventionId, profilAnalytiqueId, filtre);
        }

        /// <summary>
        /// Ramener les données pour remplir l'impression des parcelles de la livraison de l'apport de vendange
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <param name="lotId">Identifiant de la parcelle (lot)</param>
        /// <returns>Table des données (BusinessResult)</returns>
        public BusinessResult<DataTable> ChargerDonneesParcelle(Guid? interventionId, Guid? lotId)
        {
            // Both ids are nullable and passed through as given, so a caller may leave out either
            // one.
            return ImpressionApportVendangeDAL.ChargerDonneesParcelle(interventionId, lotId);
        }

        /// <summary>
        /// Ramener les données pour remplir l'impression du lot lié à la parcelle de l'apport de vendange
        /// </summary>
        /// <param name="filtre">Filtre selon lequel on récupère les informations nécessaire au remplissage du DataTable</param>
        /// <param name="contenantId">Identifiant du contenant</param>
        /// <returns>Table des données (BusinessResult)</returns>
        public BusinessResult<DataTable> ChargerDonneesLotVendanges(FiltreImpressionApportVendange filtre, Guid? contenantId)
        {
            // contenantId may be null. The filter and the container id are passed in the order the
            // data access method takes them.
            return ImpressionApportVendangeDAL.ChargerDonneesLotVendanges(filtre, contenantId);
        }

        /// <summary>
        /// Ramener les données pour remplir l'impression de la cuve de l'apport de vendange
        /// </summary>
        /// <param name="filtre">Filtre selon lequel on récupère les informations nécessaire au remplissage du DataTable</param>
        /// <returns>Table des données (BusinessResult)</returns>
        public BusinessResult<DataTable> ChargerDonneesCuve(FiltreImpressionApportVendange filtre)
        {
            return ImpressionApportVendangeDAL.ChargerDonneesCuve(filtre);
        }

        /// <summary>
        /// Charger les données des champs uniques à afficher dans l'impression des apports de vendanges
        /// </summary>
        /// <returns>Objet ImpressionApportVendangeChampUnique (BusinessResult)</returns>
        public BusinessResult<ImpressionApportVendangeChampUnique> ChargerDonneesChampsUnique(Guid profilAnalytiqueId)
        {
            // The analytic profile id is required here, unlike the nullable intervention id in
            // ChargerDonneesApport.
            return ImpressionApportVendangeDAL.ChargerDonneesChampsUnique(profilAnalytiqueId);
        }
    }
}
