// Missing from the first commit: the DALs of the bonded warehouses (GCComptaMat.EntrFisc), of their declaration settings
// (ParamEntrFisc, reached by EntrFisc.ParamEntrFiscId) and of the electronic-DRM tax labels (DRMDematLibelleFiscal), which
// the Stock, Produits and Documents DALs and the excise transformations of part 014 and the Cuverie provider of part 006 call.
// One column per member of the entity, as GCComptaMat.EntrFisc shows for PeriodiciteCampagneId/MoisDebutCampagne/ParamRegionId:
// an enum member's column is its name followed by "Id" and holds the member's code. No file shows the SQL of the settings and
// label tables: chosen GCComptaMat.ParamEntrFisc and GCComptaMat.DRMDematLibelleFiscal.
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre.DAL
{
    public static partial class EntrFiscDAL
    {
        private static readonly string[] Proprietes =
        {
            "Id", "NrCVI", "NrAccise", "NrIdentInterProf", "StatutDeclarant", "SystemeValidationTitre", "SocieteId", "AdressePostaleId",
            "AdrIdemAdrSocie", "PeriodDeclarImpot", "PeriodicitePaieTaxe", "PRPeriodPaieTaxeSucre", "DispenseCaution", "NumeroCaution",
            "RaisonSocialeCaution", "LibelleDouane", "ParamRegionId", "ModePaieCapsPerso", "ModePaieCapsBanal", "CapsBanalUtilisee",
            "CapsBanacUtilisee", "CapsPersoUtilisee", "PRInscrPerteForce", "PeriodiciteCampagne", "MoisDebutCampagne", "ParamEntrFiscId",
            "CapsCRDForce", "TypeBrasserie", "TypeSortieForceCRD", "AfficherAvertDateHorsDRM"
        };

        /// <summary>The bonded warehouse of this id with its postal address (null when none).</summary>
        public static EntrFisc ChargerEntrFiscParId(Guid entrFiscId, BusinessResult businessResult)
        {
            EntrFisc entrFisc = LectureParametre.ChargerUn<EntrFisc>(businessResult, typeof(EntrFiscDAL), Proprietes,
                "SELECT {0} FROM GCComptaMat.EntrFisc WHERE DomaineId = @DOMAINEID AND Id = @ID", entrFiscId);
            if (entrFisc != null && businessResult.IsSuccess && entrFisc.AdressePostaleId != Guid.Empty)
            {
                entrFisc.AdressePostale = AdresseDAL.Charger(entrFisc.AdressePostaleId, businessResult);
            }
            return entrFisc;
        }
    }

    public static partial class ParamEntrFiscDAL
    {
        private static readonly string[] Proprietes =
        {
            "Id", "AdressePortailDematDRM", "CodeIIEE", "DetailResumCenti", "DRMDematLogin", "DRMDematMail", "DRMDematNom", "DRMDematPassword",
            "DRMDematPrenom", "DRMDematUtiliserWebService", "EditerBalanceDeclarant", "EditerBalanceDouane", "EditerBalanceInterprof1",
            "EditerBalanceInterprof2", "EstDematDRM", "FormDAA", "FormDSA", "LigneResumCenti", "MargeGauche", "NbExemplaireDAA",
            "NbExemplaireDSA", "PortailDematDRM", "RegESArtsNonMvt", "RegESTriMillesime", "RepertoireExportDRMDemat", "EstRegroupeProduitDerive",
            "PortailEditionDematDRM", "EditerBalanceDemat", "DRMDematAfficherVentilations"
        };

        /// <summary>The declaration settings of the bonded warehouse (null when it has none).</summary>
        public static ParamEntrFisc ChargerParamEntrFiscParEntrFiscId(Guid entrFiscId, BusinessResult businessResult)
        {
            return LectureParametre.ChargerUn<ParamEntrFisc>(businessResult, typeof(ParamEntrFiscDAL), Proprietes,
                "SELECT {0} FROM GCComptaMat.ParamEntrFisc T INNER JOIN GCComptaMat.EntrFisc EF ON EF.DomaineId = T.DomaineId AND EF.ParamEntrFiscId = T.Id"
                + " WHERE EF.DomaineId = @DOMAINEID AND EF.Id = @ID", entrFiscId, "T.");
        }
    }

    public static class DRMDematLibelleFiscalDAL
    {
        private static readonly string[] Proprietes =
        {
            "Code", "DegreMax", "DegreMin", "Libelle", "TypeOperateurComparaisonMaxArith", "TypeOperateurComparaisonMinArith"
        };

        /// <summary>All the tax labels of the electronic DRM.</summary>
        public static BusinessResult<List<DRMDematLibelleFiscal>> ChargerListeDRMDematLibelleFiscal()
        {
            var resultat = new BusinessResult<List<DRMDematLibelleFiscal>> { Value = new List<DRMDematLibelleFiscal>() };
            using (var session = new GCDataAccessSession(resultat, typeof(DRMDematLibelleFiscalDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(
                    "SELECT {0} FROM GCComptaMat.DRMDematLibelleFiscal ORDER BY Code", LectureParametre.Colonnes<DRMDematLibelleFiscal>(Proprietes, ""))))
                {
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            resultat.Value.Add(LectureParametre.Lire<DRMDematLibelleFiscal>(lecteur, Proprietes));
                        }
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }
    }

    /// <summary>Reads the named members of a parameter entity, each from its column (an enum member from its code column, name + "Id").</summary>
    internal static class LectureParametre
    {
        private static readonly MethodInfo LireEnum = typeof(LectureEtConversionDonnees).GetMethod("LitDataReaderEnum");

        internal static T ChargerUn<T>(BusinessResult businessResult, Type appelant, string[] proprietes, string sql, Guid id, string alias = "") where T : class, new()
        {
            T entite = null;
            using (var session = new GCDataAccessSession(businessResult, appelant))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(sql, Colonnes<T>(proprietes, alias))))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", id);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            entite = Lire<T>(lecteur, proprietes);
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return entite;
        }

        internal static string Colonnes<T>(string[] proprietes, string alias)
        {
            return string.Join(", ", Array.ConvertAll(proprietes, p => alias + Colonne(typeof(T).GetProperty(p))));
        }

        internal static T Lire<T>(IDataRecord lecteur, string[] proprietes) where T : new()
        {
            var entite = new T();
            foreach (string nom in proprietes)
            {
                PropertyInfo propriete = typeof(T).GetProperty(nom);
                Type type = Nullable.GetUnderlyingType(propriete.PropertyType) ?? propriete.PropertyType;
                object valeur;
                if (type.IsEnum)
                {
                    object parDefaut = propriete.PropertyType.IsValueType ? Activator.CreateInstance(propriete.PropertyType) : null;
                    valeur = LireEnum.MakeGenericMethod(propriete.PropertyType).Invoke(null, new[] { lecteur, Colonne(propriete), parDefaut });
                }
                else
                {
                    valeur = lecteur[nom];
                    if (valeur is DBNull)
                    {
                        continue;
                    }
                    valeur = type.IsInstanceOfType(valeur) ? valeur : Convert.ChangeType(valeur, type);
                }
                propriete.SetValue(entite, valeur);
            }
            return entite;
        }

        private static string Colonne(PropertyInfo propriete)
        {
            Type type = Nullable.GetUnderlyingType(propriete.PropertyType) ?? propriete.PropertyType;
            return type.IsEnum ? propriete.Name + "Id" : propriete.Name;
        }
    }
}
