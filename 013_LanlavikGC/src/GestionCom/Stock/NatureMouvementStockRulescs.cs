/*
 * Decides whether a stock movement nature is available, from the application country, whether the
 * software is the viticulture version, and which RCA or ERP modules are owned. Each nature, or
 * group of natures, has its own flag combination, and any nature not listed is inactive.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class NatureMouvementStockRulescs
    {
        /// <summary>
        /// Determine si une nature de mouvement est actif
        /// </summary>
        /// <returns>True si la nature est actif</returns>
        public static bool EstNatureMouvementActif(NatureMouvementStockEnum natureMouvementStock, bool estAppliFrance, bool estLogicielViti, bool possedeModuleRCA, bool possedeModuleRCAAutonome, bool possedeModuleERPActif)
        {
            bool isActif = false;
            switch (natureMouvementStock)
            {
                // These three basic natures are active whatever the flags.
                case NatureMouvementStockEnum.Entree:
                case NatureMouvementStockEnum.Sortie:
                case NatureMouvementStockEnum.Mixte:
                    {
                        isActif = true;
                        break;
                    }

                // Natures in this group depend only on the viticulture software flag.
                case NatureMouvementStockEnum.ANouvellePieceComptable:
                case NatureMouvementStockEnum.TransfertCompteComptable:
                case NatureMouvementStockEnum.GenerationAutoExpeditionSurCessionTransfert:
                case NatureMouvementStockEnum.VentesProduitFini:
                case NatureMouvementStockEnum.VentesProduitCMERetour:
                case NatureMouvementStockEnum.VentesProduitConditionnementJaugeurChaudronnier:
                case NatureMouvementStockEnum.VentesProduitVracJaugeurChaudronnier:
                case NatureMouvementStockEnum.Desalcoolisation:
                case NatureMouvementStockEnum.VentesElaboCmeGrp:
                case NatureMouvementStockEnum.VentesProduitBaseProprieteGW:
                case NatureMouvementStockEnum.SortieTransformation:
                case NatureMouvementStockEnum.TransfertTraitSession:
                case NatureMouvementStockEnum.ModificationQualiteAdropteLot:
                case NatureMouvementStockEnum.ExpeditionLigneProduitCaveForfait:
                    {
                        isActif = estLogicielViti;
                        break;
                    }

                case NatureMouvementStockEnum.EnregistrementAchatEtVenteCasDepositaireGest:
                    {
                        // Requires the viticulture software and either RCA module; with
                        // estLogicielViti false this is inactive even when both modules are owned.
                        isActif = estLogicielViti && (possedeModuleRCA || possedeModuleRCAAutonome);
                        break;
                    }

                case NatureMouvementStockEnum.VenteChgamtOIG:
                case NatureMouvementStockEnum.AchatChgamtOIG:
                case NatureMouvementStockEnum.VenteCommercialisationBivArmoriqPinot:
                case NatureMouvementStockEnum.VenteCommercialisationValmur:
                    {
                        // This is the only group that reads estAppliFrance: it needs both the
                        // viticulture software and a French application.
                        isActif = estLogicielViti && estAppliFrance;
                        break;
                    }

                case NatureMouvementStockEnum.TransfertIndividuelConditionnement:
                    {
                        // This is the only case that reads possedeModuleERPActif. Any one of the
                        // three modules is enough, and the viticulture flag is ignored.
                        isActif = possedeModuleERPActif || possedeModuleRCAAutonome || possedeModuleRCA;
                        break;
                    }

                case NatureMouvementStockEnum.ImportationCMEEtTransfertAutoMvtEntreeExpedition:
                    {
                        // Either RCA module is enough, with no viticulture requirement.
                        isActif = possedeModuleRCA || possedeModuleRCAAutonome;
                        break;
                    }

                case NatureMouvementStockEnum.TransfertLot:
                case NatureMouvementStockEnum.TransfertLotAversDepotEvt:
                    {
                        // For example, with estLogicielViti false and possedeModuleRCAAutonome
                        // true, these lot transfers are active while VenteChgamtOIG is not.
                        isActif = estLogicielViti || possedeModuleRCAAutonome;
                        break;
                    }

                case NatureMouvementStockEnum.InscriptionRCCommercialisation:
                    {
                        // Active only with the autonomous RCA module; the plain RCA module is not
                        // enough.
                        isActif = possedeModuleRCAAutonome;
                        break;
                    }

                default:
                    {
                        // Any other value, including a value cast from an integer outside the
                        // listed members, is reported as inactive.
                        isActif = false;
                        break;
                    }
            }

            return isActif;
        }
    }
}
