// Missing from the first commit, written from its callers (part 005's regional settings, DRM print and electronic-filing data
// provider DematerialisationManagerDataProviderUI): the service of IDematerialisationService. The filing settings of a country
// and the portals' reference lists are GCComptaMat tables common to all domains, as the other electronic-filing references
// (ReferentielComptaMatService); no file shows them: chosen after the entities' properties, their schema in 003
// src/SchemaGcComptaMat.DRMDemat.sql. The product at 100 % vol. is the first product (by code) whose GCGestCom.Produit.Degre
// is 100 (no file shows the search; chosen).
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public class DematerialisationService : ServiceBase, IDematerialisationService
    {
        private static readonly string[] ProprietesActualys = { "Portail", "Id", "Appellation", "Complement", "LibelleComplet", "EstHorsInterpro" };

        public BusinessResult<DRMDematParam> ChargerDRMDematParam(string paysId)
        {
            var resultat = new BusinessResult<DRMDematParam>();
            string[] proprietes = { "PaysId", "BourgInfo1", "BourgInfo2" };
            List<DRMDematParam> liste = ChargerListe<DRMDematParam>(resultat, proprietes, "GCComptaMat.DRMDematParam WHERE PaysId = @VALEUR", paysId);
            resultat.Value = liste.Count == 0 ? null : liste[0];
            return resultat;
        }

        public BusinessResult<string> ExisterProduitDegre100()
        {
            var resultat = new BusinessResult<string> { Value = string.Empty };
            using (var session = new GCDataAccessSession(resultat, typeof(DematerialisationService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT TOP 1 Code FROM GCGestCom.Produit WHERE DomaineId = @DOMAINEID AND Degre = @DEGRE ORDER BY Code"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEGRE", 100);
                    object code = command.ExecuteScalar().CommandResult;
                    resultat.Value = code == null || code is System.DBNull ? string.Empty : code.ToString();
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        public BusinessResult<List<DRMDematVinAlcActualys>> DonnerListeDRMDematVinAlcActualys(ParametreCst.TypeDRMPortailDemat portail)
        {
            var resultat = new BusinessResult<List<DRMDematVinAlcActualys>>();
            resultat.Value = ChargerListe<DRMDematVinAlcActualys>(resultat, ProprietesActualys,
                "GCComptaMat.DRMDematVinAlcActualys WHERE PortailId = @VALEUR ORDER BY Id", EnumHelper.GetDataValue(portail));
            return resultat;
        }

        public BusinessResult<List<DRMDematVinAlcActualys>> DonnerListeDRMDematAutreProduitActualys(ParametreCst.TypeDRMPortailDemat portail)
        {
            var resultat = new BusinessResult<List<DRMDematVinAlcActualys>>();
            resultat.Value = ChargerListe<DRMDematVinAlcActualys>(resultat, ProprietesActualys,
                "GCComptaMat.DRMDematAutreProduitActualys WHERE PortailId = @VALEUR ORDER BY Id", EnumHelper.GetDataValue(portail));
            return resultat;
        }

        public BusinessResult<List<DRMDematReferentielInterloire>> DonnerListeDRMDematReferentielInterloire()
        {
            var resultat = new BusinessResult<List<DRMDematReferentielInterloire>>();
            resultat.Value = ChargerListe<DRMDematReferentielInterloire>(resultat, new[] { "Id", "Libelle", "EstHorsInterpro" },
                "GCComptaMat.DRMDematReferentielInterloire ORDER BY Id", null);
            return resultat;
        }

        /// <summary>The rows of "table [WHERE ... @VALEUR] ORDER BY ...", each member read from its column.</summary>
        private static List<T> ChargerListe<T>(BusinessResult resultat, string[] proprietes, string tableEtFiltre, string valeur) where T : new()
        {
            var liste = new List<T>();
            using (var session = new GCDataAccessSession(resultat, typeof(DematerialisationService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Format("SELECT {0} FROM {1}",
                    LectureParametre.Colonnes<T>(proprietes, ""), tableEtFiltre)))
                {
                    if (valeur != null)
                    {
                        command.SetParam("VALEUR", valeur);
                    }
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(LectureParametre.Lire<T>(lecteur, proprietes));
                        }
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return liste;
        }
    }
}
