/*
 * Supplies the report engine with an inventory print: header fields from the first entry of a
 * header cache, and one detail occurrence per entry of a line cache. Both caches are reached
 * through InstanceFor with the two static descriptions, scoped with ObjectScope.LocalContainer.
 * This class only reads them, so they must already hold the records to show. NeedIteration for
 * INVENTAIRE sets ligneAImprimer to the line of the requested occurrence, and NeedFieldData then
 * reads calculated fields from that line.
 */
using System;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Reporting.Rendering.NativeInterop;

namespace Lanlavik.GC.GestionCom.Stock.Impressions
{
    /// <summary>
    /// Les données d'impression d'inventaire dont on a besoin pour le RG. Cette classe ne contient rien à part le cache, 
    /// qui sera filtre de manière à n'avoir que les enregistrements que l'on veut à l'écran.
    /// </summary>
    public class ImpressionInventaireRG : Lanlavik.GC.GestionCom.ImpressionGestionComRGBase
    {
        /// <summary>
        /// Description du cache d'entête.
        /// </summary>
        public static CacheDescription<int, ImpressionEnteteInventaire> ImpressionEnteteInventaireCacheDescription = new CacheDescription<int, ImpressionEnteteInventaire>(ObjectScope.LocalContainer);

        /// <summary>
        /// Description du cache de ligne.
        /// </summary>
        public static CacheDescription<int, ImpressionLigneInventaire> ImpressionLigneInventaireCacheDescription = new CacheDescription<int, ImpressionLigneInventaire>(ObjectScope.LocalContainer);

        /// <summary>
        /// La ligne en cours
        /// </summary>
        ImpressionLigneInventaire ligneAImprimer { get; set; }

        /// <summary>
        /// Le cache d'entête, filtré par le requéteur RG.
        /// </summary>
        public Cache<int, ImpressionEnteteInventaire> ImpressionEnteteInventaireCache
        {
            get
            {
                return this.InstanceFor<Cache<int, ImpressionEnteteInventaire>>(
                    ImpressionEnteteInventaireCacheDescription);
            }
        }

        /// <summary>
        /// La cache de ligne, filtrée par le requéteur RG.
        /// </summary>
        public Cache<int, ImpressionLigneInventaire> ImpressionLigneInventaireCache
        {
            get
            {
                return this.InstanceFor<Cache<int, ImpressionLigneInventaire>>(
                    ImpressionLigneInventaireCacheDescription);
            }
        }

        /// <summary>
        /// Occurrences are numbered from 1 and map straight onto positions in the line cache's
        /// Values. For example, with three lines, occurrences 1 to 3 take ElementAt(0) to
        /// ElementAt(2). Occurrence 4 exceeds the count, so the line is reset to null and the
        /// iteration ends. Other iteration names are ignored.
        /// </summary>
        protected override bool NeedIteration(NeedIterationCommandArgs args)
        {
            if (args.Iteration.Name == "INVENTAIRE")
            {
                // Values is enumerated again for Count and for ElementAt on every call, so lines
                // print in the cache's enumeration order.
                if (args.OccurrenceNumber > ImpressionLigneInventaireCache.Values.Count())
                {
                    this.ligneAImprimer = null;
                    args.IsOccurrenceExist = false;
                }
                else
                {
                    this.ligneAImprimer = ImpressionLigneInventaireCache.Values.ElementAt(args.OccurrenceNumber - 1);
                    args.IsOccurrenceExist = true;
                }


            }
            return true;
        }

        /// <summary>
        /// Les données.
        /// </summary>
        /// <param name="args">Les arguments de données.</param>
        /// <returns>Vrai, si les données ont pu être renvoyées par le RG.</returns>
        protected override bool NeedFieldData(NeedFieldDataCommandArgs args)
        {
            // The matching case fills this value and it is written back at the end. Fields that
            // match no case return unchanged.
            DataValue data = args.DataValue;

            if (args.Field.Kind == FieldKind.DataField )
            {
                //Section Entete
                switch (args.Field.Name)
                {
                    case "DateInventaire":
                        // Every header field reads the first header entry, so the header cache
                        // must hold at least one. ElementAt(0) on an empty sequence throws.
                        data.DateTimeData = ImpressionEnteteInventaireCache.Values.ElementAt(0).DateInventaire;
                        break;
                    case "NrPiece":
                        data.NumericData = ImpressionEnteteInventaireCache.Values.ElementAt(0).NrPiece;
                        break;
                    case "Commentaire":
                        data.AlphanumericData = ImpressionEnteteInventaireCache.Values.ElementAt(0).Commentaire;
                        break;
                    case "DetentionDroitId":
                        data.AlphanumericData = ImpressionEnteteInventaireCache.Values.ElementAt(0).DetentionDroitId;
                        break;
                    case "TypeArtInventaireId":
                        // The type id is passed through EnumHelper.GetResourceId for
                        // StockTypeArticleEnum instead of being printed as is.
                        data.AlphanumericData = EnumHelper.GetResourceId<StockCst.StockTypeArticleEnum>(ImpressionEnteteInventaireCache.Values.ElementAt(0).TypeArtInventaireId);
                        break;
                    case "CodeSociete" :
                        data.AlphanumericData = ImpressionEnteteInventaireCache.Values.ElementAt(0).CodeSociete;
                        break;
                    case "CodesDepots":
                        data.AlphanumericData = ImpressionEnteteInventaireCache.Values.ElementAt(0).CodesDepots;
                        break;
                }
            }
            if (args.Field.Kind == FieldKind.CalculatedField )
            {
                switch (args.Field.Name)
                {
                    case "LibelleFamille":
                        // Line fields read ligneAImprimer, so they need the INVENTAIRE iteration
                        // to have a current occurrence.
                        data.AlphanumericData = ligneAImprimer.LibelleFamille;
                        break;
                    case "CodeProduit":
                        data.AlphanumericData = ligneAImprimer.CodeProduit;
                        break;
                    case "Designation":
                        data.AlphanumericData = ligneAImprimer.Designation;
                        break;
                    case "QtInventaire":
                        data.NumericData = ligneAImprimer.QtInventaire;
                        break;
                    case "QtTheorique":
                        data.NumericData = ligneAImprimer.QtTheorique;
                        break;
                    case "Ecart":
                        data.NumericData = ligneAImprimer.Ecart;
                        break;
                    case "EstPriseEnCompte":
                        // Printed as "X" when EstPriseEnCompte is true, and as empty text
                        // otherwise.
                        data.AlphanumericData = ligneAImprimer.EstPriseEnCompte ? "X" : "";
                        break;
                    case "LibelleUniteStock":
                        data.AlphanumericData = ligneAImprimer.LibelleUniteStock;
                        break;
                    case "CodeLot":
                        data.AlphanumericData = ligneAImprimer.CodeLot;
                        break;
                     case "VolInventaire":
                        // Volumes are converted to double with the invariant culture as format
                        // provider.
                        data.NumericData = System.Convert.ToDouble(ligneAImprimer.VolInventaire, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "VolTheorique":
                        data.NumericData =  System.Convert.ToDouble(ligneAImprimer.VolTheorique, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "CodeDepot":
                        data.AlphanumericData = ligneAImprimer.CodeDepot;
                        break;
                    case "LibelleCuvee":
                        data.AlphanumericData = ligneAImprimer.LibelleCuvee;
                        break;
                    case "CodeMillesime":
                        data.AlphanumericData = ligneAImprimer.CodeMillesime;
                        break;
                    case "LibelleConditionnement":
                        data.AlphanumericData = ligneAImprimer.LibelleConditionnement;
                        break;
                    case "LibelleEmplacement":
                        data.AlphanumericData = ligneAImprimer.LibelleEmplacement;
                        break;
                    // DetentionDroitId exists both as a header data field and as a line calculated
                    // field. The field kind decides which source is read.
                    case "DetentionDroitId":
                        data.AlphanumericData = ligneAImprimer.DetentionDroitId;
                        break;
                    case "EtatFiscalLogeId":
                        data.AlphanumericData = ligneAImprimer.EtatFiscalLogeId;
                        break;
                    case "DegreInventaire":
                        // Nullable values print as 0 when they have no value.
                        data.NumericData = (ligneAImprimer.DegreInventaire != null)? ligneAImprimer.DegreInventaire.Value:0;
                        break;
                    case "VolAlcPurInventaire":
                        data.NumericData = (ligneAImprimer.VolAlcPurInventaire != null) ? Convert.ToDouble(ligneAImprimer.VolAlcPurInventaire.Value) : 0;
                        break;
                     case "VolAlcPurTheorique":
                        data.NumericData = (ligneAImprimer.VolAlcPurTheorique != null) ? Convert.ToDouble(ligneAImprimer.VolAlcPurTheorique.Value):0;
                        break;
                     case "PmpaInventaire":
                        data.NumericData = (ligneAImprimer.PmpaInventaire != null) ? Convert.ToDouble(ligneAImprimer.PmpaInventaire.Value) : 0;
                        break;
                     case "PmpaTheorique":
                        data.NumericData = (ligneAImprimer.PmpaTheorique != null) ? Convert.ToDouble(ligneAImprimer.PmpaTheorique.Value) : 0;
                        break;
                     case "CategPdtImposable":
                        data.AlphanumericData = ligneAImprimer.CategPdtImposable;
                        break;
                    case "TypeCommercialisationLib":
                        data.AlphanumericData = ligneAImprimer.TypeCommercialisationLibelle;
                        break;
                     case "DtTirage":
                        // DateTirage is sent as alphanumeric data, whereas DateInventaire in the
                        // header is sent as a date.
                        data.AlphanumericData = ligneAImprimer.DateTirage;
                        break;
                   
                }
            }

            args.DataValue = data;
            // Always reports the data as ready.
            return true;
        }
    }
}
