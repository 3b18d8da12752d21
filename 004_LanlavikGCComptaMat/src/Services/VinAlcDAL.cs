// Missing from the first commit, written from its callers (the Produits and Stock DALs of part 014): the data access of the
// wines and spirits (GCComptaMat.VinAlc) and of their colours, read as VinAlcService reads them (same columns, EstMillesime and
// InaoAppellationId named otherwise). The compatibility columns (InaoProduitId, EstReserve, DematLibelleFiscal) are always
// read; the excise characteristics only when CarAccise is asked. No file shows the SQL of the duties (DroitsTaxes): not loaded.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre.DAL
{
    public static partial class VinAlcDAL
    {
        private static readonly string[] Colonnes =
        {
            "Id", "Code", "Libelle", "CouleurId", "Millesime", "QualiteAlcId", "TypeVinAlcId", "DegreNonMillesime", "UniquementAcquittes",
            "InaoAppelationId", "OrdreTri", "GestionVCI", "NbMoisAvantCommercialisation", "InaoProduitId", "EstReserve", "DematLibelleFiscal",
            "ZoneViticoleId", "CepageId"
        };

        private static readonly string[] ColonnesAccise = { "EstPaiementMiseBt", "EstSansCapsuleCRD", "TauxPerteDAI" };

        private static readonly Dictionary<string, string> NomsColonnes = new Dictionary<string, string>
        {
            { "Millesime", "EstMillesime" }, { "InaoAppelationId", "InaoAppellationId" }
        };

        /// <summary>Le vin/alcool de cet id (null s'il n'existe pas).</summary>
        public static VinAlc ChargerVinAlcParId(Guid vinAlcId, VinAlcChargementEnum chargement, BusinessResult businessResult)
        {
            return Lire(chargement, businessResult, " AND V.Id = @VINALCID", new List<Guid> { vinAlcId }).FirstOrDefault();
        }

        /// <summary>Les vins et alcools de ces ids.</summary>
        public static List<VinAlc> ChargerListeVinAlc(List<Guid> listeVinAlcId, BusinessResult businessResult)
        {
            var liste = new List<VinAlc>();
            foreach (Guid vinAlcId in listeVinAlcId)
            {
                liste.AddRange(Lire(VinAlcChargementEnum.Simple, businessResult, " AND V.Id = @VINALCID", new List<Guid> { vinAlcId }));
            }
            return liste;
        }

        /// <summary>Les vins et alcools du domaine, dans leur ordre de tri.</summary>
        public static List<VinAlc> ChargerEtenduListeVinAlc(VinAlcChargementEnum chargement, BusinessResult businessResult)
        {
            return Lire(chargement, businessResult, " ORDER BY V.OrdreTri, V.Code", new List<Guid>());
        }

        /// <summary>Les couleurs, libellées dans la langue et le pays donnés (IW.GetResourceString).</summary>
        public static List<Couleur> ChargerListeCouleur(string paysId, string langueId, BusinessResult businessResult)
        {
            var liste = new List<Couleur>();
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "SELECT Id, IW.GetResourceString(ResourceId, @PAYSID, @LANGUEID) AS Libelle FROM GCComptaMat.Couleur"))
                {
                    command.SetParam("PAYSID", paysId);
                    command.SetParam("LANGUEID", langueId);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(ComptaMatLectureEcriture.Lire<Couleur>(lecteur, new[] { "Id", "Libelle" }));
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return liste;
        }

        private static List<VinAlc> Lire(VinAlcChargementEnum chargement, BusinessResult businessResult, string suite, List<Guid> ids)
        {
            string[] colonnes = chargement == VinAlcChargementEnum.CarAccise ? Colonnes.Concat(ColonnesAccise).ToArray() : Colonnes;
            var liste = new List<VinAlc>();
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT " + ComptaMatLectureEcriture.ListeColonnes("V", colonnes, NomsColonnes)
                    + " FROM GCComptaMat.VinAlc V WHERE V.DomaineId = @DOMAINEID" + suite))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    if (ids.Count > 0)
                    {
                        command.SetParam("VINALCID", ids[0]);
                    }
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(ComptaMatLectureEcriture.Lire<VinAlc>(lecteur, colonnes, NomsColonnes));
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return liste;
        }
    }
}
