using System;
using System.Windows;
using System.Resources;

using IW.Data.Common;
using IW.Reporting;
using IW.Reporting.Data;


using Lanlavik.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.GC.GestionCom.Stock.ImpressionStock;

using Lanlavik.GC.Common.Common;
using Lanlavik.GC.GestionCom.UI;
using Lanlavik.GC.ComptaMat.Entities;

using CO = Lanlavik.Windows.CommonResources;

using Lanlavik.GC.Common.UI.Reporting;


namespace Lanlavik.GC.GestionCom.Stock.ImpressionStock
{
    //=== GenerateurImpressionStockAvance ===============================================================
    /// <summary>
    /// GenerateurImpressionStockAvance est la 4ème et dernière classe du squelette de fonctionnement pour la génération des éditions personnalisés (modèle AvancéImprimableComposite).
    /// La démarche utilisée pour la génération de l'édition type est la suivante :
    /// La classe ImpressionStockAvanceeFormManager défini une édition de stock (format, libellés, document XAML à utiliser) et construit une instance de la classe ModeleEditionAvanceeProduitComposite qui est une classe AvancéProduitComposite
    /// Cette classe AvancéProduitComposite est constituée :
    /// - d'une liste des noms des colonnes devant figurer dans l'édition
    /// - d'éventuels autres AvancéProduitComposite (gestion double colonne, groupe de lots en outre ...)
    /// Cette instance de classe ModeleEditionAvanceeProduitComposite est ensuite passée au générateur d'édition correspondant (en l'occurence celui là).
    /// Cette classe va alors lire les noms de colonne correspondant à l'édition demandée, en temps qu'un type d'objet peut contenir plusieurs noms de colonnes, il faut contrôler que l'on a pas déjà traité une colonne.
    /// 
    /// A la fin, un résultat est construit qui correspond à une HiérarchieColonnesEdition, cette HiérarchieColonnesEdition sera communiqué
    /// ensuite à l'ImpressionStockAvanceFormManager qui utilisera ces informations (titre layout,titre) pour la génération du XAML.
    /// 
    /// </summary>
    public static partial class GenerateurImpressionStockAvance
    {
        /// <summary>
        /// Ressource contenant toutes les chaînes localisables
        /// </summary>
        private const String IMPRESSIONSTOCKAVANCEEFORM_RESX = "GestionCom.Stock.ImpressionStockAvanceeForm";

        #region "definir taille colonne"

        /// <summary>
        /// Définir taille des colonnes de l'édition
        /// </summary>
        /// <param name="nomColonne">"Nom colonne</param>
        /// <returns>Taille colonne</returns>
        public static int DefinirTailleColonnes(String nomColonne)
        {
            //Pseudo erreur initiale
            Int32 retour = -1;

            // The match is exact and case-sensitive, with no default branch, so any name not
            // listed, including null or an empty string, falls through and the method returns -1.
            // Callers must treat -1 as "width unknown" and not use it as a real width.
            switch (nomColonne)
            {
                //Code court
                case "DepotCode":
                // Each stock column and its "Mvt" movement counterpart are listed together so that
                // the same data gets the same width on the stock report and on the movement
                // report. A new column added to one report should get its twin added to the same
                // group.
                case "DepotCodeMvt":
                case "SocieteCode":
                case "SocieteCodeMvt":
                case "Millesime":
                case "MillesimeMvt":
                case "CodeClientMvt":
                case "CodeFournisseurMvt":
                case "QteReserv":
                case "QteReservMvtMvt":
                    // Each group returns one shared width constant from ImpressionStockAvanceCst.
                    // Changing that constant resizes every column in the group at once.
                    retour = ImpressionStockAvanceCst.TAILLE_COLONNE_CODECOURT;
                    break;

                //Code
                case "FamArtCode":
                case "FamArtCodeMvt":
                case "FamVACode":
                case "FamVACodeMvt":
                case "ArtCode":
                case "ArtCodeMvt":
                case "CondiCode":
                case "CondiCodeMvt":
                case "CuveeCodeCompo":
                case "CuveeCodeCompoMvt":
                case "LotCode":
                case "LotCodeMvt":
                case "LotDtTirage":
                case "LotDtTirageMvt":
                case "LotTypeCommercialisationLib":
                case "LotTypeCommercialisationLibMvt":
                case "EtatFiscLib":
                case "EtatFiscLibMvt":
                case "DetDroitLib":
                case "DetDroitLibMvt":
                case "UniteStock":
                case "UniteStockMvt":
                case "Emplacement":
                case "EmplacementMvt":
                case "NatureMvtLibMvt":
                case "NomFournisseurMvt":
                case "NomClientMvt":
                case "DtSystemeMvt":
                case "RefPieceMvt":
                case "FamVACouleur":
                case "FamVACouleurMvt":
                case "QteCommAch":
                case "QteCommAchMvt":
                case "Car1Code":
                case "Car1CodeMvt":
                case "Car2Code":
                case "Car2CodeMvt":
                case "Car3Code":
                case "Car3CodeMvt":
                case "Car4Code":
                case "Car4CodeMvt":
                case "Car5Code":
                case "Car5CodeMvt":
                case "Car6Code":
                case "Car6CodeMvt":
                case "Car7Code":
                case "Car7CodeMvt":
                case "Car8Code":
                case "Car8CodeMvt":
                case "Car9Code":
                case "Car9CodeMvt":
                    // This group also holds some labels and dates, not only codes. They take the
                    // code width because they are placed in this group, not because of what kind
                    // of value they hold.
                    retour = ImpressionStockAvanceCst.TAILLE_COLONNE_CODE;
                    break;

                //Libelle
                case "SocieteLib":
                case "SocieteLibMvt":
                case "DepotLib":
                case "DepotLibMvt":
                case "FamArtLib":
                case "FamArtLibMvt":
                case "FamVALib":
                case "FamVALibMvt":
                case "ArtLibCourt":
                case "ArtLibCourtMvt":
                case "ArtLibLong":
                case "ArtLibLongMvt":
                case "CondiLib":
                case "CondiLibMvt":
                case "CuveeLib":
                case "CuveeLibMvt":
                case "INAOAppel":
                case "INAOAppelMvt":
                case "INAODenom":
                case "INAODenomMvt":
                case "Car1Lib":
                case "Car1LibMvt":
                case "Car2Lib":
                case "Car2LibMvt":
                case "Car3Lib":
                case "Car3LibMvt":
                case "Car4Lib":
                case "Car4LibMvt":
                case "Car5Lib":
                case "Car5LibMvt":
                case "Car6Lib":
                case "Car6LibMvt":
                case "Car7Lib":
                case "Car7LibMvt":
                case "Car8Lib":
                case "Car8LibMvt":
                case "Car9Lib":
                case "Car9LibMvt":
                case "CommentaireMvt":
                    // Free text such as the movement comment takes the label width along with the
                    // long descriptions.
                    retour = ImpressionStockAvanceCst.TAILLE_COLONNE_LIBELLE;
                    break;

                //Quantités
                case "StockFin":
                case "StockFinMvt":
                case "StockDebut":
                case "StockDebutMvt":
                case "TotEntrees":
                case "TotEntreesMvt":
                case "TotSorties":
                case "TotSortiesMvt":
                case "QteCommVente":
                case "QteCommVenteMvt":
                case "Degre":
                case "DegreMvt":
                case "DateMvt":
                case "ArtDegreMvt":
                    // Degree and date columns share the quantity width with the stock totals
                    // because they are placed in this group.
                    retour = ImpressionStockAvanceCst.TAILLE_COLONNE_QTE;
                    break;

                //LAP
                case "StockFinLAP":
                case "StockFinMvtLAP":
                case "StockDebutLAP":
                case "StockDebutMvtLAP":
                case "TotEntreesLAP":
                case "TotEntreesMvtLAP":
                case "TotSortiesLAP":
                case "TotSortiesMvtLAP":
                    // The tax-tracking columns have their own width constant. Whether they are
                    // shown at all is decided separately, by DonnerVisibiliteLAP, so a width is
                    // still returned for them when they are hidden.
                    retour = ImpressionStockAvanceCst.TAILLE_COLONNE_LAP;
                    break;
            }

            // Only one width is ever assigned, because each name appears in a single case and
            // every group ends with a break.
            return retour;
        }

        #endregion

        #region "DonnerVisibiliteLAP"
        /// <summary>
        /// Définir la visibilité des colonnes LAP dans l'édition
        /// </summary>
        /// <returns>visibilité des colonnes LAP dans l'édition</returns>
        private static StockCst.TypeColonneEditionAvanceeVisibiliteEnum DonnerVisibiliteLAP()
        {
            // Only the two inputs are gathered here, the software edition from the default UI
            // context and the visibility of the LAP_Cron2 accounting setting. The decision itself
            // is made by GenerateurImpressionStockAvanceRules.DonnerVisibiliteLAP, so a change to
            // when the tax-tracking columns appear belongs there. Both values are read again on
            // every call, so a change to either setting shows up on the next report.
            return
                GenerateurImpressionStockAvanceRules.DonnerVisibiliteLAP(
                    UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole,
                    VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.LAP_Cron2).Visible
                );
        }
        #endregion
    }
}
