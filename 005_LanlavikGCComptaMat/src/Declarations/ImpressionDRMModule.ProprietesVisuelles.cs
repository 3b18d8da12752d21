using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.ComptaMat.Declarations {

  /// <summary>
  /// Classe UICustomModule qui gère les propriétés visuelles de la vue ImpressionDRMView
  /// </summary>
  public partial class ImpressionDRMModule : UICustomModule<ImpressionDRMUI>, Dematerialisation.IDematerialisationProvider {

		/// <summary>
		/// Date de fin de la déclaration de douane pour l'Espagne
		/// </summary>
		public DateTime DtFinDeclarationDouaneEsp {
			get { return GetValue(DtFinDeclarationDouaneEspProperty); }
			set { SetValue(DtFinDeclarationDouaneEspProperty, value); }
		}

		#region Commande sur Douane

		/// <summary>
		/// Commande Douane : Exporter Vers
		/// </summary>
		public Windows.Input.ViewCommand DouaneExporterVersCommand {
			get {
				return (Windows.Input.ViewCommand)GetValue(DouaneExporterVersCommandProperty);
			}
		}

		/// <summary>
		/// Exécution de la commande 'DouaneExporterVers'
		/// </summary>
		private static void DouaneExporterVersCommandProperty_Execute(object sender, Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<ImpressionDRMModule> e) {
			// Nothing happens, and no message is shown, when the user has no edit right.
			if (e.EntityView.PossedeDroitEdition) {
				if (e.EntityView.EntrFisc.EntrepotEsp != null) {
					// Value is compared with true, so a null flag counts the same as unchecked; at
					// least one customs register must be selected.
					if ((e.EntityView.RegistreDouane.EstRegistreElaborationDouaneEsp.Value == true || e.EntityView.RegistreDouane.EstRegistreMatierePremiereEsp.Value == true || e.EntityView.RegistreDouane.EstRegistreProduitFiniEsp.Value == true)) {
						// A final edition closes the period. The user must confirm, and only a
						// validated export reloads the history and drops the screen back to
						// provisional, so a second closing can't follow at once.
						if (e.EntityView.TypeEdition == DeclarationCst.TypeEditionDRMEnum.Definitif) {
							if (MessageClotureMemeMois(false, true) == MessageBoxResult.OK) {
								ConteneurExportEsp conteneur = ChargeConteneurDouaneExport(e.EntityView);
								var result = SaisieExportRegistreDouaneEspFormProxy.Instance.ShowDialog(conteneur);
								if (result == Windows.DialogResult.Valid) {
									//// on recharge les historiques de drm pour cette entreprise et ces registres
									e.EntityView.ChargerHistoEntrFiscDRM();
									// Switching back to provisional also makes DroitRegistreEsp
									// Admin again and changes the button label.
									e.EntityView.TypeEdition = DeclarationCst.TypeEditionDRMEnum.Provisoire;
								}
							}
						} else {
							// A provisional export only opens the dialog; its result is ignored
							// and nothing is reloaded.
							ConteneurExportEsp conteneur = ChargeConteneurDouaneExport(e.EntityView);
							SaisieExportRegistreDouaneEspFormProxy.Instance.ShowDialog(conteneur);
						}
					} else {
						DialogBox.Warning(ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.MsgSelectionnerAuMoinsUnRegistre"));
					}
				} else {
					DialogBox.Warning(ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.MsgParametrerEntrepotFiscalEsp"));
				}
			}
		}
		#endregion

		#region Commande sur Agricole
		/// <summary>
		/// Commande Agricole : Exporter Vers
		/// </summary>
		public Windows.Input.ViewCommand AgriExporterVersCommand {
			get {
				return (Windows.Input.ViewCommand)GetValue(AgriExporterVersCommandProperty);
			}
		}
		/// <summary>
		/// Exécution de la commande 'AgriExporterVers'
		/// </summary>
		private static void AgriExporterVersCommandProperty_Execute(object sender, Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<ImpressionDRMModule> e) {
			if (e.EntityView.PossedeDroitEdition) {
				if (e.EntityView.EntrFisc.EntrepotEsp != null) {
					// Same rules as the customs export, checked against the agricultural register
					// flags.
					if ((e.EntityView.RegistreAgri.EstRegistreMiseEnBouteilleEsp.Value == true || e.EntityView.RegistreAgri.EstRegistrePratiqueOenologiqueEsp.Value == true || e.EntityView.RegistreAgri.EstRegistreESEsp.Value == true)) {
						if (e.EntityView.TypeEdition == DeclarationCst.TypeEditionDRMEnum.Definitif) {
							// The arguments are the reverse of the customs call: agricultural
							// true, customs false.
							if (MessageClotureMemeMois(true, false) == MessageBoxResult.OK) {
								ConteneurExportEsp conteneur = ChargeConteneurAgriExport(e.EntityView);
								var result = SaisieExportRegistreAgriEspFormProxy.Instance.ShowDialog(conteneur);
								if (result == Windows.DialogResult.Valid) {
									//// on recharge les historiques de drm pour cette entreprise et ces registres
									e.EntityView.ChargerHistoEntrFiscDRM();
									e.EntityView.TypeEdition = DeclarationCst.TypeEditionDRMEnum.Provisoire;
								}
							}
						} else {
							ConteneurExportEsp conteneur = ChargeConteneurAgriExport(e.EntityView);
							SaisieExportRegistreAgriEspFormProxy.Instance.ShowDialog(conteneur);
						}
					} else {
						DialogBox.Warning(ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.MsgSelectionnerAuMoinsUnRegistre"));
					}
				} else {
					DialogBox.Warning(ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.MsgParametrerEntrepotFiscalEsp"));
				}
			}
		}
		#endregion

		/// <summary>
		/// Commande : Paramétrer
		/// </summary>
		public Windows.Input.ViewCommand ParametrerCommand {
			get {
				return (Windows.Input.ViewCommand)GetValue(ParametrerCommandProperty);
			}
		} 

		/// <summary>
		/// Exécution de la commande : Paramétrer
		/// </summary>
		private static void ParametrerCommandProperty_Execute(object sender, Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<ImpressionDRMModule> e) {
			// The regional settings dialog opens for the warehouse of the edited declaration.
			Parametre.SaisieParametrageRegionalFormProxy.Instance.ShowDialog(e.EntityView.DRMEdite.EntrFiscId);
		}

    /// <summary>
    /// Pour savoir si c'est une première déclaration ou pas
    /// </summary>
    public bool PremiereDeclaration {
      get;
      set;
    }

    /// <summary>
    /// Recup de la campagne courante à partir de la date de fin de déclaration
    /// </summary>
    public Parametre.Campagne Campagne {
			get {
				BusinessResult result;
				// This is reloaded from the service on every read, never cached; the
				// BusinessResult is ignored.
				return DeclarationsDataProvider.CampagneUIService.ChargerElementParEntrFiscDt(DRMEdite.EntrFiscId, DtFinDeclaration, out result);
			}
    }

		/// <summary>
		/// Libellé du mois de déclaration
		/// </summary>
		[DependOn("DRMEdite.MoisDeclaration")]
		public String MoisDeclarationLib {
			get {
				// The month name follows the current UI culture, for example "mars 2024" in a
				// French UI.
				return DRMEdite.MoisDeclaration.ToString("MMMM yyyy", System.Globalization.CultureInfo.CurrentUICulture);
			}
		}

		/// <summary>
		/// Libellé du mois de déclaration pour les registres douaniers
		/// </summary>
		[DependOn("RegistreDouane.MoisDeclaration")]
		public String MoisDeclarationLibDouane {
			get {
				return RegistreDouane.MoisDeclaration.ToString("MMMM yyyy", System.Globalization.CultureInfo.CurrentUICulture);
			}
		}
		
		/// <summary>
		/// Mois de déclaration pour les registres à tenue permanente d'Agricole à partir du mois de la déclaration édité
		/// </summary>
		[DependOn("DRMEdite.MoisDeclaration")]
		public DateTime MoisDeclarationAgri {
			get {
				DateTime moisDeclaration;
				// Without a Spanish warehouse, or with a movement register, the register month is
				// simply the edited declaration month.
				if (EntrFisc.EntrepotEsp == null) {
					moisDeclaration = DRMEdite.MoisDeclaration;
				} else if (EntrFisc.EntrepotEsp.TypeRegistreAgri == DeclarationCst.TypeRegistreAgriEsp.RegistreMouvement) {
					moisDeclaration = DRMEdite.MoisDeclaration;
				} else if (EntrFisc.EntrepotEsp != null && EntrFisc.EntrepotEsp.TypeRegistreAgri == DeclarationCst.TypeRegistreAgriEsp.ConsultationAnnuele) {
					int moisFin = DRMEdite.MoisDeclaration.Month;
					int moisDebut = 0;
					switch (EntrFisc.PeriodiciteCampagne) {
						case Parametre.ParametreCst.PeriodiciteCampagneEnum.CampagneCivile:
							moisDebut = 1;
							break;
						case Parametre.ParametreCst.PeriodiciteCampagneEnum.CampagneExercice:
							// With this value moisDebut is 0, so the branch below always builds
							// the following year's date with month 0, which DateTime rejects and
							// which throws.
							moisDebut = 0;
							break;
						case Parametre.ParametreCst.PeriodiciteCampagneEnum.Personnalisee:
							BusinessResult result2;
							// This takes the start month of the company's latest exercise; the
							// BusinessResult is not checked.
							moisDebut = ServiceModel.ServiceProviderHelper<Common.IEntrepriseFacturanteService>.Instance.DonnerDernierExercice(EntrFisc.SocieteId, out result2).DtDebut.Month;
							break;
						case Parametre.ParametreCst.PeriodiciteCampagneEnum.AChallenge:
							moisDebut = EntrFisc.MoisDebutCampagne.Value;
							break;
					}

					// Annual consultation: if the declared month is on or before the campaign's
					// start month, that start month in the declared year is used, otherwise the
					// start month of the following year. Example: start month 9 and declared month
					// 5 gives September of the same year; declared month 10 gives September of the
					// next year.
					if (moisFin <= moisDebut)
						moisDeclaration = new DateTime(DRMEdite.MoisDeclaration.Year, moisDebut, 1);
					else
						moisDeclaration = new DateTime(DRMEdite.MoisDeclaration.Year + 1, moisDebut, 1);
				} else {
					// Quarterly register: moisDebut is moved forward in steps of three until it
					// reaches the declared month, giving the month that closes the quarter as
					// counted from the campaign start.
					int moisFin = DRMEdite.MoisDeclaration.Month;
					int moisDebut = 0;
					switch (EntrFisc.PeriodiciteCampagne) {
						case Parametre.ParametreCst.PeriodiciteCampagneEnum.CampagneCivile:
							moisDebut = 0;
							// Civil campaign: stepping starts from 0, so quarters end on months 3,
							// 6, 9 and 12. Example: declared month 11 steps 0, 3, 6, 9, 12.
							while (moisFin > moisDebut) {
								moisDebut += 3;
							}
							break;
						case Parametre.ParametreCst.PeriodiciteCampagneEnum.CampagneExercice:
							moisDebut = 0; 
							while (moisFin > moisDebut) {
								moisDebut += 3;
							}
							break;
						case Parametre.ParametreCst.PeriodiciteCampagneEnum.Personnalisee:
							BusinessResult result2;
							// The exercise start month is reduced to its position within a quarter
							// (0, 1 or 2) before the stepping. Example: an exercise starting in
							// month 10 gives (10 - 1) % 3 = 0, so declared month 5 steps 0, 3, 6
							// and ends on June.
							moisDebut = (ServiceModel.ServiceProviderHelper<Common.IEntrepriseFacturanteService>.Instance.DonnerDernierExercice(EntrFisc.SocieteId, out result2).DtDebut.Month - 1) % 3;
							while (moisFin > moisDebut) {
								moisDebut += 3;
							}
							break;
						case Parametre.ParametreCst.PeriodiciteCampagneEnum.AChallenge:
							// The same reduction is applied to the configured campaign start
							// month; a null MoisDebutCampagne throws here.
							moisDebut = (EntrFisc.MoisDebutCampagne.Value - 1) % 3;
							while (moisFin > moisDebut) {
								moisDebut += 3;
							}
							break;
						default:
							while (moisFin > moisDebut) {
								moisDebut += 3;
							}
							break;
					}
					// Stepping can pass 12 (for example 13 for a campaign starting in February and
					// declared month 11), so the month wraps round into the following year.
					if (moisDebut > 12) {
						moisDebut -= 12;
						moisDeclaration = new DateTime(DRMEdite.MoisDeclaration.Year + 1, moisDebut, 1);
					}
					else
						moisDeclaration = new DateTime(DRMEdite.MoisDeclaration.Year, moisDebut, 1);
				}
				return moisDeclaration;
			}
		}

		/// <summary>
		/// Libellé du mois de déclaration pour les registres à tenue permanente d'Agricole
		/// </summary>
		[DependOn("RegistreAgri.MoisDeclaration")]
		public String MoisDeclarationLibAgri {
			get {
				return RegistreAgri.MoisDeclaration.ToString("MMMM yyyy", System.Globalization.CultureInfo.CurrentUICulture);
			}
		}

    /// <summary>
    /// Libellé du bouton Douane Espagne fonction du périodique de declaration d'impot
    /// </summary>
    [DependOn("DRMEdite.EntrFiscId")]
    public String EditDouaneEspagneLib {
      get {
        // Quarterly tax declaration changes the Spanish customs button label; a null warehouse
        // gives the default label.
        if (this.EntrFisc != null && this.EntrFisc.PeriodDeclarImpot == Parametre.ParametreCst.PeriodDeclarImpotEnum.Trimestriellement) {
          return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.EditDouaneTrimEspagne");
        } else {
          return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.EditDouaneEspagne");
        }
      }
    }

		#region Dématérialisation SingleDoc
		/// <summary>
		/// Est-ce que le DRM est dans une entreprise démat ?
		/// </summary>
		public bool EstDRMDemat {
			get { return GetValue(EstDRMDematProperty); }
			set { SetValue(EstDRMDematProperty, value); }
		}

		[DependOn("EstDRMDemat")]
		public String LibelleDRMDeclarant {
			get {
				// For an electronic declaration the declarant entry becomes the paper copy.
				if (!this.EstDRMDemat) {
					return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.EditDRMDéclarant");
				} else {
					return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.ExemplairePapier");
				}
			}
		}

		[DependOn("EstDRMDemat")]
		public String OuvrirParamGenComptaMat {
			get {
				if (!this.EstDRMDemat) {
					return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.ParametrerDemat");
				} else {
					return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.Parametrer");
				}
			}
		}

		// <summary>
		// Visibilité sur la colonne Libellé pour la DRM vers le Ciel
		// </summary>
		[DependOn("DRMEdite.EntrFiscId")]
		[DependOn("PortailEditionDematDRM")]
		public Visibility VisibiliteColonneLibelleCiel {
			get {
				var visi = Visibility.Collapsed;
				// The label column stays collapsed unless the warehouse has parameters and either
				// its stored portal or the portal chosen for this edition is the customs portal.
				if (EntrFisc.ParamEntrFiscId.HasValue) {
					var result = InstanceFor<Parametre.ParamEntrFiscUIService>().DonnerElement(EntrFisc.ParamEntrFiscId.Value);
					if (CheckBusinessResult(result) && result.Value != null) {
						visi = (result.Value.PortailDematDRM == Parametre.ParametreCst.TypeDRMPortailDemat.PortailDouane || PortailEditionDematDRM == Parametre.ParametreCst.TypeDRMPortailDemat.PortailDouane) ? Visibility.Visible : Visibility.Collapsed;
					}
				}
				return visi;
			}
		}

		#endregion //Dématérialisation SingleDoc

		#region Driots associés à la vue ImpressionDRMView

		/// <summary>
		/// RightType associé aux informations concernant l'Entrepot fiscal de la DRM
		/// </summary>
		public static RightType EntrFiscRightType {
			get {
				// Read-only when the declaration preparation concept is not visible for the
				// current user.
				var readOnly = !VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.PrepDeclaration).Visible;
				return RightTypeHelper.ReadOnlyToRightType(readOnly);
			}
		}

		/// <summary>
		/// RightType associé au panel des informations concernant l'Entrepot fiscal de la DRM
		/// </summary>
		public static RightType PanelEntrFiscRightType {
			get {
				return RightTypeHelper.VisibilityToRightType(VisibiliteComptaMatUIService.EstVisibleConcept(VisibiliteComptaMatEnum.PrepDeclaration));
			}
		}

		/// <summary>
		/// RightType associé aux informations DRM Définitive
		/// </summary>
		[DependOn("TypeEdition")]
		public RightType InfoDrmDefinitiveRightType {
			get {
				// The result is never more than read-only: hidden when the edition is not final,
				// otherwise read-only.
				return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(TypeEdition == DeclarationCst.TypeEditionDRMEnum.Definitif), RightType.ReadOnly);
			}
		}

		/// <summary>
		/// RightType associé aux registres douaniers (DRM Definitif + Concernés)
		/// </summary>
		[DependOn("TypeEdition")]
		public RightType DroitRegistreEsp {
			get {
				// Spanish registers can be edited only in provisional mode.
				if (TypeEdition != DeclarationCst.TypeEditionDRMEnum.Provisoire)
					return RightType.ReadOnly;
				return RightType.Admin;
			}
		}


		/// <summary>
		/// Intitulé dy bouton 'Exporter vers' suivant la version de la DRM
		/// </summary>
		[DependOn("TypeEdition")]
		public String IntituleBtnExporterVers {
			get {
				// The Spanish application exports (and closes when final); the others print.
				if (TypeEdition == DeclarationCst.TypeEditionDRMEnum.Definitif) {
					if (UIContextBase<Common.InfosAppliUIContext>.DefaultContext.EstAppliEspagne)
						return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.ExporterVersEtCloturer");
					return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.ImprimerDefinitive");
				} else {
					if (UIContextBase<Common.InfosAppliUIContext>.DefaultContext.EstAppliEspagne)
						return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.ExporterVers");
					return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.ImprimerProvisoire");
				}
			}
		}

		/// <summary>
		/// Indique si le type d'édition DRM c'est Provisoire
		/// </summary>
		bool Provisoire {
			get {
				return TypeEdition == DeclarationCst.TypeEditionDRMEnum.Provisoire;
			}
		}

		/// <summary>
		/// Indique si le type d'édition DRM c'est Définitif
		/// </summary>
		bool Definitive {
			get {
				return TypeEdition == DeclarationCst.TypeEditionDRMEnum.Definitif;
			}
		}

		/// <summary>
		/// Chemin du fichier PDF
		/// </summary>
		String CheminFichierPDF {
			get {
				// The path is fetched once and cached; an empty result is fetched again on the
				// next read. Violations are thrown instead of returning a partial path.
				if (String.IsNullOrEmpty(_cheminFichierPDF)) {
					BusinessResult br;
					_cheminFichierPDF = Interop.ReportGComptaMatServiceProxy.Instance.DonnerCheminGenerationPdfDRM(out br);
					if (br.HasViolations()) {
						this.ThrowBusinessResult(br);
					}
				}
				return _cheminFichierPDF;
			}
		}

		/// <summary>
		/// RightType associé à l'exemplaire BALANCE
		/// </summary>
		public static RightType BalanceRightType {
			get {
				// Visible in France, and in any application that is not Spanish.
				return RightTypeHelper.VisibilityToRightType(UIContextBase<Common.InfosAppliUIContext>.DefaultContext.EstAppliFrance || !UIContextBase<Common.InfosAppliUIContext>.DefaultContext.EstAppliEspagne);
			}
		}

		/// <summary>
		/// RightType associé à l'édition d'autre des formulaires en Espagne
		/// </summary>
		[DependOn("EditDouaneEspagneRightType")]
		public static RightType EditionEspagneRightType {
			get {
				// Visible exactly when the Spanish customs group is visible, that is in the
				// Spanish application.
				return RightTypeHelper.VisibilityToRightType(EditDouaneEspagneRightType != RightType.None);
			}
		}

		/// <summary>
		/// RightType associé aux exemplaires Papier (DRM Definitif + !EstDRMDemat + BALANCE)
		/// </summary>
		public RightType ExemplaireFranceRightType {
			// Shown only when balance copies are allowed and the regional parameters name at least
			// one paper form; ParamRegionDetails is assumed not null.
			get { return RightTypeHelper.VisibilityToRightType(BalanceRightType != RightType.None && ParamRegion != null && (!String.IsNullOrEmpty(ParamRegion.ParamRegionDetails.FormExempDeclarant) || !String.IsNullOrEmpty(ParamRegion.ParamRegionDetails.FormDouane) || !String.IsNullOrEmpty(ParamRegion.ParamRegionDetails.FormInterprof1) || !String.IsNullOrEmpty(ParamRegion.ParamRegionDetails.FormInterprof2))); }
		}

		/// <summary>
		/// RightType associé aux exemplaires Papier en Edition
		/// </summary>
		[DependOn("TypeEdition")]
		[DependOn("EstDRMDemat")]
		public RightType EditBalanceRightType {
			// Paper copies are read-only unless the edition is final and not electronic; they are
			// hidden when balance copies are not allowed.
			get { return RightTypeHelper.GetMoreRestritive(RightTypeHelper.ReadOnlyToRightType(!(Definitive && !EstDRMDemat)), RightTypeHelper.VisibilityToRightType(BalanceRightType != RightType.None)); }
		}

		/// <summary>
		/// Visibilite associé aux groupes des exemplaires Papier
		/// </summary>
		[DependOn("EstDRMDemat")]
		public Visibility EditBalanceVisibilite {
			get {
				if (!EstDRMDemat) {
					return Visibility.Visible;
				} else {
					return Visibility.Collapsed;
				}
			}
		}

    /// <summary>
    /// RightType associé aux exemplaires Papier en Edition
    /// </summary>
    [DependOn("EstDRMDemat")]
    public RightType LibelleExemplaireRightType {
      get {
        // Electronic declarations hide the paper copy labels completely.
        if (EstDRMDemat == true) {
          return RightType.None;
        } else {
          return EditBalanceRightType;
        }
      }
    }
    
		/// <summary>
		/// RightType associé aux exemplaires Papier pour le Déclarant (DRM Pro Détention)
		/// </summary>
		[DependOn("DRMEdite.AnivinEdite")]
		[DependOn("DRMEdite.DAIEdite")]
		[DependOn("DRMEdite.ListeDAADSAEdite")]
		[DependOn("DRMEdite.RegistreESEdite")]
		[DependOn("EstDRMDemat")]
		[DependOn("DRMEdite.EntrFiscId")]
		[DependOn("TypeEdition")]
		public RightType DRMDeclarantRightType {
			get {
				// The declarant copy is read-only when paper editing or its form is unavailable,
				// or once the electronic balance was sent and any annex has already been edited.
				if ((EditBalanceRightType != RightType.Admin || RightTypeHelper.ReadOnlyToRightType(ParamRegion == null || String.IsNullOrEmpty(ParamRegion.ParamRegionDetails.FormExempDeclarant)) != RightType.Admin) || ((DRMEdite.BalanceDematEnvoye && (DRMEdite.AnivinEdite || DRMEdite.DAIEdite || DRMEdite.ListeDAADSAEdite || DRMEdite.NonApurementEdite || DRMEdite.RegistreDetentionEdite || DRMEdite.RegistreEmbouEdite || DRMEdite.RegistreESEdite || DRMEdite.RegistreManipEdite)))) {
					return RightType.ReadOnly;
				} else {
					return RightType.Admin;
				}
			}
		}

    /// <summary>
    /// RightType associé aux exemplaires Papier pour la Douane
    /// </summary>
    [DependOn("EstDRMDemat")]
    public RightType DRMDouaneRightType {
      get {
        if (!EstDRMDemat) {
          // Paper copies follow the paper editing right and also become read-only when their
          // regional form is not set.
          return RightTypeHelper.GetMoreRestritive(EditBalanceRightType, RightTypeHelper.ReadOnlyToRightType(ParamRegion == null || String.IsNullOrEmpty(this.ParamRegion.ParamRegionDetails.FormDouane)));
        } else {
          return RightType.None;
        }
      }
    }

    /// <summary>
    /// RightType associé aux exemplaires Papier pour les Interprofessions (DRM Detention + ?France)
    /// </summary>
    [DependOn("EstDRMDemat")]
    public RightType DRMInterprof1RightType {
      get {
        // Interprofession copies exist only in the French application.
        if (UIContextBase<Common.InfosAppliUIContext>.DefaultContext.EstAppliFrance && !EstDRMDemat) {
          return RightTypeHelper.GetMoreRestritive(EditBalanceRightType, RightTypeHelper.ReadOnlyToRightType(ParamRegion == null || String.IsNullOrEmpty(ParamRegion.ParamRegionDetails.FormInterprof1)));
        }else {
          return RightType.None;
        }
      }
    }

    /// <summary>
    /// RightType associé aux exemplaires Papier pour les Interprofessions (DRM Detention + ?France)
    /// </summary>
    [DependOn("EstDRMDemat")]
    public RightType DRMInterprof2RightType {
      get {
        if (UIContextBase<Common.InfosAppliUIContext>.DefaultContext.EstAppliFrance && !EstDRMDemat) {
          return RightTypeHelper.GetMoreRestritive(EditBalanceRightType, RightTypeHelper.ReadOnlyToRightType(ParamRegion == null || String.IsNullOrEmpty(ParamRegion.ParamRegionDetails.FormInterprof2)));
        } else {
          return RightType.None;
        }
      }
    }

    /// <summary>
    /// RightType associé aux exemplaires Papier pour un drm dématérialisée (DRM Definitif)
    /// </summary>
    [DependOn("TypeEdition")]
    [DependOn("DRMEdite.EntrFiscId")]
    public RightType DRMCheminFichierDematRightType {
      get {
        var paramEntr = DonnerParamEntrFisc();
        // Helix or web-service portals hide the file path; otherwise it can be edited only for a
        // final edition.
        if (paramEntr != null && paramEntr.EstDematDRM) {
          if (Declarations.Dematerialisation.DematerialisationRules.EstPortailHelix(paramEntr.PortailDematDRM) || Declarations.Dematerialisation.DematerialisationRules.EstPortailParametreWebService(paramEntr)) {
            return RightType.None;
          }
        }
        if (!Provisoire) {
          return RightType.Admin;
        } else {
          return RightType.ReadOnly;
        }
      }
    }

    /// <summary>
    /// Visibilite associée au groupe Envoi DRM Dematerialisé (DRM Definitif + EstDRMDemat)
    /// </summary>
    [DependOn("EstDRMDemat")]
    public Visibility VisibiliteEnvoiDRMDemat {
      get {
        if (!EstDRMDemat)
          return Visibility.Collapsed;
        else
          return Visibility.Visible;
      }
    }

		/// <summary>
		/// Visibilité associée au groupe Bordeaux (DRM Dematerialisé)
		/// </summary>
		[DependOn("DRMEdite.EntrFiscId")]
		public Visibility VisibiliteDRMDematBordeaux {
			get {	
				Parametre.ParamEntrFisc paramEntr = this.DonnerParamEntrFisc();
				// paramEntr is read without a null check, so warehouse parameters must exist
				// whenever this is evaluated.
				if (!EstDRMDemat || paramEntr.PortailDematDRM != Parametre.ParametreCst.TypeDRMPortailDemat.PortailDGDDI) {
					return Visibility.Collapsed;
				} else {
					return Visibility.Visible;
				}
			}
		}

		/// <summary>
		/// Visibilité associée au groupe ProDouane (DRM Dematerialisé)
		/// </summary>
		[DependOn("DRMEdite.EntrFiscId")]
		public Visibility VisibiliteDRMDematProdouane {
			get {
				Parametre.ParamEntrFisc paramEntr = this.DonnerParamEntrFisc();
				// Shown only for electronic declarations sent through the customs portal.
				if (!EstDRMDemat || (paramEntr.PortailDematDRM != Parametre.ParametreCst.TypeDRMPortailDemat.PortailDouane)) {
					return Visibility.Collapsed;
				} else {
					return Visibility.Visible;
				}
			}
		}

		/// <summary>
		/// Visibilité associée au groupe PortailHelix (DRM Dematerialisé)
		/// </summary>
		[DependOn("DRMEdite.EntrFiscId")]
		public Visibility VisibiliteDRMDematPortailHelix {
			get {
				Parametre.ParamEntrFisc paramEntr = this.DonnerParamEntrFisc();
				// Shown only for electronic declarations whose portal is a Helix portal.
				if (!EstDRMDemat || !Declarations.Dematerialisation.DematerialisationRules.EstPortailHelix(paramEntr.PortailDematDRM)) {
					return Visibility.Collapsed;
				} else {
					return Visibility.Visible;
				}
			}
		}
		#endregion //Driots associés à la vue ImpressionDRMView

		#region Historique
		/// <summary>
		/// Libellé "Historique des demandes d'impression"
		/// </summary>
		public static String HistoEditBalanceLib {
			get {
				if (UIContextBase<Common.InfosAppliUIContext>.DefaultContext.EstAppliEspagne) {
					return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.HistoEditBalanceEspagne");
				} else {
					return ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.HistoEditBalance");
				}
			}
		}
		#endregion //Historique

		#region Page Edit

		#region Espagne

		/// <summary>
		/// RightType associé au groupe Anivin en Espagne (Agricole + Anivin activé)
		/// </summary>
		public RightType AnivinRightType {
			get {
				BusinessResult businessResult;
				// The wine/alcohol list is loaded on each read and a failed load throws; the group
				// is shown only in France and when a listed product is concerned.
				var vinAlcs = ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe(out businessResult);
				ThrowBusinessResult(businessResult);
				return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(UIContextBase<Common.InfosAppliUIContext>.DefaultContext.EstAppliFrance),
				RightTypeHelper.VisibilityToRightType(Parametre.VinAlcRules.ConcerneAnivin(vinAlcs.ToList())));
			}
		}

		#endregion

		/// <summary>
		/// RightType associé au groupe Douane Espagne (Agricole + Douane)
		/// </summary>
		public static RightType EditDouaneEspagneRightType {
			get {
				return RightTypeHelper.VisibilityToRightType(UIContextBase<Common.InfosAppliUIContext>.DefaultContext.EstAppliEspagne);
			}
		}

		/// <summary>
		/// RightType associé au groupe Conseil Appel Espagne (Agricole + DDA)
		/// </summary>
		public static RightType DRMConseilAppelEspagneRightType {
			get {
				return RightTypeHelper.VisibilityToRightType(UIContextBase<Common.InfosAppliUIContext>.DefaultContext.EstAppliEspagne);
			}
		}

		#endregion //Page Edit

	}

}
