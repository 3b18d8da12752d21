#region Using directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
#endregion

namespace Lanlavik.GC.GestionCom.Expeditions.DAL
{
    public static partial class ImpressionBordereauExpeditionDAL
    {
        /// <summary>
        /// Construit la liste des colonnes du bordereau (ou de l'avis) d'expédition à partir des champs demandés par le
        /// formulaire, et lève les indicateurs des jointures dont ces colonnes ont besoin. Les champs "interop" (article,
        /// document, ligne, tiers...) sont remplis ensuite par le poste client : la requête n'en rend que la colonne vide.
        /// Les colonnes techniques (colisage, document, ligne, produits, palettes) sont toujours rendues.
        /// </summary>
        private static void ConstruireRequeteSelect(BordereauExpeditionBaseRGIteration iteration, List<string> champsImpression,
            List<Guid> listeDocumentId, List<Guid> listeColisageId, StringBuilder reqSelect, JointureTables jointure,
            IDataParameterCollection parametresSQL)
        {
            BordereauExpeditionBaseRGChampReserve reserve = iteration.NomChampRGReserve;
            List<string> colonnes = new List<string>();

            foreach (string nomRG in champsImpression)
            {
                iteration.DonnerChampRG(nomRG, out RGChampBase champRG, out RGIterationBase iterationRG);
                if (champRG == null || colonnes.Exists(c => string.Equals(c, champRG.NomRG, StringComparison.OrdinalIgnoreCase)))
                {
                    continue;
                }

                string champSQL = EstIterationInterop(iterationRG)
                    ? "CAST(NULL AS " + DonnerTypeSQL(champRG.TypeValeur) + ")"
                    : DonnerChampSQL(jointure, champRG, iterationRG, parametresSQL);
                AlimenterJointuresTables(jointure, iterationRG);

                if (!string.IsNullOrEmpty(champSQL))
                {
                    AjouterColonne(reqSelect, colonnes, champSQL, champRG.NomRG);
                }
            }

            // Colonnes techniques : le client consolide par colisage, document et ligne, recharge les produits par leur Id
            // et la recherche des palettes écrit BordExpedNrPalette sur chaque ligne.
            AjouterColonne(reqSelect, colonnes, BordereauExpeditionBaseAlias.Colisage + ".Id", reserve.ColisageId);
            AjouterColonne(reqSelect, colonnes, BordereauExpeditionBaseAlias.Colisage + ".DocumentId", reserve.DocumentId);
            AjouterColonne(reqSelect, colonnes, BordereauExpeditionBaseAlias.ColisageDetail + ".DocDetailId", reserve.DocDetailId);
            AjouterColonne(reqSelect, colonnes, BordereauExpeditionBaseAlias.ColisageDetail + ".ProduitId", reserve.InteropProduitId);
            AjouterColonne(reqSelect, colonnes, BordereauExpeditionBaseAlias.Produit + ".CondiProduitId", reserve.InteropCondiProduitId);
            AjouterColonne(reqSelect, colonnes, BordereauExpeditionBaseAlias.Colisage + ".EmballageId", reserve.InteropEmbalProduitId);
            AjouterColonne(reqSelect, colonnes, BordereauExpeditionBaseAlias.Document + ".SocieteId", reserve.InteropSocieteDocumentId);
            AjouterColonne(reqSelect, colonnes, "CAST(NULL AS NVARCHAR(MAX))", "BordExpedNrPalette");

            // Le tri final lit LISTEDOC ; la liste des colisages n'est jointe que si l'appelant en donne une.
            jointure.ListeDocumentId = true;
            jointure.ListeColisageId = listeColisageId != null && listeColisageId.Count > 0;
            ActiverJointuresDependantes(jointure);
        }

        private static void AjouterColonne(StringBuilder reqSelect, List<string> colonnes, string champSQL, string nomRG)
        {
            if (colonnes.Exists(c => string.Equals(c, nomRG, StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }
            reqSelect.AppendLine((colonnes.Count > 0 ? ", " : string.Empty) + champSQL + " AS [" + nomRG + "]");
            colonnes.Add(nomRG);
        }

        /// <summary>
        /// Itérations dont le poste client renseigne lui-même les valeurs (entités rechargées par leur Id).
        /// </summary>
        private static bool EstIterationInterop(RGIterationBase iterationRG)
        {
            return iterationRG is ArticleBaseRGIteration || iterationRG is ArticleZoneLibreListeBaseRGIteration
                || iterationRG is ProduitCaracteristiqueBaseRGIteration || iterationRG is DocenBaseRGIteration
                || iterationRG is DocliBaseRGIteration || iterationRG is TransporteurInteropBaseRGIteration
                || iterationRG is ClientInteropBaseRGIteration || iterationRG is FamtiBaseRGIteration
                || iterationRG is SocieteInteropBaseRGIteration;
        }

        private static string DonnerTypeSQL(Type typeValeur)
        {
            Type type = Nullable.GetUnderlyingType(typeValeur) ?? typeValeur;
            if (type == typeof(double) || type == typeof(float)) return "FLOAT";
            if (type == typeof(decimal)) return "DECIMAL(38,10)"; // no file shows this value; chosen
            if (type == typeof(int) || type == typeof(short)) return "INT";
            if (type == typeof(long)) return "BIGINT";
            if (type == typeof(bool)) return "BIT";
            if (type == typeof(DateTime)) return "DATETIME";
            if (type == typeof(Guid)) return "UNIQUEIDENTIFIER";
            if (type == typeof(byte[])) return "VARBINARY(MAX)";
            return "NVARCHAR(MAX)";
        }

        /// <summary>
        /// Expression SQL d'un champ lu en base : les champs calculés du bordereau passent par les calculs communs aux
        /// impressions d'expédition, ceux des autres itérations par leur calcul propre, les autres par leur colonne.
        /// </summary>
        private static string DonnerChampSQL(JointureTables jointure, RGChampBase champRG, RGIterationBase iterationRG, IDataParameterCollection parametresSQL)
        {
            if (!champRG.Calcul)
            {
                return champRG.ChampBDD?.SQLName;
            }
            if (!(iterationRG is BordereauExpeditionBaseRGIteration))
            {
                return BaseRGIterationCalcul.ChampSQL(iterationRG, champRG, parametresSQL);
            }

            string champSQL = string.Empty;
            string nomId = champRG.NomId;
            if (nomId == BordereauExpeditionBaseRGChampCst.CondiEmbal)
            {
                jointure.Conditionnement = true;
                jointure.Emballage = true;
                ImpressionExpeditionBaseDAL.ChampCalculCondiEmbal(BordereauExpeditionBaseAlias.Conditionnement, out champSQL);
            }
            else if (nomId == BordereauExpeditionBaseRGChampCst.MemeColis)
            {
                ImpressionExpeditionBaseDAL.ChampCalculMemeColis(out champSQL, parametresSQL);
            }
            else if (nomId == BordereauExpeditionBaseRGChampCst.ColisPanache)
            {
                jointure.ColisageSynthese = true;
                ImpressionExpeditionBaseDAL.ChampCalculColisPanache(BordereauExpeditionBaseAlias.ColisSynthese, out champSQL, parametresSQL);
            }
            else if (nomId == BordereauExpeditionBaseRGChampCst.CodeArticleTri)
            {
                jointure.ColisageSynthese = true;
                ImpressionExpeditionBaseDAL.ChampCalculCodeArticleTri(BordereauExpeditionBaseAlias.ColisSynthese,
                    BordereauExpeditionBaseAlias.Colisage, BordereauExpeditionBaseAlias.Produit, out champSQL);
            }
            else if (nomId == BordereauExpeditionBaseRGChampCst.TypeCirculation)
            {
                jointure.RessourceEtatFiscalTypeTitre = true;
                ImpressionExpeditionBaseDAL.ChampCalculTypeCirculation(BordereauExpeditionBaseAlias.MvtComptaMatDetail, out champSQL, parametresSQL);
            }
            else if (nomId == BordereauExpeditionBaseRGChampCst.EtatFiscal)
            {
                jointure.MvtComptaMatDetail = true;
                ImpressionExpeditionBaseDAL.ChampCalculEtatFiscal(BordereauExpeditionBaseAlias.MvtComptaMatDetail, out champSQL);
            }
            else if (nomId == BordereauExpeditionBaseRGChampCst.TypeTitre)
            {
                jointure.MvtComptaMatDetail = true;
                ImpressionExpeditionBaseDAL.ChampCalculTypeTitre(BordereauExpeditionBaseAlias.MvtComptaMatDetail, out champSQL);
            }
            else if (nomId == BordereauExpeditionBaseRGChampCst.TypeTiers)
            {
                // no file shows which column of the company type is printed; its code is chosen
                jointure.TypeEntrepriseTiersDocument = true;
                champSQL = BordereauExpeditionBaseAlias.TypeEntrepriseTiersDocument + ".Code";
            }
            else
            {
                // Consigne de préparation et clés de tri : le poste client les calcule sur les lignes chargées.
                champSQL = "CAST(NULL AS NVARCHAR(MAX))";
            }
            return champSQL;
        }

        /// <summary>
        /// Jointure qu'apporte l'itération d'un champ, selon son type et son alias.
        /// </summary>
        private static void AlimenterJointuresTables(JointureTables jointure, RGIterationBase iterationRG)
        {
            string alias = iterationRG.Alias;
            if (iterationRG is ExpColisageSyntheseBaseRGIteration) jointure.ColisageSynthese = true;
            else if (iterationRG is ProduitBaseRGIteration)
            {
                if (alias == BordereauExpeditionBaseAlias.Conditionnement) jointure.Conditionnement = true;
                else if (alias == BordereauExpeditionBaseAlias.Emballage) jointure.Emballage = true;
                else if (alias == BordereauExpeditionBaseAlias.EmballageCondi) jointure.EmballageCondi = true;
                else if (alias == BordereauExpeditionBaseAlias.EmbalColis) jointure.Embal_Colis = true;
                else if (alias == BordereauExpeditionBaseAlias.CondiColis) jointure.Condi_Colis = true;
            }
            else if (iterationRG is ArticleBaseRGIteration)
            {
                if (iterationRG.NomComplementId == "ARTIC_CONDI") jointure.ArticleCondiInterop = true;
                else if (iterationRG.NomComplementId == "ARTIC_EMBAL") jointure.ArticleEmbalInterop = true;
                else jointure.ArticleInterop = true;
            }
            else if (iterationRG is ArticleZoneLibreListeBaseRGIteration || iterationRG is ProduitCaracteristiqueBaseRGIteration) jointure.ArticleInterop = true;
            else if (iterationRG is SocieteInteropBaseRGIteration) jointure.SocieteInterop = true;
            else if (iterationRG is FamPdtBaseRGIteration) jointure.FamPdt = true;
            else if (iterationRG is Lanlavik.GC.ComptaMat.Parametre.VinAlcBaseRGIteration) jointure.VinAlc = true;
            else if (iterationRG is Lanlavik.GC.GestionCom.Stock.CuveeRGIteration) jointure.Cuvee = true;
            else if (iterationRG is ExpDocumentSyntheseTmpRGIteration) jointure.SyntheseDocument = true;
            else if (iterationRG is AdressePostaleBaseRGIteration) jointure.SocieteAdresse = true;
            else if (iterationRG is DocumentExpeditionBaseRGIteration) jointure.DocumentExpedition = true;
            else if (iterationRG is TransporteurBaseRGIteration) jointure.Transporteur = true;
            else if (iterationRG is EntrepriseBaseRGIteration || iterationRG is EntrepriseDescriptionBaseRGIteration || iterationRG is AdresseCFGIPBaseIteration)
            {
                if (alias == BordereauExpeditionBaseAlias.EntrepriseDocument || alias == BordereauExpeditionBaseAlias.EntrepriseDescriptionDocument) jointure.EntrepriseDoc = true;
                else if (alias == BordereauExpeditionBaseAlias.EntrepriseAdresseDocument) jointure.AdresseEntrepriseDoc = true;
                else if (alias == BordereauExpeditionBaseAlias.TransporteurEntrepriseDescriptionDocument) jointure.Transporteur = true;
                else if (alias == BordereauExpeditionBaseAlias.TransporteurAdresseDocument) jointure.AdresseTransporteur = true;
                else if (alias == BordereauExpeditionBaseAlias.EntrepriseTiersDocument) jointure.EntrepriseTiersDoc = true;
                else if (alias == BordereauExpeditionBaseAlias.EntrepriseDescTiersDocument) jointure.EntrepriseDescTiersDocument = true;
            }
        }

        /// <summary>
        /// Une jointure dont la condition lit l'alias d'une autre lève aussi celle-ci (ConstruireJointure les écrit dans
        /// l'ordre).
        /// </summary>
        private static void ActiverJointuresDependantes(JointureTables jointure)
        {
            if (jointure.RessourceEtatFiscalTypeTitre) jointure.MvtComptaMatDetail = true;
            if (jointure.ColisageCondiVolume) jointure.Conditionnement = true;
            if (jointure.ColisageEmbalQuantiteColis || jointure.EmballageCondi) jointure.Emballage = true;
            if (jointure.VinAlc) jointure.FamPdt = true;
            if (jointure.AdresseEntrepriseDoc) jointure.EntrepriseDoc = true;
            if (jointure.AdresseTransporteur) jointure.Transporteur = true;
            if (jointure.TypeEntrepriseTiersDocument) jointure.EntrepriseDescTiersDocument = true;
            if (jointure.EntrepriseDescTiersDocument) jointure.EntrepriseTiersDoc = true;
            if (jointure.Transporteur || jointure.EntrepriseTiersDoc) jointure.DocumentExpedition = true;
        }
    }
}
