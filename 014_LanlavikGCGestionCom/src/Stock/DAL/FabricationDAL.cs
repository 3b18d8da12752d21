// Missing from the first commit, written from its callers (FabricationService, PmpaService): the manufacturing runs in
// GCGestCom.Fabrication (its ProduitFabriqueId column read by MvtStockDAL) and their supplies in GCGestCom.FabricationFourniture.
// No file shows the other columns: chosen the entities' property names, the manufactured product's as ProduitFabrique<Name>.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static class FabricationDAL
    {
        private const string Table = "GCGestCom.Fabrication";
        private const string TableFourniture = "GCGestCom.FabricationFourniture";

        private static readonly string[] Colonnes =
        {
            "Id", "SocieteId", "DepotId", "EmplacementId", "Dt", "DtSysteme", "Commentaire", "NrPiece", "MvtStockId", "MvtComptaMatId",
            "NomenclatureId", "QtFabriquee", "PuFabrique", "VolFabrique", "Pertes", "PoidsFabrique", "VolAlcPur", "ClientId"
        };

        private static readonly string[] ColonnesProduit = { "Id", "CondiId", "EtatFiscalId", "LotId", "MillesimeId", "CuveeId", "UniteStockId", "DetentionDroitId", "Degre" };

        private static readonly string[] ColonnesFourniture =
        {
            "Id", "FabricationId", "ProduitId", "MillesimeId", "CuveeId", "CondiId", "EtatFiscalLogeId", "DetentionDroitId", "UniteStockId", "LotId",
            "DepotId", "EmplacementId", "QtUtilisee", "Pmpa", "VolUtilise", "PoidsUtilise", "VolAlcPur", "QtDispo", "Degre", "FournisseurId"
        };

        private static readonly Dictionary<string, string> NomsColonnesProduit = ColonnesProduit.ToDictionary(c => c, c => "ProduitFabrique" + c);

        public static bool ExisterFabrication(Guid id, BusinessResult gestionErreurs)
        {
            using (var session = new GCDataAccessSession(gestionErreurs, typeof(FabricationDAL)))
            {
                bool existe = Convert.ToInt32(EntiteSql.Scalaire(session, "SELECT COUNT(1) FROM " + Table + " WHERE DomaineId = @DOMAINEID AND Id = @ID",
                    EntiteSql.P("Id", id))) > 0;
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
                return existe;
            }
        }

        /// <summary>Writes the run and its supplies (an empty id is given a new one).</summary>
        public static void Ajouter(Fabrication fabrication, BusinessResult gestionErreurs)
        {
            if (GuidHelper.IsNullOrEmpty(fabrication.Id))
            {
                fabrication.Id = Guid.NewGuid();
            }
            using (var session = new GCDataAccessSession(gestionErreurs, typeof(FabricationDAL)))
            {
                EntiteSql.Inserer(session, Table, ValeursEntete(fabrication));
                AjouterFournitures(session, fabrication);
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>Rewrites the run; its supplies are replaced by the run's list.</summary>
        public static void Modifier(Fabrication fabrication, BusinessResult gestionErreurs)
        {
            using (var session = new GCDataAccessSession(gestionErreurs, typeof(FabricationDAL)))
            {
                EntiteSql.Modifier(session, Table, ValeursEntete(fabrication));
                EntiteSql.Executer(session, "DELETE FROM " + TableFourniture + " WHERE DomaineId = @DOMAINEID AND FabricationId = @ID", EntiteSql.P("Id", fabrication.Id));
                AjouterFournitures(session, fabrication);
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        public static void SupprimerParId(Guid fabricationId, BusinessResult gestionErreurs)
        {
            using (var session = new GCDataAccessSession(gestionErreurs, typeof(FabricationDAL)))
            {
                EntiteSql.Executer(session, "DELETE FROM " + TableFourniture + " WHERE DomaineId = @DOMAINEID AND FabricationId = @ID; "
                    + "DELETE FROM " + Table + " WHERE DomaineId = @DOMAINEID AND Id = @ID", EntiteSql.P("Id", fabricationId));
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>The run with its supplies (null when it does not exist).</summary>
        public static Fabrication ChargerParId(Guid idACharger, BusinessResult gestionErreurs)
        {
            return Charger(" AND Id = @ID", EntiteSql.P("Id", idACharger), gestionErreurs).FirstOrDefault();
        }

        /// <summary>The runs of these piece numbers, with their supplies.</summary>
        internal static List<Fabrication> ChargerListeParNrPiece(List<int> listeNrPiece, BusinessResult gestionErreurs)
        {
            var liste = new List<Fabrication>();
            foreach (int nrPiece in listeNrPiece.Distinct())
            {
                liste.AddRange(Charger(" AND NrPiece = @NRPIECE", EntiteSql.P("NrPiece", nrPiece), gestionErreurs));
            }
            return liste;
        }

        public static Guid? RenvoyerIdMvtStock(Guid fabricationId, BusinessResult gestionErreurs)
        {
            return AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete("SELECT MvtStockId as Result FROM " + Table + " WHERE DomaineId = @DOMAINEID AND Id = @ID",
                fabricationId, gestionErreurs);
        }

        public static Guid? RenvoyerIdMvtComptaMat(Guid fabricationId, BusinessResult gestionErreurs)
        {
            return AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete("SELECT MvtComptaMatId as Result FROM " + Table + " WHERE DomaineId = @DOMAINEID AND Id = @ID",
                fabricationId, gestionErreurs);
        }

        /// <summary>
        /// Carries the valued prices: the run's unit price on it and on its stock entry line, each supply's PMPA on it and on the
        /// stock exit line of the same product, lot and quantity.
        /// </summary>
        public static void MettreAJourSuiteValorisation(Fabrication fabrication, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(FabricationDAL)))
            {
                MvtStock mvtStock = MvtStockDAL.ChargerMvtStock(fabrication.MvtStockId, br);
                List<MvtStockDetail> details = mvtStock != null && mvtStock.MvtStockDetail != null ? mvtStock.MvtStockDetail : new List<MvtStockDetail>();
                const string majPrix = "UPDATE GCGestCom.MvtStockDetail SET PrixUnitaire = @PRIXUNITAIRE WHERE DomaineId = @DOMAINEID AND Id = @ID";

                EntiteSql.Executer(session, "UPDATE " + Table + " SET PuFabrique = @PUFABRIQUE WHERE DomaineId = @DOMAINEID AND Id = @ID",
                    EntiteSql.P("Id", fabrication.Id, "PuFabrique", fabrication.PuFabrique));
                MvtStockDetail entree = details.FirstOrDefault(d => string.Equals(d.MvtStockSensId, StockCst.MvtStockSensCode.Entree)
                    && d.ProduitId.Equals(fabrication.ProduitFabrique.Id));
                if (entree != null)
                {
                    EntiteSql.Executer(session, majPrix, EntiteSql.P("Id", entree.Id, "PrixUnitaire", fabrication.PuFabrique));
                }

                foreach (FabricationFourniture fourniture in fabrication.Fourniture)
                {
                    EntiteSql.Executer(session, "UPDATE " + TableFourniture + " SET Pmpa = @PMPA WHERE DomaineId = @DOMAINEID AND Id = @ID",
                        EntiteSql.P("Id", fourniture.Id, "Pmpa", fourniture.Pmpa));
                    MvtStockDetail sortie = details.FirstOrDefault(d => string.Equals(d.MvtStockSensId, StockCst.MvtStockSensCode.Sortie)
                        && d.ProduitId.Equals(fourniture.ProduitId) && Equals(d.LotId, fourniture.LotId) && d.Quantite == fourniture.QtUtilisee);
                    if (sortie != null)
                    {
                        EntiteSql.Executer(session, majPrix, EntiteSql.P("Id", sortie.Id, "PrixUnitaire", fourniture.Pmpa));
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        public static BusinessResult PurgerHistoriqueFabricationFourniture(DateTime dtSuppression, Guid societeId)
        {
            var retour = new BusinessResult();
            Purger("DELETE ff FROM " + TableFourniture + " ff INNER JOIN " + Table + " f ON f.DomaineId = ff.DomaineId AND f.Id = ff.FabricationId "
                + "WHERE ff.DomaineId = @DOMAINEID AND f.SocieteId = @SOCIETEID AND f.Dt <= @DTSUP", dtSuppression, societeId, retour);
            return retour;
        }

        /// <summary>The number of runs deleted.</summary>
        public static BusinessResult<int> PurgerHistoriqueFabrication(DateTime dtSuppression, Guid societeId)
        {
            var retour = new BusinessResult<int>();
            retour.Value = Purger("DELETE FROM " + Table + " WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP", dtSuppression, societeId, retour);
            return retour;
        }

        /// <summary>The number of runs PurgerHistoriqueFabrication would delete.</summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            var retour = new BusinessResult<int>();
            using (var session = new GCDataAccessSession(retour, typeof(FabricationDAL)))
            {
                retour.Value = Convert.ToInt32(EntiteSql.Scalaire(session, "SELECT COUNT(1) FROM " + Table
                    + " WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP", EntiteSql.P("SocieteId", societeId, "DtSup", dtSuppression)));
                if (retour.IsSuccess)
                {
                    session.Complete();
                }
            }
            return retour;
        }

        private static int Purger(string sql, DateTime dtSuppression, Guid societeId, BusinessResult retour)
        {
            using (var session = new GCDataAccessSession(retour, typeof(FabricationDAL)))
            {
                int nombre = EntiteSql.Executer(session, sql, EntiteSql.P("SocieteId", societeId, "DtSup", dtSuppression));
                if (retour.IsSuccess)
                {
                    session.Complete();
                }
                return nombre;
            }
        }

        private static List<Fabrication> Charger(string filtre, Dictionary<string, object> parametres, BusinessResult gestionErreurs)
        {
            using (var session = new GCDataAccessSession(gestionErreurs, typeof(FabricationDAL)))
            {
                List<Fabrication> liste = EntiteSql.Lire(session, "SELECT * FROM " + Table + " WHERE DomaineId = @DOMAINEID" + filtre, parametres, lecteur =>
                {
                    Fabrication fabrication = EntiteSql.Renseigner(new Fabrication(), lecteur, Colonnes);
                    EntiteSql.Renseigner(fabrication.ProduitFabrique, lecteur, ColonnesProduit, NomsColonnesProduit);
                    return fabrication;
                });
                foreach (Fabrication fabrication in liste)
                {
                    fabrication.Fourniture.AddRange(EntiteSql.Lire(session, "SELECT * FROM " + TableFourniture + " WHERE DomaineId = @DOMAINEID AND FabricationId = @ID",
                        EntiteSql.P("Id", fabrication.Id), lecteur => EntiteSql.Renseigner(new FabricationFourniture(), lecteur, ColonnesFourniture)));
                }
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
                return liste;
            }
        }

        /// <summary>The run's columns; its system date is the time of the save.</summary>
        private static Dictionary<string, object> ValeursEntete(Fabrication fabrication)
        {
            fabrication.DtSysteme = DateTime.Now;
            Dictionary<string, object> valeurs = EntiteSql.Valeurs(fabrication, Colonnes);
            foreach (string propriete in ColonnesProduit)
            {
                valeurs[NomsColonnesProduit[propriete]] = typeof(StockProduit).GetProperty(propriete).GetValue(fabrication.ProduitFabrique);
            }
            return valeurs;
        }

        private static void AjouterFournitures(GCDataAccessSession session, Fabrication fabrication)
        {
            foreach (FabricationFourniture fourniture in fabrication.Fourniture)
            {
                if (GuidHelper.IsNullOrEmpty(fourniture.Id))
                {
                    fourniture.Id = Guid.NewGuid();
                }
                fourniture.FabricationId = fabrication.Id;
                EntiteSql.Inserer(session, TableFourniture, EntiteSql.Valeurs(fourniture, ColonnesFourniture));
            }
        }
    }
}
