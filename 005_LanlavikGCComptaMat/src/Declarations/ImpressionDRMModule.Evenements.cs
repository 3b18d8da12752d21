/*
 * Handlers here keep the DRM print screen's checkboxes, export directory and period-end dates
 * consistent while the user edits them. Flag handlers on the DRM view keep BalanceDeclarantEdite
 * in step with the other edited documents whenever a dematerialised balance is sent. Changing
 * handlers validate proposed dates and directories by adding violations to e.BusinessResult.
 * Changing the fiscal entity, or receiving an edit notification, reloads the DRM history for the
 * fiscal entity after the parameter caches are dropped, and recomputes the export directory.
 */
#region

using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM;
using Lanlavik.Progiciel.Windows;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Forms.ViewsFourre.Intro;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;

#endregion

namespace Lanlavik.GC.ComptaMat.Declarations {
    using Application = Lanlavik.Progiciel.Windows.Application; // Lanlavik.Application is a namespace
    /// <summary>
    /// Enveloppe des types persistants utilisés dans impression de déclaration regroupés par fonctions
    /// </summary>
    public partial class ImpressionDRMModule : UICustomModule<ImpressionDRMUI>, IDematerialisationProvider {
        #region Evenements

        /// <summary>
        /// Only applies when a dematerialised balance is sent: checking this flag forces
        /// BalanceDeclarantEdite on, and unchecking it clears BalanceDeclarantEdite only if
        /// DAIEdite, ListeDAADSAEdite and RegistreESEdite are all off too. The next two handlers
        /// follow the same rule for their own flag.
        /// </summary>
        void AnivinEditeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DRM, DRMView, bool> e) {
            if (e.EntityView.BalanceDematEnvoye) {
                //on force la valeur à vrai à partir du moment où on avait une origine facturation
                if (e.CurrentValue) {
                    e.EntityView.BalanceDeclarantEdite = true;
                } else if (!e.EntityView.DAIEdite && !e.EntityView.ListeDAADSAEdite && !e.EntityView.RegistreESEdite) {
                    e.EntityView.BalanceDeclarantEdite = false;
                }
            }
        }

        /// <summary>
        /// Same rule as the Anivin handler, with AnivinEdite taking the place of ListeDAADSAEdite
        /// among the flags that must all be off.
        /// </summary>
        void ListeDAADSAEditeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DRM, DRMView, bool> e) {
            if (e.EntityView.BalanceDematEnvoye) {
                //on force la valeur à vrai à partir du moment où on avait une origine facturation
                if (e.CurrentValue) {
                    e.EntityView.BalanceDeclarantEdite = true;
                } else if (!e.EntityView.DAIEdite && !e.EntityView.AnivinEdite && !e.EntityView.RegistreESEdite) {
                    e.EntityView.BalanceDeclarantEdite = false;
                }
            }
        }

        /// <summary>
        /// Same rule again, with AnivinEdite taking the place of RegistreESEdite among the flags
        /// that must all be off.
        /// </summary>
        void RegistreESEditeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DRM, DRMView, bool> e) {
            if (e.EntityView.BalanceDematEnvoye) {
                //on force la valeur à vrai à partir du moment où on avait une origine facturation
                if (e.CurrentValue) {
                    e.EntityView.BalanceDeclarantEdite = true;
                } else if (!e.EntityView.DAIEdite && !e.EntityView.ListeDAADSAEdite && !e.EntityView.AnivinEdite) {
                    e.EntityView.BalanceDeclarantEdite = false;
                }
            }
        }

        void RepertoireFichierDematDRMProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ImpressionDRMUI, ImpressionDRMModule, string> e) {
            // Violations from the directory check are merged into the pending change's result, so
            // they block or flag the proposed value.
            e.BusinessResult.Merge(FileHelper.ControlerRepertoireDestination(e.ProposedValue));
        }

        /// <summary>
        /// Gestion du répertoire du fichier dematérialisation DRM
        /// </summary>
        /// <param name="entrFiscId">L'entreprise fiscale</param>
        /// <returns>Répertoire</returns>
        private String DonnerRepertoireFichierDematDRM(Guid entrFiscId) {
            // The fallback is the application path with every "Client" replaced by "EXPORT"
            // (case-sensitive). It is kept unless the fiscal entity loads, has parameters, and its
            // configured directory is non-blank and exists on disk.
            String res = Application.Current.ApplicationPath.Replace("Client", "EXPORT");
            BusinessResult<EntrFisc> resultEntrFisc = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerElement(entrFiscId);
            if (CheckBusinessResult(resultEntrFisc) && resultEntrFisc.Value != null) {
                if (resultEntrFisc.Value.ParamEntrFiscId.HasValue) {
                    BusinessResult<String> res_ChargerRepertoireFichierDematParEntrFiscId = ParametreComptaMatDataProvider.ParamEntrFiscUIService.ChargerRepertoireFichierDematParEntrFiscId(resultEntrFisc.Value.ParamEntrFiscId.Value);
                    if (CheckBusinessResult(res_ChargerRepertoireFichierDematParEntrFiscId) && !String.IsNullOrWhiteSpace(res_ChargerRepertoireFichierDematParEntrFiscId.Value) && System.IO.Directory.Exists(res_ChargerRepertoireFichierDematParEntrFiscId.Value)) {
                        res = res_ChargerRepertoireFichierDematParEntrFiscId.Value;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Any notified edit invalidates the cached parameters and reloads the history with a
        /// screen refresh.
        /// </summary>
        void ImpressionDRMModule_Notified(object sender, ModificationsSaisieNotifierEventArgs e) {
            //Actualisation des caches 
            InvaliderCachesEtRechargerHisto(true);
        }

        /// <summary>
        /// Forcer tous les entrFisc des historiques de DRM + Refresh
        /// de manière à être au courant des changements de paramétrages.        
        /// </summary>
        private void InvaliderCachesEtRechargerHisto(Boolean avecRefresh) {
            // Both lists are invalidated before ChargerHistoEntrFiscDRM runs, so the reload reads
            // current parameter values and not stale cached ones.
            ParametreComptaMatDataProvider.EntrFiscUIService.InvaliderListe();
            ParametreComptaMatDataProvider.ParamEntrFiscUIService.InvaliderListe();

            ChargerHistoEntrFiscDRM();

            if (avecRefresh) {
                Refresh();
            }
        }

        /// <summary>
        /// Vetoes the change before it is applied: unchecking the exit flag is cancelled while the
        /// module's RegistreAgri entry flag is already off, so at least one of the two always stays
        /// checked.
        /// </summary>
        void EstSortieAgriEspProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, bool?> e) {
            //On ne peut décocher à la fois estEntreeAgriEsp et estSortieAgriEsp
            if (!e.ProposedValue.Value) {
                if (!RegistreAgri.EstEntreeAgriEsp.Value) {
                    e.CancelValue = true;
                }
            }
        }
        /// <summary>
        /// Mirror of the exit handler: unchecking entry is cancelled while the exit flag is off.
        /// </summary>
        void EstEntreeAgriEspProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, bool?> e) {
            //On ne peut décocher à la fois estEntreeAgriEsp et estSortieAgriEsp
            if (!e.ProposedValue.Value) {
                if (!RegistreAgri.EstSortieAgriEsp.Value) {
                    e.CancelValue = true;
                }
            }
        }

        /// <summary>
        /// Unlike the agricultural register, the change is not cancelled; after it lands, the other
        /// flag is turned back on instead. A null value counts as unchecked, so unchecking exit
        /// while entry is null or false sets entry to true.
        /// </summary>
        void EstSortieDouaneEspProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView, bool?> e) {
            //On ne peut décocher à la fois estEntreeDouaneEsp et estSortieDouaneEsp
            if (!e.CurrentValue.GetValueOrDefault()) {
                if (!e.EntityView.EstEntreeDouaneEsp.GetValueOrDefault()) {
                    e.EntityView.EstEntreeDouaneEsp = true;
                }
            }
        }
        /// <summary>
        /// Mirror of the exit handler: unchecking entry while exit is off sets exit to true.
        /// </summary>
        void EstEntreeDouaneEspProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView, bool?> e) {
            //On ne peut décocher à la fois estEntreeDouaneEsp et estSortieDouaneEsp
            if (!e.CurrentValue.GetValueOrDefault()) {
                if (!e.EntityView.EstSortieDouaneEsp.GetValueOrDefault()) {
                    e.EntityView.EstSortieDouaneEsp = true;
                }
            }
        }

        /// <summary>
        /// Reloads the history first so the rest of the handler and the directory lookup follow the
        /// newly chosen fiscal entity.
        /// </summary>
        void EntrFiscIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DRM, DRMView, Guid> e) {
            ChargerHistoEntrFiscDRM();
            if (EstDRMDemat) {
                // With dematerialisation on, a balance counts as sent only for a provisional
                // declaration; any other edition type clears it.
                if (TypeEdition == DeclarationCst.TypeEditionDRMEnum.DeclarationProvisoire) {
                    DRMEdite.BalanceDematEnvoye = true;
                } else {
                    DRMEdite.BalanceDematEnvoye = false;
                }
                // The customs and both interprofessional balances are cleared, and the declarant
                // balance is kept on; the guard assigns it only when it is off.
                DRMEdite.BalanceDouaneEdite = false;
                DRMEdite.BalanceInterprof1Edite = false;
                DRMEdite.BalanceInterprof2Edite = false;
                if (!DRMEdite.BalanceDeclarantEdite) {
                    DRMEdite.BalanceDeclarantEdite = true;
                }
            }
            // The export directory is recomputed for the new entity id, falling back to the EXPORT
            // path when that entity has no usable configured folder.
            RepertoireFichierDematDRM = DonnerRepertoireFichierDematDRM(e.CurrentValue);
        }

        void DtFinDeclarationProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ImpressionDRMUI, ImpressionDRMModule, DateTime> e) {
            // The end date must fall in the same year and month as MoisDeclaration; the day is not
            // checked.
            if (e.ProposedValue.Year != e.EntityView.DRMEdite.MoisDeclaration.Year || e.ProposedValue.Month != e.EntityView.DRMEdite.MoisDeclaration.Month) {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["DtFinDeclaration"].Violations.Add(BusinessErrorKindsComptaMat.ImpressionDRM.DtFinHorsMoisDeclaration, BusinessViolationLevel.Error, BusinessErrorResComptaMat.ImpressionDRM.DtFinHorsMoisDeclaration);
            }
            // Handled reflects every violation already in the result, not only the one added
            // above.
            e.Handled = !e.BusinessResult.IsSuccess;
        }

        void DtFinDeclarationDouaneEspProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ImpressionDRMUI, ImpressionDRMModule, DateTime> e) {
            // For a monthly customs register the date must be in MoisDeclaration's month. For any
            // other type the allowed span starts on the first day of the month two months earlier.
            if (e.EntityView.EntrFisc.EntrepotEsp.TypeRegistreDouane == DeclarationCst.TypeRegistreDouaneEsp.Mensuel) {
                if (e.ProposedValue.Year != e.EntityView.RegistreDouane.MoisDeclaration.Year || e.ProposedValue.Month != e.EntityView.RegistreDouane.MoisDeclaration.Month) {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["DtFinDeclarationDouaneEsp"].Violations.Add(BusinessErrorKindsComptaMat.ImpressionDRM.DtFinHorsMoisDeclaration, BusinessViolationLevel.Error, BusinessErrorResComptaMat.ImpressionDRM.DtFinHorsMoisDeclaration);
                }
            } else {
                DateTime dtMoisDebInclus;
                // Wraps across the year: MoisDeclaration month 2 gives 2 - 2 = 0 < 1, so the start
                // is the 1st of month 12 of the previous year. Month 5 gives the 1st of month 3 of
                // the same year.
                if (RegistreDouane.MoisDeclaration.Month - 2 < 1) {
                    dtMoisDebInclus = new DateTime(RegistreDouane.MoisDeclaration.Year - 1, RegistreDouane.MoisDeclaration.Month + 10, 1);
                } else {
                    dtMoisDebInclus = new DateTime(RegistreDouane.MoisDeclaration.Year, RegistreDouane.MoisDeclaration.Month - 2, 1);
                }
                // Both bounds are inclusive and compared by day; the upper bound is
                // MoisDeclaration itself.
                if (e.ProposedValue.IsLessThan(dtMoisDebInclus, DateComparisonType.Day) || e.ProposedValue.IsGreaterThan(e.EntityView.RegistreDouane.MoisDeclaration, DateComparisonType.Day)) {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["DtFinDeclarationDouaneEsp"].Violations.Add(BusinessErrorKindsComptaMat.ImpressionDRM.DtFinHorsPeriodeDeclaration, BusinessViolationLevel.Error, BusinessErrorResComptaMat.ImpressionDRM.DtFinHorsTrimestreDeclaration);
                }

            }
        }

        void DtFinDeclarationAgriEspProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ImpressionDRMUI, ImpressionDRMModule, DateTime> e) {
            // Agricultural registers have three cases: monthly (same month), quarterly (three
            // months ending at MoisDeclaration, compared by day) and any other type (twelve months
            // compared by month).
            if (e.EntityView.EntrFisc.EntrepotEsp.TypeRegistreAgri == DeclarationCst.TypeRegistreAgriEsp.Mensuel) {
                if (e.ProposedValue.Year != e.EntityView.RegistreAgri.MoisDeclaration.Year || e.ProposedValue.Month != e.EntityView.RegistreAgri.MoisDeclaration.Month) {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["DtFinDeclarationAgriEsp"].Violations.Add(BusinessErrorKindsComptaMat.ImpressionDRM.DtFinHorsMoisDeclaration, BusinessViolationLevel.Error, BusinessErrorResComptaMat.ImpressionDRM.DtFinHorsMoisDeclaration);
                }
            } else if (e.EntityView.EntrFisc.EntrepotEsp.TypeRegistreAgri == DeclarationCst.TypeRegistreAgriEsp.Trimestriel) {
                DateTime dtMoisDebInclus;
                // Same wrap as the customs quarter: month 1 gives 1 - 2 = -1 < 1, so the start is
                // the 1st of month 11 of the previous year.
                if (RegistreAgri.MoisDeclaration.Month - 2 < 1) {
                    dtMoisDebInclus = new DateTime(RegistreAgri.MoisDeclaration.Year - 1, RegistreAgri.MoisDeclaration.Month + 10, 1);
                } else {
                    dtMoisDebInclus = new DateTime(RegistreAgri.MoisDeclaration.Year, RegistreAgri.MoisDeclaration.Month - 2, 1);
                }
                if (e.ProposedValue.IsLessThan(dtMoisDebInclus, DateComparisonType.Day) || e.ProposedValue.IsGreaterThan(e.EntityView.RegistreAgri.MoisDeclaration, DateComparisonType.Day)) {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["DtFinDeclarationAgriEsp"].Violations.Add(BusinessErrorKindsComptaMat.ImpressionDRM.DtFinHorsPeriodeDeclaration, BusinessViolationLevel.Error, BusinessErrorResComptaMat.ImpressionDRM.DtFinHorsTrimestreDeclaration);
                }

            } else {
                DateTime dtMoisDebInclus;
                // The yearly span is the twelve months ending with MoisDeclaration's month. Month
                // 12 starts at month 1 of the same year, and month 3 starts at month 4 of the
                // previous year.
                if (RegistreAgri.MoisDeclaration.Month + 1 > 12) {
                    dtMoisDebInclus = new DateTime(RegistreAgri.MoisDeclaration.Year, RegistreAgri.MoisDeclaration.Month - 11, 1);
                } else {
                    dtMoisDebInclus = new DateTime(RegistreAgri.MoisDeclaration.Year - 1, RegistreAgri.MoisDeclaration.Month + 1, 1);
                }
                // The comparison is by month, so any day inside the first or last month of the
                // span is accepted, and the error names the year rather than the quarter.
                if (e.ProposedValue.IsLessThan(dtMoisDebInclus, DateComparisonType.Month) || e.ProposedValue.IsGreaterThan(e.EntityView.RegistreAgri.MoisDeclaration, DateComparisonType.Month)) {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["DtFinDeclarationAgriEsp"].Violations.Add(BusinessErrorKindsComptaMat.ImpressionDRM.DtFinHorsPeriodeDeclaration, BusinessViolationLevel.Error, BusinessErrorResComptaMat.ImpressionDRM.DtFinHorsAnneeDeclaration);
                }

            }
        }
        #endregion
    }
}
