using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.DAL;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>Contrat du service des campagnes de comptabilité matières.</summary>
    [ServiceContract]
    public partial interface ICampagneService
    {
        [OperationContract]
        Campagne ChercherCampagne(Guid entrFiscId, DateTime dt, out BusinessResult businessResult);

        [OperationContract]
        Campagne TrouverOuCreerCampagne(Guid entrFiscId, DateTime dt, ExoComptaMat exoComptaSocieNegociant, out BusinessResult businessResult);
    }

    /// <summary>Service des campagnes (GCComptaMat.Campagne) d'un entrepôt fiscal.</summary>
    public partial class CampagneService : ServiceBase, ICampagneService
    {
        /// <summary>La campagne de l'entrepôt fiscal qui contient la date (null si aucune).</summary>
        public Campagne ChercherCampagne(Guid entrFiscId, DateTime dt, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            Campagne campagne;
            using (var session = new GCDataAccessSession(businessResult, typeof(CampagneService)))
            {
                campagne = Chercher(session, entrFiscId, dt);
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return campagne;
        }

        /// <summary>
        /// La campagne de l'entrepôt fiscal qui contient la date ; à défaut, la crée (non clôturée) sur la période que
        /// DRMRules.PeriodeCampagne donne pour la périodicité de l'entrepôt fiscal.
        /// </summary>
        public Campagne TrouverOuCreerCampagne(Guid entrFiscId, DateTime dt, ExoComptaMat exoComptaSocieNegociant, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            Campagne campagne;
            using (var session = new GCDataAccessSession(businessResult, typeof(CampagneService)))
            {
                campagne = Chercher(session, entrFiscId, dt);
                if (campagne == null)
                {
                    ParametreCst.PeriodiciteCampagneEnum periodicite;
                    int? moisDebutCampagne;
                    LirePeriodicite(session, entrFiscId, out periodicite, out moisDebutCampagne);
                    DateTime dtDebut, dtFin;
                    DRMRules.PeriodeCampagne(periodicite, dt, exoComptaSocieNegociant, moisDebutCampagne, out dtDebut, out dtFin);
                    campagne = new Campagne { Id = Guid.NewGuid(), EntrFiscId = entrFiscId, DtDebut = dtDebut, DtFin = dtFin };
                    ComptaMatLectureEcriture.Inserer(session, "GCComptaMat.Campagne", campagne, Colonnes);
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return campagne;
        }

        /// <summary>La campagne la plus récente (dernier début) de l'entrepôt fiscal ; Value null s'il n'en a pas.</summary>
        public BusinessResult<Campagne> ChargerDerniereCampagne(Guid entrFiscId)
        {
            var businessResult = new BusinessResult<Campagne>();
            using (var session = new GCDataAccessSession(businessResult, typeof(CampagneService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT TOP 1 " + ComptaMatLectureEcriture.ListeColonnes("C", Colonnes)
                    + " FROM GCComptaMat.Campagne C WHERE C.DomaineId = @DOMAINEID AND C.EntrFiscId = @ENTRFISCID ORDER BY C.DtDebut DESC"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        businessResult.Value = lecteur.Read() ? ComptaMatLectureEcriture.Lire<Campagne>(lecteur, Colonnes) : null;
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }

        private static readonly string[] Colonnes = { "Id", "EntrFiscId", "DtDebut", "DtFin", "Cloture" };

        private static Campagne Chercher(DataAccessSession session, Guid entrFiscId, DateTime dt)
        {
            using (DataAccessCommand command = session.CreateSqlCommand("SELECT " + ComptaMatLectureEcriture.ListeColonnes("C", Colonnes)
                + " FROM GCComptaMat.Campagne C WHERE C.DomaineId = @DOMAINEID AND C.EntrFiscId = @ENTRFISCID AND @DT BETWEEN C.DtDebut AND C.DtFin"))
            {
                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                command.SetParam("ENTRFISCID", entrFiscId);
                command.SetParam("DT", dt.Date);
                using (DataAccessReaderResult lecteur = command.ExecuteReader())
                {
                    return lecteur.Read() ? ComptaMatLectureEcriture.Lire<Campagne>(lecteur, Colonnes) : null;
                }
            }
        }

        /// <summary>Périodicité des campagnes de l'entrepôt fiscal (colonne PeriodiciteCampagneId : no file shows this column; chosen after the …Id code columns).</summary>
        private static void LirePeriodicite(DataAccessSession session, Guid entrFiscId, out ParametreCst.PeriodiciteCampagneEnum periodicite, out int? moisDebutCampagne)
        {
            periodicite = ParametreCst.PeriodiciteCampagneEnum.CampagneViticole;
            moisDebutCampagne = null;
            using (DataAccessCommand command = session.CreateSqlCommand(
                "SELECT PeriodiciteCampagneId, MoisDebutCampagne FROM GCComptaMat.EntrFisc WHERE DomaineId = @DOMAINEID AND Id = @ENTRFISCID"))
            {
                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                command.SetParam("ENTRFISCID", entrFiscId);
                using (DataAccessReaderResult lecteur = command.ExecuteReader())
                {
                    if (lecteur.Read())
                    {
                        EnumHelper.Parse(lecteur.GetStringValue("PeriodiciteCampagneId"), out periodicite);
                        moisDebutCampagne = lecteur.GetNullableValue<int>("MoisDebutCampagne");
                    }
                }
            }
        }
    }

    /// <summary>Contrat du service des vins et alcools.</summary>
    [ServiceContract]
    public partial interface IVinAlcService
    {
        [OperationContract]
        List<VinAlc> ChargerListeVinAlc(out BusinessResult businessResult);

        [OperationContract]
        List<Couleur> ChargerListeCouleur(out BusinessResult businessResult);

        [OperationContract]
        VinAlc ChargerParId(Guid vinAlcId, out BusinessResult businessResult);

        [OperationContract]
        bool ExisterVinAlcMillesime(out BusinessResult businessResult);
    }

    /// <summary>Service des vins et alcools (GCComptaMat.VinAlc) et de leurs couleurs (GCComptaMat.Couleur).</summary>
    public partial class VinAlcService : ServiceBase, IVinAlcService
    {
        private static readonly string[] Colonnes =
        {
            "Id", "Code", "Libelle", "CouleurId", "Millesime", "QualiteAlcId", "TypeVinAlcId", "DegreNonMillesime", "UniquementAcquittes",
            "InaoAppelationId", "OrdreTri", "GestionVCI", "NbMoisAvantCommercialisation", "ZoneViticoleId", "CepageId"
        };

        /// <summary>Colonnes dont le nom n'est pas celui de la propriété (d'après le SQL des autres fichiers).</summary>
        private static readonly Dictionary<string, string> NomsColonnes = new Dictionary<string, string>
        {
            { "Millesime", "EstMillesime" }, { "InaoAppelationId", "InaoAppellationId" }
        };

        /// <summary>Les vins et alcools du domaine, dans leur ordre de tri.</summary>
        public List<VinAlc> ChargerListeVinAlc(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return Lire(businessResult, "SELECT " + ComptaMatLectureEcriture.ListeColonnes("V", Colonnes, NomsColonnes)
                + " FROM GCComptaMat.VinAlc V WHERE V.DomaineId = @DOMAINEID ORDER BY V.OrdreTri, V.Code",
                lecteur => ComptaMatLectureEcriture.Lire<VinAlc>(lecteur, Colonnes, NomsColonnes));
        }

        /// <summary>Les vins et alcools du domaine (ChargerListeVinAlc), dans le résultat.</summary>
        public BusinessResult<List<VinAlc>> ChargerListeVinAlc()
        {
            BusinessResult erreurs;
            var businessResult = new BusinessResult<List<VinAlc>> { Value = ChargerListeVinAlc(out erreurs) };
            businessResult.Merge(erreurs);
            return businessResult;
        }

        /// <summary>Le vin/alcool de cet id (null s'il n'existe pas).</summary>
        public VinAlc ChargerParId(Guid vinAlcId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            List<VinAlc> liste = Lire(businessResult, "SELECT " + ComptaMatLectureEcriture.ListeColonnes("V", Colonnes, NomsColonnes)
                + " FROM GCComptaMat.VinAlc V WHERE V.DomaineId = @DOMAINEID AND V.Id = @VINALCID",
                lecteur => ComptaMatLectureEcriture.Lire<VinAlc>(lecteur, Colonnes, NomsColonnes), vinAlcId);
            return liste.Count == 0 ? null : liste[0];
        }

        /// <summary>Vrai si un vin/alcool du domaine est millésimé.</summary>
        public bool ExisterVinAlcMillesime(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return Lire(businessResult, "SELECT TOP 1 V.Id FROM GCComptaMat.VinAlc V WHERE V.DomaineId = @DOMAINEID AND V.EstMillesime = 1",
                lecteur => lecteur.GetGuidValue("Id")).Count > 0;
        }

        /// <summary>Vrai si un vin/alcool du domaine est d'une autre qualité d'alcool que celle-ci.</summary>
        public bool ExisterDiffVinAlcQualiteAlc(string qualiteAlcId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return Lire(businessResult, "SELECT TOP 1 V.Id FROM GCComptaMat.VinAlc V WHERE V.DomaineId = @DOMAINEID AND V.QualiteAlcId <> @QUALITEALCID",
                lecteur => lecteur.GetGuidValue("Id"), qualiteAlcId).Count > 0;
        }

        /// <summary>Les couleurs, libellées en français comme dans les éditions (IW.GetResourceString).</summary>
        public List<Couleur> ChargerListeCouleur(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return Lire(businessResult, "SELECT Id, IW.GetResourceString(ResourceId, 'FR', 'FR') AS Libelle FROM GCComptaMat.Couleur",
                lecteur => ComptaMatLectureEcriture.Lire<Couleur>(lecteur, new[] { "Id", "Libelle" }));
        }

        /// <summary>Les lignes que lit sql ; sa valeur (@VINALCID ou @QUALITEALCID) en paramètre.</summary>
        private static List<T> Lire<T>(BusinessResult businessResult, string sql, Func<DataAccessReaderResult, T> lire, object valeur = null)
        {
            var liste = new List<T>();
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    if (sql.Contains("@DOMAINEID"))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    }
                    if (valeur != null)
                    {
                        command.SetParam(valeur is Guid ? "VINALCID" : "QUALITEALCID", valeur);
                    }
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(lire(lecteur));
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

    /// <summary>Contrat du service du paramétrage régional.</summary>
    [ServiceContract]
    public partial interface IParamRegionService
    {
        [OperationContract]
        ParamRegion ChargerParamRegionParEntrFisc(Guid entrFiscId, out BusinessResult businessResult);
    }

    /// <summary>Service du paramétrage régional (GCComptaMat.ParamRegion) auquel un entrepôt fiscal est rattaché (EntrFisc.ParamRegionId).</summary>
    public partial class ParamRegionService : ServiceBase, IParamRegionService
    {
        private static readonly string[] Colonnes = { "Id", "LibelleParamRegion", "LibelleRegion", "EstParamRegionLanlavik", "ForceParametres" };

        public ParamRegion ChargerParamRegionParEntrFisc(Guid entrFiscId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return StaticChargerParamRegionParEntrFisc(entrFiscId, businessResult);
        }

        /// <summary>
        /// Le paramétrage régional de l'entrepôt fiscal ; une erreur ParamRegionNonTrouve dans businessResult s'il n'en a pas.
        /// Ses modes (ModePaieCaps, InscrPertesComptaMat : colonnes ModePaieCapsId, InscrPertesComptaMatId, no file shows
        /// these columns; chosen after the …Id code columns) sont lus par leur code.
        /// </summary>
        public static ParamRegion StaticChargerParamRegionParEntrFisc(Guid entrFiscId, BusinessResult businessResult)
        {
            ParamRegion paramRegion = null;
            using (var session = new GCDataAccessSession(businessResult, typeof(ParamRegionService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT " + ComptaMatLectureEcriture.ListeColonnes("PR", Colonnes)
                    + ", PR.ModePaieCapsId, PR.InscrPertesComptaMatId FROM GCComptaMat.EntrFisc EF"
                    + " INNER JOIN GCComptaMat.ParamRegion PR ON PR.Id = EF.ParamRegionId WHERE EF.DomaineId = @DOMAINEID AND EF.Id = @ENTRFISCID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            paramRegion = ComptaMatLectureEcriture.Lire<ParamRegion>(lecteur, Colonnes);
                            ParametreCst.ModePaieCapsEnum modePaieCaps;
                            ParametreCst.InscrPertesComptaMatEnum inscrPertes;
                            if (EnumHelper.Parse(lecteur.GetStringValue("ModePaieCapsId"), out modePaieCaps))
                            {
                                paramRegion.ModePaieCaps = modePaieCaps;
                            }
                            if (EnumHelper.Parse(lecteur.GetStringValue("InscrPertesComptaMatId"), out inscrPertes))
                            {
                                paramRegion.InscrPertesComptaMat = inscrPertes;
                            }
                        }
                    }
                }
                if (paramRegion == null)
                {
                    businessResult.Violations.Add(BusinessErrorKindsComptaMat.ParamRegion.ParamRegionNonTrouve, BusinessViolationLevel.Error,
                        BusinessErrorResComptaMat.ParamRegion.ParamRegionNonTrouve);
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return paramRegion;
        }
    }
}
