// Missing from the first commit, written from its callers (part 014's family entry): adding, changing and deleting a
// wine/spirit (GCComptaMat.VinAlc, the columns VinAlcDAL reads, and its end-of-production dates by warehouse in
// GCComptaMat.VinAlcEntrFisc, whose columns no file shows: chosen after the entity; DematCodeINAO as VinAlcService.ChargerListeVinAlcRCA
// reads it). Another wine of the same code is an error; of the same label, a warning.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class VinAlcService
    {
        private static readonly string[] ColonnesEcrites =
        {
            "Id", "Code", "Libelle", "CouleurId", "Millesime", "QualiteAlcId", "TypeVinAlcId", "DegreNonMillesime", "UniquementAcquittes",
            "InaoAppelationId", "OrdreTri", "GestionVCI", "NbMoisAvantCommercialisation", "InaoProduitId", "EstReserve", "DematLibelleFiscal",
            "DematCodeINAO", "EstPaiementMiseBt", "EstSansCapsuleCRD", "TauxPerteDAI", "ZoneViticoleId", "CepageId"
        };

        public void AjouterVinAlc(VinAlc vinAlc, out Guid vinAlcId, out BusinessResult businessResult, out bool autreVinAlcExiste, out bool autreVinAlcLibelleExiste)
        {
            Requires.NotNull(vinAlc, "vinAlc");
            businessResult = new BusinessResult();
            vinAlcId = Guid.Empty;
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcService)))
            {
                ControlerDoublons(session, vinAlc, businessResult, out autreVinAlcExiste, out autreVinAlcLibelleExiste);
                if (businessResult.IsSuccess)
                {
                    vinAlc.Id = vinAlc.Id == Guid.Empty ? Guid.NewGuid() : vinAlc.Id;
                    ComptaMatLectureEcriture.Inserer(session, "GCComptaMat.VinAlc", vinAlc, ColonnesEcrites, NomsColonnes);
                    EcrireListeVinAlcEntrFisc(session, vinAlc);
                    vinAlcId = vinAlc.Id;
                    session.Complete();
                }
            }
        }

        public void ModifierVinAlc(VinAlc vinAlc, out BusinessResult businessResult, out bool autreVinAlcExiste, out bool autreVinAlcLibelleExiste)
        {
            Requires.NotNull(vinAlc, "vinAlc");
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcService)))
            {
                ControlerDoublons(session, vinAlc, businessResult, out autreVinAlcExiste, out autreVinAlcLibelleExiste);
                if (!businessResult.IsSuccess)
                {
                    return;
                }
                MettreAJourVinAlc(session, vinAlc);
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        public void SupprimerVinAlcParId(Guid vinAlcId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcService)))
            {
                Executer(session, "DELETE FROM GCComptaMat.VinAlcEntrFisc WHERE DomaineId = @DOMAINEID AND VinAlcId = @VINALCID; "
                    + "DELETE FROM GCComptaMat.VinAlc WHERE DomaineId = @DOMAINEID AND Id = @VINALCID", vinAlcId);
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        private static void ControlerDoublons(DataAccessSession session, VinAlc vinAlc, BusinessResult businessResult, out bool autreVinAlcExiste, out bool autreVinAlcLibelleExiste)
        {
            autreVinAlcExiste = false;
            autreVinAlcLibelleExiste = false;
            using (DataAccessCommand command = session.CreateSqlCommand("SELECT Code, Libelle FROM GCComptaMat.VinAlc"
                + " WHERE DomaineId = @DOMAINEID AND Id <> @VINALCID AND (Code = @CODE OR Libelle = @LIBELLE)"))
            {
                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                command.SetParam("VINALCID", vinAlc.Id);
                command.SetParam("CODE", vinAlc.Code);
                command.SetParam("LIBELLE", vinAlc.Libelle);
                using (DataAccessReaderResult lecteur = command.ExecuteReader())
                {
                    while (lecteur.Read())
                    {
                        autreVinAlcExiste |= string.Equals(lecteur.GetStringValue("Code"), vinAlc.Code, StringComparison.OrdinalIgnoreCase);
                        autreVinAlcLibelleExiste |= string.Equals(lecteur.GetStringValue("Libelle"), vinAlc.Libelle, StringComparison.OrdinalIgnoreCase);
                    }
                }
            }
            if (autreVinAlcExiste)
            {
                businessResult.AddError(() => vinAlc.Code, BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, BusinessErrorResCommon.ErreursCommunes.CodeExisteDeja, vinAlc.Code);
            }
            if (autreVinAlcLibelleExiste)
            {
                businessResult.AddWarning(() => vinAlc.Libelle, BusinessErrorKindsCommon.ErreursCommunes.LibelleExisteDeja, BusinessErrorResCommon.ErreursCommunes.LibelleExisteDeja, vinAlc.Libelle);
            }
        }

        /// <summary>Writes the wine's columns and its end-of-production dates by warehouse.</summary>
        private static void MettreAJourVinAlc(DataAccessSession session, VinAlc vinAlc)
        {
            List<string> modifiees = ColonnesEcrites.Where(nom => nom != "Id").ToList();
            using (DataAccessCommand command = session.CreateSqlCommand("UPDATE GCComptaMat.VinAlc SET "
                + string.Join(", ", modifiees.Select(nom => Colonne(nom) + " = @" + nom.ToUpperInvariant()))
                + " WHERE DomaineId = @DOMAINEID AND Id = @VINALCID"))
            {
                foreach (string nom in modifiees)
                {
                    command.SetParam(nom.ToUpperInvariant(), typeof(VinAlc).GetProperty(nom).GetValue(vinAlc));
                }
                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                command.SetParam("VINALCID", vinAlc.Id);
                command.ExecuteNonQuery();
            }
            EcrireListeVinAlcEntrFisc(session, vinAlc);
        }

        /// <summary>Replaces the wine's end-of-production dates by warehouse with those of the entity.</summary>
        private static void EcrireListeVinAlcEntrFisc(DataAccessSession session, VinAlc vinAlc)
        {
            Executer(session, "DELETE FROM GCComptaMat.VinAlcEntrFisc WHERE DomaineId = @DOMAINEID AND VinAlcId = @VINALCID", vinAlc.Id);
            foreach (VinAlcEntrFisc vinAlcEntrFisc in vinAlc.ListeVinAlcEntrFisc ?? new List<VinAlcEntrFisc>())
            {
                using (DataAccessCommand command = session.CreateSqlCommand("INSERT INTO GCComptaMat.VinAlcEntrFisc (DomaineId, VinAlcId, EntrFiscId, DtFinProduction)"
                    + " VALUES (@DOMAINEID, @VINALCID, @ENTRFISCID, @DTFINPRODUCTION)"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("VINALCID", vinAlc.Id);
                    command.SetParam("ENTRFISCID", vinAlcEntrFisc.EntrFiscId);
                    command.SetParam("DTFINPRODUCTION", vinAlcEntrFisc.DtFinProduction);
                    command.ExecuteNonQuery();
                }
            }
        }

        private static void Executer(DataAccessSession session, string sql, Guid? vinAlcId)
        {
            using (DataAccessCommand command = session.CreateSqlCommand(sql))
            {
                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                if (vinAlcId.HasValue)
                {
                    command.SetParam("VINALCID", vinAlcId.Value);
                }
                command.ExecuteNonQuery();
            }
        }

        private static string Colonne(string propriete)
        {
            string colonne;
            return NomsColonnes.TryGetValue(propriete, out colonne) ? colonne : propriete;
        }
    }
}
