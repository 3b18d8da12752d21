/*
 * Drives printing of the DRM declaration module. Two change handlers keep the balance flags and
 * the selection of traffic modes and wine/alcohol categories consistent with the chosen edition
 * type. A lazily built parameter object feeds the print-form dialog. ImprimerDeclarations runs a
 * chain of checks and stops at the first failing one before calling Imprimer. ImprimerDRMHisto
 * reopens archived PDFs or regenerates the dematerialised file for the selected history entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM;
using Lanlavik.GC.ComptaMat.Declarations.RegistreAgri;
using Lanlavik.GC.ComptaMat.Declarations.RegistreConstatation;
using Lanlavik.GC.ComptaMat.Declarations.RegistreDouane;
using Lanlavik.GC.ComptaMat.FrotteSpecifique;
using Lanlavik.GC.ComptaMat.Interop;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Stock;
using Lanlavik.GC.Cuverie.Client;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using PropertyDescription = Lanlavik.Windows.Data.PropertyDescription; // its handlers name the namespace by its last part

namespace Lanlavik.GC.ComptaMat.Declarations {

	public partial class ImpressionDRMModule : UICustomModule<ImpressionDRMUI>, IDematerialisationProvider {

		/// <summary>
		/// Runs when a DRM's balance-copy flag changes and mirrors it onto the parent module.
		/// Turning it on always forces EditBalance on. Turning it off clears EditBalance only when
		/// the change comes from the user interface and this module's EstDRMDemat is set;
		/// programmatic changes leave it untouched.
		/// </summary>
		private void BalanceExemplaireEditeProperty_Changed(object sender, PropertyDescription.UpdatablePropertyChangedEventArgs<DRM, DRMView, bool> e) {
			if (e.CurrentValue && !(e.EntityView.ParentView as ImpressionDRMModule).EditBalance) {
				(e.EntityView.ParentView as ImpressionDRMModule).EditBalance = true;
			} else if (!e.CurrentValue && e.PropertyChangeTrigger == PropertyDescription.PropertyChangeTrigger.UserInterface && EstDRMDemat) {
				(e.EntityView.ParentView as ImpressionDRMModule).EditBalance = false;
			}
		}

		private void TypeEditionProperty_Changed(object sender, PropertyDescription.UpdatablePropertyChangedEventArgs<ImpressionDRMUI, ImpressionDRMModule, DeclarationCst.TypeEditionDRMEnum> e) {
			// Choosing a definitive edition makes sure at least one balance (paper or
			// dematerialised) is printed and that every traffic mode and category is selected.
			if (e.CurrentValue == DeclarationCst.TypeEditionDRMEnum.Definitive) {
				if (!EditBalance && !EditBalanceDemat) {
					EditBalance = true;
				}
				if (EstDRMDemat) {
					DRMEdite.BalanceDematEnvoye = true;
				} else {
					DRMEdite.BalanceDematEnvoye = false;
				}
				foreach (ImpressionDRMUIModeCircuView modeCircu in ListeModeCircu) {
					if (!modeCircu.IsSelected) {
						modeCircu.IsSelected = true;
					}
				}
				foreach (ImpressionDRMUIVinAlcView vinAlc in ListeVinAlc) {
					if (!vinAlc.IsSelected) {
						vinAlc.IsSelected = true;
					}
				}
				// The portal check comes after the selections and BalanceDematEnvoye are set, so
				// those changes stay in place while the edition type is put back to its previous
				// value and the error is shown.
				if (EditBalanceDemat && PortailEditionDematDRM == ParametreCst.TypeDRMPortailDemat.AucunDeclarationDemat) {
					this.TypeEdition = e.OldValue;
					this.CheckBusinessError(() => PortailEditionDematDRM, BusinessErrorKindsComptaMat.ParamRegion.PortailObligatoire, BusinessErrorResComptaMat.ImpressionDRM.PortailObligatoireEditionDemat);
					return;
				}
				if (InfosAppliUIContext.DefaultContext.EstAppliEspagne) {
					RegistreDouane.EstEntreeDouaneEsp = true;
					RegistreDouane.EstSortieDouaneEsp = true;
					RegistreDouane.EstRegistreElaborationDouaneEsp = true;
					RegistreDouane.EstRegistreMatierePremiereEsp = true;
					RegistreDouane.EstRegistreProduitFiniEsp = true;
					// Last day of the declaration month, e.g. a MoisDeclaration in February 2024
					// gives 29/02/2024 and one in April gives the 30th.
					DtFinDeclarationDouaneEsp = new DateTime(RegistreDouane.MoisDeclaration.Year, RegistreDouane.MoisDeclaration.Month, DateTime.DaysInMonth(RegistreDouane.MoisDeclaration.Year, RegistreDouane.MoisDeclaration.Month));
					foreach (ImpressionDRMUIModeCircuView modeCircu in RegistreDouane.ListeModeCircu) {
						// Clearing an item before setting it back makes the assignment to true a
						// real change whatever the item's previous state, for every item of the
						// list.
						if (modeCircu.IsSelected) {
							modeCircu.IsSelected = false;
						}
						modeCircu.IsSelected = true;
					}
					foreach (ImpressionDRMUIVinAlcView vinAlc in RegistreDouane.ListeVinAlc) {
						if (vinAlc.IsSelected) {
							vinAlc.IsSelected = false;
						}
						vinAlc.IsSelected = true;
					}
					RegistreAgri.EstEntreeAgriEsp = true;
					RegistreAgri.EstSortieAgriEsp = true;
					RegistreAgri.EstRegistreMiseEnBouteilleEsp = true;
					RegistreAgri.EstRegistrePratiqueOenologiqueEsp = true;
					RegistreAgri.EstRegistreESEsp = true;
					// Same end-of-month rule as for the customs register, applied to the
					// agricultural register's own declaration month.
					DtFinDeclarationAgriEsp = new DateTime(RegistreAgri.MoisDeclaration.Year, RegistreAgri.MoisDeclaration.Month, DateTime.DaysInMonth(RegistreAgri.MoisDeclaration.Year, RegistreAgri.MoisDeclaration.Month));
					foreach (ImpressionDRMUIModeCircuView modeCircu in RegistreAgri.ListeModeCircu) {
						if (modeCircu.IsSelected) {
							modeCircu.IsSelected = false;
						}
						modeCircu.IsSelected = true;
					}
					foreach (ImpressionDRMUIVinAlcView vinAlc in RegistreAgri.ListeVinAlc) {
						if (vinAlc.IsSelected) {
							vinAlc.IsSelected = false;
						}
						vinAlc.IsSelected = true;  
					}
				} else {
					// This repeats the assignment made just above the loops, so outside Spain the
					// flag ends equal to EstDRMDemat.
					if (EstDRMDemat) {
						DRMEdite.BalanceDematEnvoye = true;
					}
				}
			} else {
				// For any non-definitive edition, every item is still reselected through the same
				// clear-then-set pattern, and the dematerialised balance is marked as not sent at
				// the end.
				foreach (ImpressionDRMUIModeCircuView modeCircu in ListeModeCircu) {
					if (modeCircu.IsSelected) {
						modeCircu.IsSelected = false;
					}
					modeCircu.IsSelected = true;
				}
				foreach (ImpressionDRMUIVinAlcView vinAlc in ListeVinAlc) {
					if (vinAlc.IsSelected) {
						vinAlc.IsSelected = false;
					}
					vinAlc.IsSelected = true;
				}
				if (InfosAppliUIContext.DefaultContext.EstAppliEspagne) {
					foreach (ImpressionDRMUIModeCircuView modeCircu in RegistreDouane.ListeModeCircu) {
						if (modeCircu.IsSelected) {
							modeCircu.IsSelected = false;
						}
						modeCircu.IsSelected = true;
					}
					foreach (ImpressionDRMUIVinAlcView vinAlc in RegistreDouane.ListeVinAlc) {
						if (vinAlc.IsSelected) {
							vinAlc.IsSelected = false;
						}
						vinAlc.IsSelected = true;
					}
					foreach (ImpressionDRMUIModeCircuView modeCircu in RegistreAgri.ListeModeCircu) {
						if (modeCircu.IsSelected) {
							modeCircu.IsSelected = false;
						}
						modeCircu.IsSelected = true;
					}
					foreach (ImpressionDRMUIVinAlcView vinAlc in RegistreAgri.ListeVinAlc) {
						if (vinAlc.IsSelected) {
							vinAlc.IsSelected = false;
						}
						vinAlc.IsSelected = true;
					}
				}
				DRMEdite.BalanceDematEnvoye = false;
			}
		}

		public ImpressionDRMUIParametre ImpressionDRMUIParametre {
			get {
				// Created once and then reused, so each read returns the same object and updates
				// it in place.
				if (_impressionDRMUIParametre == null) {
					_impressionDRMUIParametre = new ImpressionDRMUIParametre();
				}

				BusinessResult result;

				// The category list is fetched on every read of the property, and a business error
				// from the service is reported before the sort order is compared.
				IEnumerable<VinAlc> listeVinAlc = ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe(out result);
				CheckBusinessResult(result);

				// The sort list is rebuilt when it is empty or its size differs from the fetched
				// list, a null list counting as zero. For example, 5 categories against 4 stored
				// entries triggers a rebuild in VinAlcOrdreTri order.
				if (_impressionDRMUIParametre.VinAlcTri.Count == 0
					|| _impressionDRMUIParametre.VinAlcTri.Count != (listeVinAlc != null ? listeVinAlc.Count() : 0)) {
					_impressionDRMUIParametre.VinAlcTri.Clear();
					foreach (Guid vinAlcId in VinAlcOrdreTri) {
						ImpressionDRMUIVinAlcElt vinAlc = new ImpressionDRMUIVinAlcElt();
						vinAlc.Id = vinAlcId;
						_impressionDRMUIParametre.VinAlcTri.Add(vinAlc);
					}
				}

				// Form codes are reloaded only when the declaration's fiscal entity differs from
				// the one last stored, or on every read while the edition is definitive.
				if (!GuidHelper.IsEqual(_impressionDRMUIParametre.EntrFiscId, DRMEdite.EntrFiscId)
					|| Definitive) {
					ParamEntrFisc paramEntrFisc;
					string formRegistreES = ParamRegion.ParamRegionDetails.FormRegistreES;
					// The register form comes from the region settings unless the fiscal entity
					// has its own parameter record, in which case ParamRegionRules picks it from
					// both.
					if (EntrFisc != null && !EntrFisc.ParamEntrFiscId.IsNullOrEmpty()) {
						BusinessResult resultParamEntrFisc;
						paramEntrFisc = ParametreComptaMatDataProvider.ParamEntrFiscUIService.DonnerElement(EntrFisc.ParamEntrFiscId.Value, out resultParamEntrFisc);
						// Merged into the category-list result, so the second check also reports
						// the earlier errors.
						result.Merge(resultParamEntrFisc);
						CheckBusinessResult(result);

						formRegistreES = ParamRegionRules.DonnerRegistreES(ParamRegion, paramEntrFisc);
					}
					_impressionDRMUIParametre.EntrFiscId = DRMEdite.EntrFiscId;
					_impressionDRMUIParametre.FormBalanceDeclarant = ParamRegion.ParamRegionDetails.FormExempDeclarant;
					_impressionDRMUIParametre.FormBalanceDouane = ParamRegion.ParamRegionDetails.FormDouane;
					_impressionDRMUIParametre.FormBalanceInterprof1 = ParamRegion.ParamRegionDetails.FormInterprof1;
					_impressionDRMUIParametre.FormBalanceInterprof2 = ParamRegion.ParamRegionDetails.FormInterprof2;
					_impressionDRMUIParametre.FormLiquidation = ParamRegion.ParamRegionDetails.FormLiquiDroits;
					_impressionDRMUIParametre.FormListeDAADSA = ParamRegion.ParamRegionDetails.FormLstdaa;
					_impressionDRMUIParametre.FormNonApure = ParamRegion.ParamRegionDetails.FormNonApur;
					_impressionDRMUIParametre.FormRegistreEmbou = ParamRegion.ParamRegionDetails.FormRegistreEmbou;
					_impressionDRMUIParametre.FormRegistreES = formRegistreES;
					_impressionDRMUIParametre.FormANIVIN = ParametreCst.CodeFormParDefaut.Anivin;
					_impressionDRMUIParametre.FormRegistreDetention = ParametreCst.CodeFormParDefaut.RegistreDetention;
					_impressionDRMUIParametre.FormRegistreManip = ParametreCst.CodeFormParDefaut.RegistreManip;
				}
				// Copied on every read, unlike the form codes, so the dialog always sees the
				// current edition type.
				_impressionDRMUIParametre.Definitive = Definitive;
				return _impressionDRMUIParametre;
			}
		}

		public ViewCommand SelectionnerRepertoireFichierDematDRMCommand => GetValue(SelectionnerRepertoireFichierDematDRMCommandProperty);

		private static void SelectionnerRepertoireFichierDematDRMCommandProperty_Execute(object sender, PropertyDescription.ViewCommandExecutedEventArgs<ImpressionDRMModule> e) {
			using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog()) {
				// The dialog opens on the folder already stored.
				dialog.SelectedPath = e.EntityView.RepertoireFichierDematDRM;
				dialog.ShowNewFolderButton = true;
				if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
					e.EntityView.RepertoireFichierDematDRM = dialog.SelectedPath;
					// A chosen folder is stored with a trailing backslash, e.g. D:\Demat becomes
					// D:\Demat\.
					if (!e.EntityView.RepertoireFichierDematDRM.EndsWith(@"\", StringComparison.Ordinal)) {
						e.EntityView.RepertoireFichierDematDRM += @"\";
					}
				}
			}
		}

		public ViewCommand EnSavoirPlusCommand => GetValue(EnSavoirPlusCommandProperty);

		private static void EnSavoirPlusCommandProperty_Execute(object sender, PropertyDescription.ViewCommandExecutedEventArgs<ImpressionDRMModule> e) {
			AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.DRMSommaire);
		}

		public ViewCommand ModifierFormeImpressionCommand => GetValue(ModifierFormeImpressionCommandProperty);

		private static void ModifierFormeImpressionCommandProperty_CanExecute(object sender, PropertyDescription.ViewCommandCanExecuteEventArgs<ImpressionDRMModule> e) {
			// pour éviter de cliquer sur le bouton alors qu'il manque des réglages.
			e.CanExecute = !e.EntityView.ModuleEnErreur;
		}

		private static void ModifierFormeImpressionCommandProperty_Execute(object sender, PropertyDescription.ViewCommandExecutedEventArgs<ImpressionDRMModule> e) {
			using (ImpressionDRMUIParamForm impressionDRMUIParamForm = new ImpressionDRMUIParamForm()) {
				// Emptying the sort list on OK makes the next read of ImpressionDRMUIParametre
				// rebuild it from VinAlcOrdreTri, because a count of zero always triggers the
				// rebuild.
				if (impressionDRMUIParamForm.ShowModal(e.EntityView.ImpressionDRMUIParametre) == DialogResult.OK) {
					e.EntityView.ImpressionDRMUIParametre.VinAlcTri.Clear();
				}
			}
		}

		// Commande gérée car appuie sur la touche entrée ;
		// mettre ici la validation pour ne pas l'exécuter deux fois ;
		// si la commande est gérée dans la vue, ne pas le faire ici.
		public void ImprimerDeclarations(object sender, ExecutedRoutedEventArgs e) {
			ImprimerDeclarations();
		}

		public void ImprimerDeclarations() {
			// A dematerialised edition without a configured portal is rejected before any other
			// check, with the error attached to the portal property.
			if (DematerialisationRules.ControlerImpressionDematSansActivationDemat(EditBalanceDemat, PortailEditionDematDRM).HasViolations(BusinessErrorKindsComptaMat.ParamRegion.PortailObligatoire)) {
				this.CheckBusinessError(() => PortailEditionDematDRM, BusinessErrorKindsComptaMat.ParamRegion.PortailObligatoire, BusinessErrorResComptaMat.ImpressionDRM.PortailObligatoireEditionDemat);
				return;
			}
			// The DRM rules are checked, and their errors shown, before the print right is tested,
			// so a user without the right still sees them.
			if (this.CheckBusinessResult(DRMRules.ControlerImpressionDRM(base.UpdatingEntity)) && PossedeDroitEdition) {
				BusinessResult result = new BusinessResult();
				if (TypeEdition == DeclarationCst.TypeEditionDRMEnum.Definitive) {
					// The end-of-campaign inventory coherence check is run only for a definitive
					// edition; otherwise the empty result lets the flow continue.
					result = ServiceProviderHelper<IInventaireFinCpgService>.Instance.VerifierCoherenceInventaireFinCampagne(DRMEdite.MoisDeclaration, EntrFisc.Id, GereCapsuleComptaMat(), InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif);
				}
				if (this.CheckBusinessResult(result)) {
					if (VerificationDocumentInteropServiceProxy.Instance.PossedeDocumentEnDouble()) {
						// Duplicate documents block only a definitive dematerialised edition; in
						// every other case the message is a warning and printing goes on.
						if (EstDRMDemat && TypeEdition == DeclarationCst.TypeEditionDRMEnum.Definitive) {
							DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.ComptaMatCommun.ErreurDocDoubleDefinitif"), MessageBoxButton.OK);
							return;
						} else {
							DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.ComptaMatCommun.ErreurDocDouble"), MessageBoxButton.OK);
						}
					}

					IEnumerable<Site> sites = this.InstanceFor<SiteUIService>(SiteUIService.DefaultDescription).DonnerListe(out result);
					// The remote-site warning is shown only when the service call succeeds, the
					// option is active and at least one site is remote.
					if (this.CheckBusinessResult(result)
						&& InfosDossierUIContext.DefaultContext.PossedeOptionSaisieDecActive
						&& EnumerableHelper.IsNotNullOrEmpty(sites)
						&& sites.Any(x => x.EstSiteDistant)) {
						UIFormProxy<AvertissementFormProxy>.Instance.SetWarningParameters(ApplicationResources.Instance.GetString("ComptaMat.ComptaMatCommun.RemonteeSiteDistant"),
																						  ApplicationResources.Instance.GetString("ComptaMat.Declarations.Erreur.ImpressionDRM.ContinuerDRM"),
																						  ApplicationResources.Instance.GetString("ComptaMat.Declarations.Erreur.ImpressionDRM.AbandonnerDRM"));
						// Retry is the abandon answer of this dialog, so it ends the print; any
						// other result continues.
						if (UIFormProxy<AvertissementFormProxy>.Instance.ShowDialog(DialogHostButton.OKCancel) == DialogResult.Retry) {
							return;
						}
					}
					Imprimer(MotifEditionDRM.EditionDRMNormal);
				}
			}
		}

		private bool GereCapsuleComptaMat() {
			// Capsule management holds only if the rules say capsules are used and the capsule
			// list, when it loads without error, has at least one entry. If loading fails, the
			// rules' answer is kept.
			bool gereCapsuleComptaMat = MvtComptaMatRules.EstCapsulesUtiliseesComptaMat(EntrFisc);
			if (gereCapsuleComptaMat) {
				BusinessResult result;
				List<Capsule> capsulesComptaMat = this.InstanceFor<CapsuleUIService>(CapsuleUIService.DefaultDescription).DonnerListeParType(CapsuleListeCst.TypeCapsuleListeEnum.CapsulesComptaMat, out result);
				if (this.CheckBusinessResult(result)) {
					gereCapsuleComptaMat = EnumerableHelper.IsNotNullOrEmpty(capsulesComptaMat);
				}
			}
			return gereCapsuleComptaMat;
		}

		private void ImprimerDeclarationsCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			e.CanExecute = true;
		}

		public void ImprimerDRMHisto(object sender, ExecutedRoutedEventArgs e) {
			string fichierFull;

			// Each history flag is handled on its own, so several archived documents can be opened
			// in one call.
			if (HistoEditBalance) {
				fichierFull = CheminFichierPDF + HistoArchiveBalance;
				if (!string.IsNullOrEmpty(HistoArchiveBalance) && File.Exists(fichierFull)) {
					FileHelper.OpenFileWithShell(fichierFull);
				} else if (!string.IsNullOrEmpty(HistoArchiveBalance) && fichierFull.Contains("?")) {
					string[] listFileName = Directory.GetFiles(CheminFichierPDF, HistoArchiveBalance);
					foreach (String elt in listFileName) {
						FileHelper.OpenFileWithShell(elt);
					}
				} else {
					DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.FichierArchiveNonTrouve"), MessageBoxButton.OK);
				}
			}

			if (HistoEnvoiDematDRM) {
				BusinessResult result = new BusinessResult();
				// The dematerialised file is regenerated only when fiscal-entity parameters are
				// found; otherwise an empty result is checked and nothing happens.
				ParamEntrFisc paramEntrFisc = DonnerParamEntrFisc();
				if (paramEntrFisc != null) {
					// Uses the Id and month of the history row currently selected, and sends
					// through the web service when HistoEnvoiDematDRMParWebService is set.
					result.Merge(GenererFichierDematerialise(EditionHisto.CurrentItem.Id, EditionHisto.CurrentItem.Mois, paramEntrFisc, null, true, HistoEnvoiDematDRMParWebService));
				}
				CheckBusinessResult(result);
			}

			if (HistoEditListeDAADSA) {
				fichierFull = CheminFichierPDF + HistoArchiveListeDAADSA;
				if (!string.IsNullOrEmpty(HistoArchiveListeDAADSA) && File.Exists(fichierFull)) {
					FileHelper.OpenFileWithShell(fichierFull);
				} else if (!string.IsNullOrEmpty(HistoArchiveListeDAADSA) && fichierFull.Contains("?")) {
					string[] listFileName = Directory.GetFiles(CheminFichierPDF, HistoArchiveListeDAADSA);
					foreach (String elt in listFileName) {
						FileHelper.OpenFileWithShell(elt);
					}
				} else {
					DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.FichierArchiveNonTrouve"), MessageBoxButton.OK);
				}
			}

			// Unlike the balance and DAA/DSA lists, DAI and ANIVIN archives have no pattern
			// search; a missing file always gives the not-found message.
			if (HistoEditDAI) {
				fichierFull = CheminFichierPDF + HistoArchiveDAI;
				if (!string.IsNullOrEmpty(HistoArchiveDAI) && File.Exists(fichierFull)) {
					FileHelper.OpenFileWithShell(fichierFull);
				} else {
					DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.FichierArchiveNonTrouve"), MessageBoxButton.OK);
				}
			}

			if (HistoEditANIVIN) {
				fichierFull = CheminFichierPDF + HistoArchiveANIVIN;
				if (!string.IsNullOrEmpty(HistoArchiveANIVIN) && File.Exists(fichierFull)) {
					FileHelper.OpenFileWithShell(fichierFull);
				} else {
					DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.FichierArchiveNonTrouve"), MessageBoxButton.OK);
				}
			}

			// Runs after the other documents, so the Spanish register history is handled on every
			// call.
			ImpressionDRMHistoRegistreEspagne();
		}
	}
}
