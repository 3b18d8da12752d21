// Missing from the first commit, written from the lookups of part 005 (through the UI services of part 009): the service of the
// excise-accounting reference lists (GCComptaMat tables of the entity's name, one column per member, an enum member from its
// code column) and the bonded warehouses' lookup list (IEntrFiscService.ChargerListeEntrFiscLookup).
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>Contrat du service des listes de référence de la comptabilité matières.</summary>
    [ServiceContract]
    public interface IReferentielComptaMatService
    {
        [OperationContract]
        List<Cepage> ChargerListeCepage(out BusinessResult businessResult);

        [OperationContract]
        List<CertificationVinAlc> ChargerListeCertificationVinAlc(out BusinessResult businessResult);

        [OperationContract]
        List<EBacchus> ChargerListeEBacchus(out BusinessResult businessResult);

        [OperationContract]
        List<DRMDematCodeINAO> ChargerListeDRMDematCodeINAO(out BusinessResult businessResult);

        [OperationContract]
        List<DRMDematLibelleCiel> ChargerListeDRMDematLibelleCiel(out BusinessResult businessResult);

        [OperationContract]
        List<DRMDematLibelleFiscal> ChargerListeDRMDematLibelleFiscal(out BusinessResult businessResult);

        [OperationContract]
        List<DRMPortailDemat> ChargerListeDRMPortailDemat(out BusinessResult businessResult);

        [OperationContract]
        List<MvtComptaMatNature> ChargerListeMvtComptaMatNature(out BusinessResult businessResult);

        [OperationContract]
        List<RevendicCru> ChargerListeRevendicCru(out BusinessResult businessResult);

        [OperationContract]
        List<ZoneViticole> ChargerListeZoneViticole(out BusinessResult businessResult);
    }

    /// <summary>Service des listes de référence (tables GCComptaMat communes à tous les domaines).</summary>
    public class ReferentielComptaMatService : ServiceBase, IReferentielComptaMatService
    {
        private static readonly string[] IdLibelle = { "Id", "Libelle" };

        public List<Cepage> ChargerListeCepage(out BusinessResult businessResult)
        {
            return ChargerListe<Cepage>("GCComptaMat.Cepage", new[] { "Id", "Code", "Libelle" }, "Libelle", out businessResult);
        }

        public List<CertificationVinAlc> ChargerListeCertificationVinAlc(out BusinessResult businessResult)
        {
            return ChargerListe<CertificationVinAlc>("GCComptaMat.CertificationVinAlc", IdLibelle, "Libelle", out businessResult);
        }

        public List<EBacchus> ChargerListeEBacchus(out BusinessResult businessResult)
        {
            return ChargerListe<EBacchus>("GCComptaMat.EBacchus", new[] { "Id", "Code", "Libelle" }, "Code", out businessResult);
        }

        public List<DRMDematCodeINAO> ChargerListeDRMDematCodeINAO(out BusinessResult businessResult)
        {
            return ChargerListe<DRMDematCodeINAO>("GCComptaMat.DRMDematCodeINAO", new[] { "Variante", "Racine", "Libelle", "EstSupprime" }, "Variante", out businessResult);
        }

        public List<DRMDematLibelleCiel> ChargerListeDRMDematLibelleCiel(out BusinessResult businessResult)
        {
            return ChargerListe<DRMDematLibelleCiel>("GCComptaMat.DRMDematLibelleCiel", new[] { "Libelle", "Code", "Utilise" }, "Libelle", out businessResult);
        }

        public List<DRMDematLibelleFiscal> ChargerListeDRMDematLibelleFiscal(out BusinessResult businessResult)
        {
            BusinessResult<List<DRMDematLibelleFiscal>> resultat = DRMDematLibelleFiscalDAL.ChargerListeDRMDematLibelleFiscal();
            businessResult = new BusinessResult();
            businessResult.Merge(resultat);
            return resultat.Value;
        }

        public List<DRMPortailDemat> ChargerListeDRMPortailDemat(out BusinessResult businessResult)
        {
            return ChargerListe<DRMPortailDemat>("GCComptaMat.DRMPortailDemat", new[] { "Code", "Libelle", "Adresse" }, "Libelle", out businessResult);
        }

        public List<MvtComptaMatNature> ChargerListeMvtComptaMatNature(out BusinessResult businessResult)
        {
            return ChargerListe<MvtComptaMatNature>("GCComptaMat.MvtComptaMatNature", IdLibelle, "Libelle", out businessResult);
        }

        public List<RevendicCru> ChargerListeRevendicCru(out BusinessResult businessResult)
        {
            return ChargerListe<RevendicCru>("GCComptaMat.RevendicCru", IdLibelle, "Libelle", out businessResult);
        }

        public List<ZoneViticole> ChargerListeZoneViticole(out BusinessResult businessResult)
        {
            return ChargerListe<ZoneViticole>("GCComptaMat.ZoneViticole", IdLibelle, "Libelle", out businessResult);
        }

        private static List<T> ChargerListe<T>(string table, string[] proprietes, string ordre, out BusinessResult businessResult) where T : new()
        {
            var resultat = new BusinessResult();
            var liste = new List<T>();
            using (var session = new GCDataAccessSession(resultat, typeof(ReferentielComptaMatService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Format("SELECT {0} FROM {1} ORDER BY {2}",
                    LectureParametre.Colonnes<T>(proprietes, ""), table, ordre)))
                {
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
            businessResult = resultat;
            return liste;
        }
    }

    public partial interface IEntrFiscService
    {
        [OperationContract]
        List<EntrFiscLookup> ChargerListeEntrFiscLookup(out BusinessResult businessResult);
    }

    public partial class EntrFiscService
    {
        /// <summary>The domain's bonded warehouses as the lookups show them: numbers, address name and town, seals in use.</summary>
        public List<EntrFiscLookup> ChargerListeEntrFiscLookup(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            List<EntrFiscLookup> liste = EntrFiscDAL.ChargerListeEntrFisc(businessResult).Select(e => new EntrFiscLookup
            {
                Id = e.Id,
                NrCVI = e.NrCVI,
                NrAccise = e.NrAccise,
                RaisonSociale = e.AdressePostale == null ? null : e.AdressePostale.Nom,
                CodePostal = e.AdressePostale == null ? null : e.AdressePostale.CodePostal,
                Ville = e.AdressePostale == null ? null : e.AdressePostale.Ville,
                CapsBanal = e.CapsBanalUtilisee,
                CapsBanac = e.CapsBanacUtilisee,
                CapsPerso = e.CapsPersoUtilisee,
                ModePaieCapsBanal = e.ModePaieCapsBanal,
                ModePaieCapsPerso = e.ModePaieCapsPerso,
            }).ToList();
            liste.ForEach(l => l.DescriptionEntrFisc = EntrFiscRules.EntrFiscLib(l));
            return liste;
        }
    }
}
