// Missing from the first commit, written from its caller (DematerialisationRules.ConvertirAideDRMDematDetailEnDRMBalanceIteration,
// part 004, run by ImpressionDRMService on the server as part 005's print module runs it on the client): the lookups the
// conversion of a movement line into a DRM balance line asks for, read on the server: the declaration (ImpressionDRMDAL), the
// products (ProduitService), the wine types (VinAlcService), and by parameterised SQL the vintages (GCComptaMat.Millesime, by
// domain, as MillesimeService writes them), the derived products and the INAO appellations, denominations and products
// (GCComptaMat.ProduitDerive, INAOAppellation, INAODenomination, INAOProduit, by id, as the other readers join them). No file
// shows where the countries are kept on the server: chosen, GCCommon.Pays (Id, Libelle, DateEntreeUE, DatesortieUE), the
// columns of the Pays entity. A lookup the conversion reads without checking (vintage, derived product) is an error when
// its row is missing.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    internal class ImpressionDRMDematFournisseur : IDematerialisationProvider
    {
        /// <summary>The message of a row the conversion needs and the base does not hold.</summary>
        internal const string ElementIntrouvable = "ComptaMat.Declarations.Erreur.ImpressionDRM.ElementIntrouvable";

        private List<TypeVinAlc> _typesVinAlc;

        public BusinessResult<Millesime> DonnerMillesime(Guid millesimeId)
        {
            return Lire("SELECT Id, Code FROM GCComptaMat.Millesime WHERE DomaineId = @DOMAINEID AND Id = @ID", millesimeId, true,
                l => new Millesime { Id = l.LitDataReader<Guid>("Id"), Code = l.LitDataReader<string>("Code") });
        }

        public BusinessResult<DRM> DonnerDRM(Guid dRMId)
        {
            var resultat = new BusinessResult<DRM>();
            resultat.Value = ImpressionDRMDAL.ChargerDRMParId(dRMId, resultat);
            return resultat;
        }

        public BusinessResult<Pays> DonnerPaysOrigine(string paysId)
        {
            return Lire("SELECT Id, Libelle, DateEntreeUE, DatesortieUE FROM GCCommon.Pays WHERE Id = @ID", paysId, false,
                l => new Pays { Id = l.LitDataReader<string>("Id"), Libelle = l.LitDataReader<string>("Libelle"),
                    DateEntreeUE = l.LitDataReader<DateTime?>("DateEntreeUE"), DatesortieUE = l.LitDataReader<DateTime?>("DatesortieUE") });
        }

        public BusinessResult<string> DonnerProduitLibelle(Guid produitId)
        {
            return DonnerProduit(produitId, p => p.LibCourt);
        }

        public BusinessResult<string> DonnerProduitCode(Guid produitId)
        {
            return DonnerProduit(produitId, p => p.Code);
        }

        public BusinessResult<ProduitDerive> DonnerProduitDerive(string produitDeriveId)
        {
            return Lire("SELECT Id, Libelle FROM GCComptaMat.ProduitDerive WHERE Id = @ID", produitDeriveId, true,
                l => new ProduitDerive { Id = l.LitDataReader<string>("Id"), Libelle = l.LitDataReader<string>("Libelle") });
        }

        public BusinessResult<TypeVinAlc> DonnerTypeVinAlc(int typeVinAlcId)
        {
            var resultat = new BusinessResult<TypeVinAlc>();
            if (_typesVinAlc == null)
            {
                BusinessResult br;
                _typesVinAlc = new VinAlcService().ChargerListeTypeVinAlc(out br);
                resultat.Merge(br);
                if (!resultat.IsSuccess)
                {
                    _typesVinAlc = null;
                    return resultat;
                }
            }
            resultat.Value = _typesVinAlc.FirstOrDefault(t => t.Id == typeVinAlcId);
            if (resultat.Value == null)
            {
                resultat.AddError(BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoRegistre, ElementIntrouvable, typeVinAlcId);
            }
            return resultat;
        }

        public BusinessResult<INAOAppellation> DonnerINAOAppellation(int iNAOAppellationId)
        {
            return Lire("SELECT Id, Libelle FROM GCComptaMat.INAOAppellation WHERE Id = @ID", iNAOAppellationId, false,
                l => new INAOAppellation { Id = l.LitDataReader<int>("Id"), Libelle = l.LitDataReader<string>("Libelle") });
        }

        public BusinessResult<INAODenomination> DonnerINAODenomination(int iNAODenominationId)
        {
            return Lire("SELECT Id, Libelle FROM GCComptaMat.INAODenomination WHERE Id = @ID", iNAODenominationId, false,
                l => new INAODenomination { Id = l.LitDataReader<int>("Id"), Libelle = l.LitDataReader<string>("Libelle") });
        }

        public BusinessResult<INAOProduit> DonnerINAOProduit(int iNAOProduitId)
        {
            return Lire("SELECT Id, Libelle FROM GCComptaMat.INAOProduit WHERE Id = @ID", iNAOProduitId, false,
                l => new INAOProduit { Id = l.LitDataReader<int>("Id"), Libelle = l.LitDataReader<string>("Libelle") });
        }

        private static BusinessResult<string> DonnerProduit(Guid produitId, Func<GestionCom.Produits.Produit, string> valeur)
        {
            var resultat = new BusinessResult<string>();
            BusinessResult br;
            GestionCom.Produits.Produit produit = (GestionCom.Produits.ProduitService.ChargerListeProduit(new List<Guid> { produitId }, out br) ?? new List<GestionCom.Produits.Produit>()).FirstOrDefault();
            resultat.Merge(br);
            resultat.Value = produit != null ? valeur(produit) : null;
            return resultat;
        }

        private static BusinessResult<T> Lire<T>(string sql, object id, bool obligatoire, Func<DataAccessReaderResult, T> lire) where T : class
        {
            var resultat = new BusinessResult<T>();
            using (var session = new GCDataAccessSession(resultat, typeof(ImpressionDRMDematFournisseur)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    if (sql.Contains("@DOMAINEID"))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    }
                    command.SetParam("ID", id);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        resultat.Value = lecteur.Read() ? lire(lecteur) : null;
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            if (resultat.IsSuccess && resultat.Value == null && obligatoire)
            {
                resultat.AddError(BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoRegistre, ElementIntrouvable, id);
            }
            return resultat;
        }
    }
}
