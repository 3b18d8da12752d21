// Missing from the first commit, written from its callers (part 005's INAO list and its appellation, denomination and product
// lookups): the INAO reference tree of wine types, appellations, denominations and products, read from the GCComptaMat tables
// of the entities' names (the columns ParametreComptaMatDataProviderService reads: an appellation's TypeVinAlcId and
// QualiteAlcId, a denomination's InaoAppelationId, a product's InaoDenominationId; a wine type's Id, Libelle,
// CategPdtImposableId, Codification). Values are passed as parameters. No file shows which appellations a production commune
// has: chosen, the table GCComptaMat.INAOAppellationCommune (INAOAppellationId, CodeInsee) links an appellation to the INSEE
// codes of its communes; the denominations and products of communes are those of their appellations. A filter keeps the
// types, appellations, denominations and products whose label contains it, with the branches that lead to them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IVinAlcService
    {
        [OperationContract]
        List<TypeVinAlc> ChargerListeTypeVinAlc(out BusinessResult businessResult);

        [OperationContract]
        List<INAOAppellation> ChargerListeAppellationParTypeVin(int typeVinAlcId, string qualiteAlcId, out BusinessResult businessResult);

        [OperationContract]
        List<INAOAppellation> ChargerListeAppellationSuivantTypeVinAlcEtCommunesProduction(int typeVinAlcId, string qualiteAlcId, List<CommuneProduction> communesProduction, out BusinessResult businessResult);

        [OperationContract]
        List<INAODenomination> ChargerListeDenominationsSuivantINAOAppellation(int inaoAppellationId, out BusinessResult businessResult);

        [OperationContract]
        List<INAODenomination> ChargerListeDenominationsSuivantAppellationCommunesProduction(int inaoAppellationId, List<CommuneProduction> communesProduction, out BusinessResult businessResult);

        [OperationContract]
        List<INAODenomination> ChargerListeDenominationsEtProduitsSuivantINAOAppellation(int inaoAppellationId, out BusinessResult businessResult);

        [OperationContract]
        List<INAOProduit> ChargerListeProduitsSuivantDenomination(int inaoDenominationId, out BusinessResult businessResult);

        [OperationContract]
        List<INAOProduit> ChargerListeProduitsSuivantDenominationCommunesProduction(int inaoDenominationId, List<CommuneProduction> communesProduction, out BusinessResult businessResult);

        [OperationContract]
        List<TypeVinAlc> ChargerListeINAOSuivantFiltre(TypeVinAlcFiltre filtre, out BusinessResult businessResult);

        [OperationContract]
        List<TypeVinAlc> ChargerListeTypVinAlcAppDenoProduitSuivantCommunesProduction(string qualiteAlcId, List<CommuneProduction> communesProduction, string filtre, out BusinessResult businessResult);
    }

    public partial class VinAlcService
    {
        private static readonly string[] ColonnesTypeVinAlc = { "Id", "Libelle", "CategPdtImposableId", "Codification" };
        private static readonly string[] ColonnesAppellation = { "Id", "Libelle", "Reference", "TypeVinAlcId", "QualiteAlcId", "EBacchusId", "EstSoumisDelaiCommercialisation" };
        private static readonly string[] ColonnesDenomination = { "Id", "Libelle", "InaoAppelationId" };
        private static readonly string[] ColonnesProduit = { "Id", "CodeInterprofession", "CouleurId", "InaoDenominationId", "InaoProduitVarianteVariante", "Libelle", "RevendicationCruId", "ZoneViticoleId" };

        /// <summary>The appellations linked to one of the communes' INSEE codes (chosen table).</summary>
        private const string AppellationsDesCommunes = "SELECT AC.INAOAppellationId FROM GCComptaMat.INAOAppellationCommune AC WHERE AC.CodeInsee IN ({0})";

        public List<TypeVinAlc> ChargerListeTypeVinAlc(out BusinessResult businessResult)
        {
            return LireINAO<TypeVinAlc>("GCComptaMat.TypeVinAlc", ColonnesTypeVinAlc, "1 = 1", null, out businessResult);
        }

        public List<INAOAppellation> ChargerListeAppellationParTypeVin(int typeVinAlcId, string qualiteAlcId, out BusinessResult businessResult)
        {
            return LireINAO<INAOAppellation>("GCComptaMat.INAOAppellation", ColonnesAppellation, "TypeVinAlcId = @TYPEVINALCID AND (@QUALITEALCID IS NULL OR QualiteAlcId = @QUALITEALCID)",
                c => { c.SetParam("TYPEVINALCID", typeVinAlcId); c.SetParam("QUALITEALCID", (object)qualiteAlcId ?? DBNull.Value); }, out businessResult);
        }

        public List<INAOAppellation> ChargerListeAppellationSuivantTypeVinAlcEtCommunesProduction(int typeVinAlcId, string qualiteAlcId, List<CommuneProduction> communesProduction, out BusinessResult businessResult)
        {
            List<string> codes = CodesInsee(communesProduction);
            if (codes.Count == 0)
            {
                businessResult = new BusinessResult();
                return new List<INAOAppellation>();
            }
            return LireINAO<INAOAppellation>("GCComptaMat.INAOAppellation", ColonnesAppellation,
                "TypeVinAlcId = @TYPEVINALCID AND (@QUALITEALCID IS NULL OR QualiteAlcId = @QUALITEALCID) AND Id IN (" + string.Format(AppellationsDesCommunes, ParametresInsee(codes)) + ")",
                c => { c.SetParam("TYPEVINALCID", typeVinAlcId); c.SetParam("QUALITEALCID", (object)qualiteAlcId ?? DBNull.Value); PasserInsee(c, codes); }, out businessResult);
        }

        public List<INAODenomination> ChargerListeDenominationsSuivantINAOAppellation(int inaoAppellationId, out BusinessResult businessResult)
        {
            return LireINAO<INAODenomination>("GCComptaMat.INAODenomination", ColonnesDenomination, "InaoAppelationId = @APPELLATIONID",
                c => c.SetParam("APPELLATIONID", inaoAppellationId), out businessResult);
        }

        public List<INAODenomination> ChargerListeDenominationsSuivantAppellationCommunesProduction(int inaoAppellationId, List<CommuneProduction> communesProduction, out BusinessResult businessResult)
        {
            List<string> codes = CodesInsee(communesProduction);
            if (codes.Count == 0)
            {
                businessResult = new BusinessResult();
                return new List<INAODenomination>();
            }
            return LireINAO<INAODenomination>("GCComptaMat.INAODenomination", ColonnesDenomination,
                "InaoAppelationId = @APPELLATIONID AND InaoAppelationId IN (" + string.Format(AppellationsDesCommunes, ParametresInsee(codes)) + ")",
                c => { c.SetParam("APPELLATIONID", inaoAppellationId); PasserInsee(c, codes); }, out businessResult);
        }

        public List<INAODenomination> ChargerListeDenominationsEtProduitsSuivantINAOAppellation(int inaoAppellationId, out BusinessResult businessResult)
        {
            List<INAODenomination> denominations = ChargerListeDenominationsSuivantINAOAppellation(inaoAppellationId, out businessResult);
            if (!businessResult.IsSuccess || denominations.Count == 0)
            {
                return denominations;
            }
            BusinessResult brProduits;
            List<INAOProduit> produits = LireINAO<INAOProduit>("GCComptaMat.INAOProduit", ColonnesProduit,
                "InaoDenominationId IN (SELECT Id FROM GCComptaMat.INAODenomination WHERE InaoAppelationId = @APPELLATIONID)",
                c => c.SetParam("APPELLATIONID", inaoAppellationId), out brProduits);
            businessResult.Merge(brProduits);
            foreach (INAODenomination denomination in denominations)
            {
                denomination.Produits.AddRange(produits.Where(p => p.InaoDenominationId == denomination.Id));
            }
            return denominations;
        }

        public List<INAOProduit> ChargerListeProduitsSuivantDenomination(int inaoDenominationId, out BusinessResult businessResult)
        {
            return LireINAO<INAOProduit>("GCComptaMat.INAOProduit", ColonnesProduit, "InaoDenominationId = @DENOMINATIONID",
                c => c.SetParam("DENOMINATIONID", inaoDenominationId), out businessResult);
        }

        public List<INAOProduit> ChargerListeProduitsSuivantDenominationCommunesProduction(int inaoDenominationId, List<CommuneProduction> communesProduction, out BusinessResult businessResult)
        {
            List<string> codes = CodesInsee(communesProduction);
            if (codes.Count == 0)
            {
                businessResult = new BusinessResult();
                return new List<INAOProduit>();
            }
            return LireINAO<INAOProduit>("GCComptaMat.INAOProduit", ColonnesProduit,
                "InaoDenominationId = @DENOMINATIONID AND InaoDenominationId IN (SELECT D.Id FROM GCComptaMat.INAODenomination D WHERE D.InaoAppelationId IN ("
                + string.Format(AppellationsDesCommunes, ParametresInsee(codes)) + "))",
                c => { c.SetParam("DENOMINATIONID", inaoDenominationId); PasserInsee(c, codes); }, out businessResult);
        }

        public List<TypeVinAlc> ChargerListeINAOSuivantFiltre(TypeVinAlcFiltre filtre, out BusinessResult businessResult)
        {
            filtre = filtre ?? new TypeVinAlcFiltre();
            return ChargerArbre(filtre.QualiteAlcId, null, filtre.LibelleContient, out businessResult);
        }

        public List<TypeVinAlc> ChargerListeTypVinAlcAppDenoProduitSuivantCommunesProduction(string qualiteAlcId, List<CommuneProduction> communesProduction, string filtre, out BusinessResult businessResult)
        {
            List<string> codes = CodesInsee(communesProduction);
            if (codes.Count == 0)
            {
                businessResult = new BusinessResult();
                return new List<TypeVinAlc>();
            }
            return ChargerArbre(qualiteAlcId, codes, filtre, out businessResult);
        }

        /// <summary>
        /// The tree of types, appellations (of that quality, of those communes when given), denominations and products; with a
        /// filter, the nodes whose label contains it and the branches leading to them (all below a node that matches).
        /// </summary>
        private List<TypeVinAlc> ChargerArbre(string qualiteAlcId, List<string> codesInsee, string filtre, out BusinessResult businessResult)
        {
            List<TypeVinAlc> types = ChargerListeTypeVinAlc(out businessResult);
            if (!businessResult.IsSuccess)
            {
                return new List<TypeVinAlc>();
            }
            string conditionAppellation = "(@QUALITEALCID IS NULL OR QualiteAlcId = @QUALITEALCID)";
            if (codesInsee != null)
            {
                conditionAppellation += " AND Id IN (" + string.Format(AppellationsDesCommunes, ParametresInsee(codesInsee)) + ")";
            }
            BusinessResult br;
            List<INAOAppellation> appellations = LireINAO<INAOAppellation>("GCComptaMat.INAOAppellation", ColonnesAppellation, conditionAppellation,
                c => { c.SetParam("QUALITEALCID", (object)qualiteAlcId ?? DBNull.Value); if (codesInsee != null) PasserInsee(c, codesInsee); }, out br);
            businessResult.Merge(br);
            List<INAODenomination> denominations = LireINAO<INAODenomination>("GCComptaMat.INAODenomination", ColonnesDenomination, "1 = 1", null, out br);
            businessResult.Merge(br);
            List<INAOProduit> produits = LireINAO<INAOProduit>("GCComptaMat.INAOProduit", ColonnesProduit, "1 = 1", null, out br);
            businessResult.Merge(br);
            if (!businessResult.IsSuccess)
            {
                return new List<TypeVinAlc>();
            }

            bool filtrer = !string.IsNullOrWhiteSpace(filtre);
            Func<string, bool> contient = libelle => !filtrer || (libelle != null && libelle.IndexOf(filtre.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0);
            var resultat = new List<TypeVinAlc>();
            foreach (TypeVinAlc type in types)
            {
                bool typeRetenu = contient(type.Libelle);
                foreach (INAOAppellation appellation in appellations.Where(a => a.TypeVinAlcId == type.Id))
                {
                    bool appellationRetenue = typeRetenu || contient(appellation.Libelle);
                    foreach (INAODenomination denomination in denominations.Where(d => d.InaoAppelationId == appellation.Id))
                    {
                        bool denominationRetenue = appellationRetenue || contient(denomination.Libelle);
                        denomination.Produits.AddRange(produits.Where(p => p.InaoDenominationId == denomination.Id && (denominationRetenue || contient(p.Libelle))));
                        if (denominationRetenue || denomination.Produits.Count > 0)
                        {
                            appellation.Denominations.Add(denomination);
                        }
                    }
                    if (appellationRetenue || appellation.Denominations.Count > 0)
                    {
                        type.Appellations.Add(appellation);
                    }
                }
                if ((typeRetenu && codesInsee == null) || type.Appellations.Count > 0)
                {
                    resultat.Add(type);
                }
            }
            return resultat;
        }

        private static List<string> CodesInsee(List<CommuneProduction> communesProduction)
        {
            return (communesProduction ?? new List<CommuneProduction>()).Where(c => !string.IsNullOrEmpty(c.CodeInsee)).Select(c => c.CodeInsee).Distinct().ToList();
        }

        private static string ParametresInsee(List<string> codes)
        {
            return string.Join(", ", codes.Select((c, i) => "@INSEE" + i));
        }

        private static void PasserInsee(DataAccessCommand command, List<string> codes)
        {
            for (int i = 0; i < codes.Count; i++)
            {
                command.SetParam("INSEE" + i, codes[i]);
            }
        }

        /// <summary>The rows of the table that meet the condition, ordered by label, one member per column.</summary>
        private static List<T> LireINAO<T>(string table, string[] colonnes, string condition, Action<DataAccessCommand> parametres, out BusinessResult businessResult) where T : new()
        {
            businessResult = new BusinessResult();
            var liste = new List<T>();
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Format("SELECT {0} FROM {1} WHERE {2} ORDER BY Libelle",
                    LectureParametre.Colonnes<T>(colonnes, ""), table, condition)))
                {
                    if (parametres != null)
                    {
                        parametres(command);
                    }
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            liste.Add(LectureParametre.Lire<T>(lecteur, colonnes));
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
