// Missing from the first commit, written from the contract members part 005's screens call (IDRMService,
// IImpressionDRMService): the closing state of the electronic DRM per wine/alcohol, the annualised tax lines of the
// liquidation (GCComptaMat.DRMLiquidation, one column per member of DRMLiquidation) and the months and prints of the
// declarations. Chosen (no file shows them): a wine/alcohol is on a closed electronic DRM when a line of it belongs to a DRM
// whose balance was sent (every portal alike; VCI when it manages VCI); a sugar-tax line has TypeDroitId "SUCRE", the others
// are wine tax; an annualised line is missing when no DRM of the twelve months up to the month carries one; the Spanish
// customs register months are those with the holding register printed, the agricultural ones those with the entries/exits
// register printed.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class DRMService
    {
        private const string TypeDroitSucre = "SUCRE";

        private static readonly string[] ColonnesLiquidation = { "Id", "EntrFiscId", "DRMId", "CategPdtImposableId", "TypeDroitId", "DroitTaxeDouaneBaseId", "Taux", "Montant", "Volume" };

        public BusinessResult<bool> ExisterDRMDematClotureePourEntrFiscId(Guid entrFiscId)
        {
            var resultat = new BusinessResult<bool>();
            resultat.Value = ImpressionDRMDAL.ChargerDRM(" AND BalanceDematEnvoye = 1", entrFiscId, null, resultat).Any();
            return resultat;
        }

        public BusinessResult<Dictionary<Guid, VinAlcInfoDemat>> DonnerVinAlcInfoDematCloture()
        {
            var resultat = new BusinessResult<Dictionary<Guid, VinAlcInfoDemat>> { Value = new Dictionary<Guid, VinAlcInfoDemat>() };
            using (var session = new GCDataAccessSession(resultat, typeof(DRMService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT V.Id, V.GestionVCI, CASE WHEN EXISTS (SELECT 1 FROM GCComptaMat.MvtComptaMatDetail MD"
                    + " INNER JOIN GCComptaMat.DRM D ON D.DomaineId = MD.DomaineId AND D.Id = MD.DRMId WHERE MD.DomaineId = V.DomaineId AND MD.VinAlcId = V.Id"
                    + " AND D.BalanceDematEnvoye = 1) THEN 1 ELSE 0 END AS Cloture FROM GCComptaMat.VinAlc V WHERE V.DomaineId = @DOMAINEID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            bool cloture = Convert.ToInt32(lecteur["Cloture"]) == 1;
                            resultat.Value[(Guid)lecteur["Id"]] = new VinAlcInfoDemat
                            {
                                EstSurDematCloture = cloture,
                                EstSurDematCIELCloture = cloture,
                                EstSurDematINAOCloture = cloture,
                                EstSurDematInterproCloture = cloture,
                                EstVCISurDematCloture = cloture && Convert.ToBoolean(lecteur["GestionVCI"]),
                            };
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

        public BusinessResult<Dictionary<Guid, VinAlcInfoDemat>> DonnerVinAlcInfoDematCloturePourListeVinAlcId(List<Guid> listeVinAlcId)
        {
            BusinessResult<Dictionary<Guid, VinAlcInfoDemat>> resultat = DonnerVinAlcInfoDematCloture();
            resultat.Value = resultat.Value.Where(v => listeVinAlcId.Contains(v.Key)).ToDictionary(v => v.Key, v => v.Value);
            return resultat;
        }

        public void DonnerAnnualisationManquante(Guid entrFiscId, DateTime moisDeclaration, out bool ligneVinManquante, out bool ligneSucreManquante, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            DateTime debutMois = new DateTime(moisDeclaration.Year, moisDeclaration.Month, 1);
            List<DRMLiquidation> lignes = ChargerLiquidation(entrFiscId, debutMois.AddMonths(-11), debutMois, businessResult);
            ligneVinManquante = !lignes.Any(l => l.TypeDroitId != TypeDroitSucre);
            ligneSucreManquante = !lignes.Any(l => l.TypeDroitId == TypeDroitSucre);
        }

        /// <summary>The annualised lines recorded on the first annualised month of each tax, when that month is not this one.</summary>
        public List<DRMLiquidation> ChargerLiquidationReport(EntrFisc entrFisc, ParametreCst.PeriodPaieTaxeSucreEnum periodPaieTaxeSucre, DateTime moisDeclaration, ref bool ligneVinAnnualisee, ref bool ligneSucreAnnualisee, ref BusinessResult businessResult)
        {
            Requires.NotNull(entrFisc, nameof(entrFisc));
            businessResult = new BusinessResult();
            var report = new List<DRMLiquidation>();
            DateTime premierMoisVin = DRMRules.PremierMoisTaxeAnnualiseVin(entrFisc.PeriodicitePaieTaxe, moisDeclaration);
            if (DRMRules.AnnualisationVin(entrFisc.PeriodicitePaieTaxe) && premierMoisVin.Month != moisDeclaration.Month)
            {
                report.AddRange(ChargerLiquidation(entrFisc.Id, premierMoisVin, premierMoisVin, businessResult).Where(l => l.TypeDroitId != TypeDroitSucre));
                ligneVinAnnualisee = report.Count > 0;
            }
            DateTime premierMoisSucre = DRMRules.PremierMoisTaxeAnnualiseSucre(periodPaieTaxeSucre, moisDeclaration);
            if (DRMRules.AnnualisationSucre(periodPaieTaxeSucre) && premierMoisSucre.Month != moisDeclaration.Month)
            {
                List<DRMLiquidation> sucre = ChargerLiquidation(entrFisc.Id, premierMoisSucre, premierMoisSucre, businessResult).Where(l => l.TypeDroitId == TypeDroitSucre).ToList();
                ligneSucreAnnualisee = sucre.Count > 0;
                report.AddRange(sucre);
            }
            return report;
        }

        /// <summary>
        /// Records the liquidation lines of the missing annualised taxes on the declaration of the month (found, or created in
        /// its season): the wine-tax lines when taxeVinInexistante, the sugar-tax ones when taxeSucreInexistante.
        /// </summary>
        public void SauverAnnualisation(List<DRMLiquidation> listeLiquidation, DateTime moisDeclaration, ExoComptaMat exoComptaNegociant, bool taxeVinInexistante, bool taxeSucreInexistante, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            List<DRMLiquidation> lignes = (listeLiquidation ?? new List<DRMLiquidation>())
                .Where(l => l.TypeDroitId == TypeDroitSucre ? taxeSucreInexistante : taxeVinInexistante).ToList();
            DateTime debutMois = new DateTime(moisDeclaration.Year, moisDeclaration.Month, 1);
            using (var session = new GCDataAccessSession(businessResult, typeof(DRMService)))
            {
                foreach (IGrouping<Guid, DRMLiquidation> lignesEntrFisc in lignes.GroupBy(l => l.EntrFiscId))
                {
                    BusinessResult<Guid> drmId = new ImpressionDRMService().TrouverOuCreerDRMPourRegistreEspagne(lignesEntrFisc.Key, debutMois, exoComptaNegociant);
                    businessResult.Merge(drmId);
                    if (!businessResult.IsSuccess)
                    {
                        break;
                    }
                    foreach (DRMLiquidation ligne in lignesEntrFisc)
                    {
                        ligne.Id = ligne.Id == Guid.Empty ? Guid.NewGuid() : ligne.Id;
                        ligne.DRMId = drmId.Value;
                        using (DataAccessCommand command = session.CreateSqlCommand("INSERT INTO GCComptaMat.DRMLiquidation (DomaineId, " + string.Join(", ", ColonnesLiquidation)
                            + ") VALUES (@DOMAINEID, " + string.Join(", ", ColonnesLiquidation.Select(c => "@" + c.ToUpperInvariant())) + ")"))
                        {
                            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                            foreach (string colonne in ColonnesLiquidation)
                            {
                                command.SetParam(colonne.ToUpperInvariant(), typeof(DRMLiquidation).GetProperty(colonne).GetValue(ligne));
                            }
                            command.ExecuteNonQuery();
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>The liquidation lines of the warehouse's declarations of the months from debut to fin.</summary>
        private static List<DRMLiquidation> ChargerLiquidation(Guid entrFiscId, DateTime debut, DateTime fin, BusinessResult businessResult)
        {
            var liste = new List<DRMLiquidation>();
            using (var session = new GCDataAccessSession(businessResult, typeof(DRMService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT " + string.Join(", ", ColonnesLiquidation.Select(c => "L." + c))
                    + " FROM GCComptaMat.DRMLiquidation L INNER JOIN GCComptaMat.DRM D ON D.DomaineId = L.DomaineId AND D.Id = L.DRMId"
                    + " WHERE L.DomaineId = @DOMAINEID AND D.EntrFiscId = @ENTRFISCID AND D.MoisDeclaration >= @DEBUT AND D.MoisDeclaration < DATEADD(MONTH, 1, @FIN)"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    command.SetParam("DEBUT", new DateTime(debut.Year, debut.Month, 1));
                    command.SetParam("FIN", new DateTime(fin.Year, fin.Month, 1));
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            var ligne = new DRMLiquidation();
                            foreach (string colonne in ColonnesLiquidation.Where(c => !(lecteur[c] is DBNull)))
                            {
                                typeof(DRMLiquidation).GetProperty(colonne).SetValue(ligne, lecteur[colonne]);
                            }
                            liste.Add(ligne);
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

    public partial class ImpressionDRMService
    {
        public BusinessResult<List<ImpressionDRMUIMoisHisto>> ChargerListeMoisDRMEspagneDouane(Guid entrFiscId)
        {
            return ChargerMois(entrFiscId, " AND RegistreDetentionEdite = 1 ORDER BY MoisDeclaration DESC");
        }

        public BusinessResult<List<ImpressionDRMUIMoisHisto>> ChargerListeMoisDRMEpagneAgri(Guid entrFiscId)
        {
            return ChargerMois(entrFiscId, " AND RegistreESEdite = 1 ORDER BY MoisDeclaration DESC");
        }

        /// <summary>The declaration of the month of dateCloture, created (in the season of that date) when missing.</summary>
        public BusinessResult<Guid> TrouverOuCreerDRMPourRegistreEspagne(Guid entrFiscId, DateTime dateCloture, ExoComptaMat exoComptaNegociant)
        {
            var resultat = new BusinessResult<Guid>();
            BusinessResult<DRM> existante = new DRMService().ChargerParEntrFiscDt(entrFiscId, dateCloture);
            resultat.Merge(existante);
            if (!resultat.IsSuccess || existante.Value != null)
            {
                resultat.Value = existante.Value?.Id ?? Guid.Empty;
                return resultat;
            }
            Campagne campagne = new CampagneService().TrouverOuCreerCampagne(entrFiscId, dateCloture, exoComptaNegociant, out BusinessResult resultatCampagne);
            resultat.Merge(resultatCampagne);
            if (resultat.IsSuccess)
            {
                var drm = new DRM { Id = Guid.NewGuid(), EntrFiscId = entrFiscId, CampagneId = campagne.Id, DtDeclaration = dateCloture,
                    MoisDeclaration = new DateTime(dateCloture.Year, dateCloture.Month, 1) };
                using (var session = new GCDataAccessSession(resultat, typeof(ImpressionDRMService)))
                {
                    ImpressionDRMDAL.AjouterDRM(session, drm);
                    if (resultat.IsSuccess)
                    {
                        session.Complete();
                    }
                }
                resultat.Value = drm.Id;
            }
            return resultat;
        }

        /// <summary>The prints made of the warehouse's declaration of that month.</summary>
        public List<ImpressionDRMUIEditionHisto> ChargerListeEditionHisto(Guid entrFiscId, DateTime mois, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return ImpressionDRMDAL.ChargerDRM(" AND MoisDeclaration >= @DEBUT AND MoisDeclaration < DATEADD(MONTH, 1, @DEBUT)", entrFiscId, new DateTime(mois.Year, mois.Month, 1), businessResult)
                .Select(drm => new ImpressionDRMUIEditionHisto
                {
                    Id = drm.Id, EntrFiscId = drm.EntrFiscId, Mois = drm.MoisDeclaration, Dt = drm.DtDeclaration, Commentaire = drm.Commentaire,
                    EnvoiDematDRM = drm.BalanceDematEnvoye, EditBalance = drm.BalanceDeclarantEdite || drm.BalanceDouaneEdite,
                    EditRegistreES = drm.RegistreESEdite, EditListeDAADSA = drm.ListeDAADSAEdite, ArchiveBalance = drm.ArchiveBalance,
                }).ToList();
        }

        /// <summary>The warehouse's declared months, the oldest first.</summary>
        public List<EntrFiscMoisHistoDRM> ChargerListeEntrFiscMoisHistoDRM(Guid entrFiscId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return ImpressionDRMDAL.ChargerDRM(" ORDER BY MoisDeclaration", entrFiscId, null, businessResult)
                .Select(drm => new EntrFiscMoisHistoDRM { EntrFiscId = entrFiscId, Mois = drm.MoisDeclaration }).ToList();
        }

        private static BusinessResult<List<ImpressionDRMUIMoisHisto>> ChargerMois(Guid entrFiscId, string suite)
        {
            var resultat = new BusinessResult<List<ImpressionDRMUIMoisHisto>>();
            resultat.Value = ImpressionDRMDAL.ChargerDRM(suite, entrFiscId, null, resultat).Select(drm => new ImpressionDRMUIMoisHisto { Mois = drm.MoisDeclaration }).ToList();
            return resultat;
        }
    }
}
