// Missing from the first commit, written from its caller (part 015's JustifGcComptaMatTraitement, through the contract
// IImpressionDRMService of part 004): the excise (ComptaMat) side of the justification of the GC stock. The GC stock is
// loaded by the client; this gives the excise lines it is matched with, read from the excise movements of the fiscal
// warehouse (GCComptaMat.MvtComptaMatDetail within GCComptaMat.MvtComptaMat), articles or capsules as the print asks
// (capsule movements are those of type CA):
// - the stock at a date (stockADate): the movements up to that date summed by product, duty status, fiscal state,
//   vintage, degree, container, capsule type and colour, centilisation and register; the entries and exits kept apart
//   (effective volume, and pure alcohol = volume x degree / 100), the quantity signed (entries less exits);
// - the movements of a period: one line each, with its date, nature, reference, direction and the month of its DRM.
// Chosen, as no file shows the query: a movement "recoupé" is one already taken on a DRM (its DRMId set), so "recoupement
// uniquement" keeps those and "exclu" leaves them out; the fiscal states ticked (CRD C, neutral N, none U) narrow the lines
// when the selection is asked; the entries or the exits are left out of the movements when unticked. The excise stock is
// cumulative from the warehouse's first movement: the fiscal year and the bottled-stock setting (stockPhyBtParFisca) take
// no part in the query.
using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class ImpressionDRMService
    {
        public void ChargerDRMJustificatifGcComptaMat(DeclarationCst.ImpressionsDRMEnum impression, bool stockADate, ExoComptaMat exoComptaNegociant,
            Guid entrFiscId, DateTime? dtDebut, DateTime dtFin, bool recoupementUniquement, bool recoupementExclu, bool stockPhyBtParFisca,
            List<Guid> listeVinAlc, List<Guid> listeIds, string detentionDroitCode, bool selectionEtatFiscal, bool etatFiscalCRD,
            bool etatFiscalNeutre, bool etatFiscalAucun, bool? mvtEntree, bool? mvtSortie,
            out List<DRMBalanceIterationBALAN> iterations, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            iterations = new List<DRMBalanceIterationBALAN>();

            bool capsules = impression == DeclarationCst.ImpressionsDRMEnum.DRM_ColCalculStockCapsuleGcComptaMat
                || impression == DeclarationCst.ImpressionsDRMEnum.DRM_ColMvtStockCapsuleGcComptaMat;
            var parametres = new Dictionary<string, object>();
            parametres["DOMAINEID"] = GCService.RenvoyerDomaine();
            parametres["ENTRFISCID"] = entrFiscId;
            parametres["DTFIN"] = dtFin;
            parametres["ENTREE"] = StockCst.MvtStockSensCode.Entree;
            parametres["TYPECAPSULE"] = ParametreCst.MvtComptaMatType.Capsule.GetDataValue();

            var filtre = new StringBuilder();
            filtre.Append(" WHERE MD.DomaineId = @DOMAINEID AND MD.EntrFiscId = @ENTRFISCID AND MD.Dt <= @DTFIN");
            filtre.Append(capsules ? " AND MD.TypeMvtId = @TYPECAPSULE" : " AND MD.TypeMvtId <> @TYPECAPSULE");
            if (dtDebut.HasValue)
            {
                filtre.Append(" AND MD.Dt >= @DTDEBUT");
                parametres["DTDEBUT"] = dtDebut.Value;
            }
            if (recoupementUniquement)
            {
                filtre.Append(" AND MD.DRMId IS NOT NULL");
            }
            if (recoupementExclu)
            {
                filtre.Append(" AND MD.DRMId IS NULL");
            }
            AjouterListe(filtre, parametres, "MD.VinAlcId", "VINALC", listeVinAlc);
            AjouterListe(filtre, parametres, "MD.ProduitId", "PRODUIT", listeIds);
            if (!string.IsNullOrEmpty(detentionDroitCode))
            {
                filtre.Append(" AND MD.DetentionDroitId = @DETENTIONDROIT");
                parametres["DETENTIONDROIT"] = detentionDroitCode;
            }
            if (selectionEtatFiscal)
            {
                var etats = new List<string>();
                if (etatFiscalCRD) etats.Add(ParametreCst.EtatFiscalLogeCode.SousCRD);
                if (etatFiscalNeutre) etats.Add(ParametreCst.EtatFiscalLogeCode.Neutre);
                if (etatFiscalAucun) etats.Add(ParametreCst.EtatFiscalLogeCode.Aucun);
                if (etats.Count == 0)
                {
                    filtre.Append(" AND 1 = 0");
                }
                else
                {
                    filtre.Append(" AND MD.EtatFiscalLogeId IN (");
                    for (int i = 0; i < etats.Count; i++)
                    {
                        filtre.Append(i == 0 ? "@ETATFISCAL" : ", @ETATFISCAL").Append(i);
                        parametres["ETATFISCAL" + i] = etats[i];
                    }
                    filtre.Append(")");
                }
            }
            if (!stockADate && mvtEntree == false)
            {
                filtre.Append(" AND MD.MvtComptaMatSensId <> @ENTREE");
            }
            if (!stockADate && mvtSortie == false)
            {
                filtre.Append(" AND MD.MvtComptaMatSensId = @ENTREE");
            }

            const string jointures =
                " FROM GCComptaMat.MvtComptaMatDetail MD"
                + " INNER JOIN GCComptaMat.MvtComptaMat M ON M.DomaineId = MD.DomaineId AND M.Id = MD.MvtComptaMatId"
                + " LEFT JOIN GCGestCom.Produit P ON P.DomaineId = MD.DomaineId AND P.Id = MD.ProduitId"
                + " LEFT JOIN GCComptaMat.Millesime MI ON MI.DomaineId = MD.DomaineId AND MI.Id = MD.MillesimeId";
            const string cles = "MD.TypeMvtId, MD.DetentionDroitId, MD.EtatFiscalLogeId, MD.VinAlcId, MD.ProduitId, P.Code, MD.Centilisation, MI.Code,"
                + " MD.Degre, MD.TypeContenantId, MD.TypeCapsuleId, MD.CouleurCapsuleId, MD.RegistreId";
            const string colonnes = "MD.TypeMvtId AS TypeMvtId, MD.DetentionDroitId AS DetentionDroitId, MD.EtatFiscalLogeId AS EtatFiscalLogeId,"
                + " MD.VinAlcId AS VinAlcId, MD.ProduitId AS ProduitId, P.Code AS ProduitCode, MD.Centilisation AS Centilisation, MI.Code AS Millesime,"
                + " MD.Degre AS Degre, MD.TypeContenantId AS TypeContenantId, MD.TypeCapsuleId AS TypeCapsuleId, MD.CouleurCapsuleId AS CouleurCapsuleId,"
                + " MD.RegistreId AS RegistreId";

            string requete;
            if (stockADate)
            {
                requete = "SELECT " + colonnes + ","
                    + " SUM(CASE WHEN MD.MvtComptaMatSensId = @ENTREE THEN MD.Quantite ELSE -MD.Quantite END) AS Quantite,"
                    + " SUM(CASE WHEN MD.MvtComptaMatSensId = @ENTREE THEN MD.Volume ELSE 0 END) AS VolEffEntree,"
                    + " SUM(CASE WHEN MD.MvtComptaMatSensId = @ENTREE THEN 0 ELSE MD.Volume END) AS VolEffSortie,"
                    + " SUM(CASE WHEN MD.MvtComptaMatSensId = @ENTREE THEN MD.Volume * MD.Degre / 100 ELSE 0 END) AS VolAPEntree,"
                    + " SUM(CASE WHEN MD.MvtComptaMatSensId = @ENTREE THEN 0 ELSE MD.Volume * MD.Degre / 100 END) AS VolAPSortie"
                    + jointures + filtre + " GROUP BY " + cles + " ORDER BY P.Code, MI.Code";
            }
            else
            {
                requete = "SELECT " + colonnes + ", MD.MvtComptaMatId AS MvtComptaMatId, MD.Dt AS Dt, MD.MvtComptaMatNatureId AS NatureMvt,"
                    + " MD.Reference AS ReferencePiece, MD.MvtComptaMatSensId AS Sens, D.MoisDeclaration AS MoisDRM,"
                    + " CASE WHEN MD.MvtComptaMatSensId = @ENTREE THEN MD.Quantite ELSE -MD.Quantite END AS Quantite,"
                    + " CASE WHEN MD.MvtComptaMatSensId = @ENTREE THEN MD.Volume ELSE 0 END AS VolEffEntree,"
                    + " CASE WHEN MD.MvtComptaMatSensId = @ENTREE THEN 0 ELSE MD.Volume END AS VolEffSortie,"
                    + " CASE WHEN MD.MvtComptaMatSensId = @ENTREE THEN MD.Volume * MD.Degre / 100 ELSE 0 END AS VolAPEntree,"
                    + " CASE WHEN MD.MvtComptaMatSensId = @ENTREE THEN 0 ELSE MD.Volume * MD.Degre / 100 END AS VolAPSortie"
                    + jointures + " LEFT JOIN GCComptaMat.DRM D ON D.DomaineId = MD.DomaineId AND D.Id = MD.DRMId"
                    + filtre + " ORDER BY MD.Dt, MD.MvtComptaMatId";
            }

            using (var session = new GCDataAccessSession(businessResult, typeof(ImpressionDRMService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    foreach (KeyValuePair<string, object> parametre in parametres)
                    {
                        command.SetParam(parametre.Key, parametre.Value);
                    }
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        int ordre = 0;
                        while (lecteur.Read())
                        {
                            iterations.Add(LireLigneJustificatif(lecteur, stockADate, ordre++));
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>Adds "AND colonne IN (@P0, @P1...)" for a list that is given and not empty.</summary>
        private static void AjouterListe(StringBuilder filtre, Dictionary<string, object> parametres, string colonne, string prefixe, List<Guid> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return;
            }
            filtre.Append(" AND ").Append(colonne).Append(" IN (");
            for (int i = 0; i < ids.Count; i++)
            {
                filtre.Append(i == 0 ? "@" : ", @").Append(prefixe).Append(i);
                parametres[prefixe + i] = ids[i];
            }
            filtre.Append(")");
        }

        private static DRMBalanceIterationBALAN LireLigneJustificatif(DataAccessReaderResult lecteur, bool stockADate, int ordre)
        {
            var ligne = new DRMBalanceIterationBALAN
            {
                OrdreTri = ordre,
                TypeMvtProduit = lecteur.LitDataReader<string>("TypeMvtId", null),
                DetentionDroit = lecteur.LitDataReader<string>("DetentionDroitId", null),
                EtatFiscal = lecteur.LitDataReader<string>("EtatFiscalLogeId", null),
                VinAlcId = lecteur.LitDataReader<Guid?>("VinAlcId", null),
                ProduitId = lecteur.LitDataReader<Guid?>("ProduitId", null),
                ProduitCode = lecteur.LitDataReader<string>("ProduitCode", null),
                Centilisation = lecteur.LitDataReader<decimal>("Centilisation", 0m),
                Millesime = lecteur.LitDataReader<string>("Millesime", null),
                Degre = lecteur.LitDataReader<double>("Degre", 0d),
                TypeContenant = lecteur.LitDataReader<string>("TypeContenantId", null),
                Couleur = lecteur.LitDataReader<string>("CouleurCapsuleId", null),
                Quantite = lecteur.LitDataReader<double>("Quantite", 0d),
                VolEffEntree = lecteur.LitDataReader<decimal>("VolEffEntree", 0m),
                VolEffSortie = lecteur.LitDataReader<decimal>("VolEffSortie", 0m),
                VolAPEntree = lecteur.LitDataReader<decimal>("VolAPEntree", 0m),
                VolAPSortie = lecteur.LitDataReader<decimal>("VolAPSortie", 0m)
            };
            ParametreCst.TypeCapsuleEnum typeCapsule;
            if (EnumHelper.Parse(lecteur.LitDataReader<string>("TypeCapsuleId", null), out typeCapsule))
            {
                ligne.TypeCapsule = typeCapsule;
            }
            ParametreCst.Registre registre;
            if (EnumHelper.Parse(lecteur.LitDataReader<string>("RegistreId", null), out registre))
            {
                ligne.RegistreId = registre;
            }
            if (!stockADate)
            {
                ligne.MvtComptaMatId = lecteur.LitDataReader<Guid?>("MvtComptaMatId", null);
                ligne.Dt = lecteur.LitDataReader<DateTime>("Dt", DateTime.MinValue);
                ligne.NatureMvt = lecteur.LitDataReader<string>("NatureMvt", null);
                ligne.ReferencePiece = lecteur.LitDataReader<string>("ReferencePiece", null);
                ligne.Sens = lecteur.LitDataReader<string>("Sens", null);
                ligne.MoisDRM = lecteur.LitDataReader<DateTime?>("MoisDRM", null);
            }
            return ligne;
        }
    }
}
