/*
 * Holds the behaviour of the harvest entry view: handlers wired by the constructor in the other
 * part of the class, computed display properties, and the millesime assignment. Field changes flow
 * into handlers that can prompt the user, veto values, or push changes down to the
 * RecolteDetailView rows; validation checks the date against an open campaign and the current DRM
 * through IMvtComptaMatService before running RecolteRules.ControlerRecolte. Regional settings are
 * looked up through the fiscal warehouse of the selected company and depot on every read. Shared
 * state includes OrigineCalculLies, which marks a lees total update in progress,
 * DateLimiDeclarRecolte, set at initialization and used by the date check, and the module-wide
 * MillesimeListe, to which AffecterMillesime may add entries.
 */
namespace Lanlavik.GC.GestionCom.Stock.SaisieRecolte
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Markup;
	using System.Xml.Serialization;
	using System.Linq;
	using Lanlavik.Data;
	using Lanlavik.Data.Expressions;
	using Lanlavik.Data.PropertyDescription;
	using Lanlavik.Resources;
	using Lanlavik.Resources.Services;
	using Lanlavik.Rights;
	using Lanlavik.Rights.Services;
	using Lanlavik.Rights.Internal;
	using Lanlavik.ServiceModel;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.DependencyInjection;
	using Lanlavik.Windows.Input;
	using Lanlavik.Windows.Threading;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Common.UIEntities;
	using Lanlavik.GC.Common.Rights;
	using Lanlavik.GC.Common.UIAnnotations.DataAnnotations;
	using Lanlavik.GC.Contracts;	
	using Lanlavik.GC.ComptaMat;
	using Lanlavik.GC.ComptaMat.Parametre;	
    using Lanlavik.GC.ComptaMat.Declarations;
	using Lanlavik.GC.GestionCom.Produits;
    /// <summary>Cette classe décrit la vue associée a l'entité Recolte.</summary>
	public partial class RecolteView :
		EntityViewBase<Recolte>

	{
		#region Fields

		/// <summary>
		/// Backing field for DateLimiDeclarRecolte; RecolteViewInstance_Initialized sets it to day
		/// 10 of month 12 in the current clock year.
		/// </summary>
		private DateTime _dateLimiDeclarRecolte;

		#region Non modifiable
		/// <summary>
		/// Resolved from the module on each access, not cached in the view.
		/// </summary>
		private StockDataProvider StockDataProvider
		{
			get { return this.Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription); }
		}
		
		/// <summary>
		/// fournisseur de paramètrage de stock métier
		/// </summary>
		private ParametreComptaMatDataProvider ParametreProvider
		{
			// Also resolved from the module on each access; it supplies the fiscal warehouse and
			// regional parameter services used below.
			get { return this.Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription); }
		}
        #endregion Non modifiable				

		#endregion Fields

		#region Methods

		#region Gestionnaires d'événements

		/// <summary>
		/// Runs for any initialised detail, because the event is on the static detail descriptor.
		/// VolRecolte must have a value here, or .Value throws. Math.Round with no mode rounds a
		/// midpoint to even: a product of 12.5 gives 12 and 13.5 gives 14. GestionNbKgRecolt
		/// performs fresh service lookups on each call.
		/// </summary>
		private void RecolteDetailViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<RecolteDetail, RecolteDetailView> e)
		{
			if (this.GestionNbKgRecolt)
			{
				e.EntityView.NbKgRecoltes = Math.Round(e.EntityView.VolRecolte.Value * e.EntityView.CalculCoeffVinif(), 0);
			}
		}

		/// <summary>
		/// Only ever turns the panel on; selecting a detail without VCI management leaves
		/// InfoDetailVisible unchanged.
		/// </summary>
		private void DetailsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<RecolteDetailView> e)
		{
			if (this.Details.CurrentItem != null && this.Details.CurrentItem.DetailVinAlc != null && this.Details.CurrentItem.DetailVinAlc.GestionVCI)
			{
				this.InfoDetailVisible = true;
			}
		}

		/// <summary>
		/// MillesimeId is null before a millesime is assigned, and then the new entity gets
		/// Guid.Empty.
		/// </summary>
		private void MillesimeViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Millesime, MillesimeView> e)
		{
			e.NewEntity.Id = this.MillesimeId.GetValueOrDefault();
		}

		/// <summary>
		/// e.CurrentValue is the unit just set. Switching to L multiplies by 100 (2.5 becomes 250),
		/// switching to HL multiplies by 0.01 (250 becomes 2.5), and any other unit leaves values
		/// untouched through coefficient 0.
		/// </summary>
		private void UniteVolProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Recolte, RecolteView, StockCst.UnitesVolEnum> e)
		{
			decimal coefficient;
			if (e.CurrentValue == StockCst.UnitesVolEnum.L)
			{
				coefficient = 100m;
			}
			else if (e.CurrentValue == StockCst.UnitesVolEnum.HL)
			{
				coefficient = 0.01m;
			}
			else
			{
				coefficient = 0m;
			}

			if (coefficient != 0m)
			{
				foreach (RecolteDetailView recolteDetail in this.Details)
				{
					// Zero or null amounts are skipped. The write uses SetValueWithoutEdit, so the
					// rescaling does not put the detail row into edit mode.
					if (recolteDetail.VolVCIARepartir.GetValueOrDefault() != 0m)
					{
						recolteDetail.SetValueWithoutEdit<RecolteDetailView, Nullable<decimal>>(RecolteDetailView.VolVCIARepartirProperty, recolteDetail.VolVCIARepartir.GetValueOrDefault() * coefficient);
					}
				}
			}
		}

		/// <summary>
		/// The limit uses the current year on the clock, not the harvest date's year.
		/// </summary>
		private void RecolteViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<Recolte, RecolteView> e)
		{
			this.InfoDetailVisible = this.Details.CurrentItem != null && this.Details.CurrentItem.DetailVinAlc != null && this.Details.CurrentItem.DetailVinAlc.GestionVCI;
			this.OrigineCalculLies = OrigineCalulLies.NonDefini;
			this.DateLimiDeclarRecolte = new DateTime(DateTime.Now.Year, 12, 10);
		}

		/// <summary>
		/// Contrôle que la date de la récolte appartient à une campagne ouverte et à la DRM en cours
		/// </summary>
		private void ControlerDateSaisieCampagneEtDrm(EntityInstancePropertyValidatingEventArgs<Recolte, RecolteView> e)
		{
			// No date means no campaign or DRM check is made here.
			if (this.Dt.HasValue)
			{
				// The services take a list of depots, so the single DepotId is wrapped in a
				// one-element list.
				List<Guid> depotIds = new List<Guid>();
				depotIds.Add(this.DepotId);

				BusinessResult<bool> resultatCampagne = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(this.SocieteId, depotIds, this.Dt.Value);
				e.BusinessResult.Merge(resultatCampagne);
				// IsSuccess covers the whole accumulated result, so an earlier error or a failed
				// service call prevents the out-of-campaign error from being added on top.
				if (e.BusinessResult.IsSuccess && !resultatCampagne.Value)
				{
					Recolte entite = e.EntityView.Entity;
					e.BusinessResult.AddError(() => entite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne, null);
				}

				// The DRM check runs only when the campaign check left the result successful.
				if (e.BusinessResult.IsSuccess)
				{
					bool questionnerUtilisateur;
					DateTime dateDrm;
					BusinessResult<bool> resultatDrm = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(this.SocieteId, depotIds, this.Dt.Value, out questionnerUtilisateur, out dateDrm);
					e.BusinessResult.Merge(resultatDrm);
					if (e.BusinessResult.IsSuccess && !resultatDrm.Value)
					{
						Recolte entite = e.EntityView.Entity;
						// When the service reports the date is outside the DRM but does not ask
						// for confirmation, neither an error nor a warning is added.
						if (questionnerUtilisateur)
						{
							// The message gets the DRM month formatted as MM/yyyy and the harvest
							// date as a short date, in that order.
							string message = ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM",
																				   new object[] { dateDrm.ToString("MM/yyyy", CultureInfo.CurrentCulture), this.Dt.Value.ToShortDateString() });
							// Any answer other than Yes records an error on Dt and stops; Yes
							// records the same kind as a warning instead.
							if (DialogBox.ShowMessage(message, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
							{
								e.BusinessResult.AddError(() => entite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM, null);
								return;
							}

							e.BusinessResult.AddWarning(() => entite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM, null);
						}
					}
				}
			}
		}

		/// <summary>
		/// The Validating event is on a static descriptor, so every live view receives it; this
		/// guard keeps checks to the view being validated.
		/// </summary>
		private void RecolteViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Recolte, RecolteView> e)
		{
			if (e.EntityView != this)
				return;
			this.ControlerDateSaisieCampagneEtDrm(e);
			// RecolteRules runs only when no child detail is already in error. Any resulting
			// failure expands the detail panel so the rows in error can be seen.
			if (!e.IsChildInError)
			{
				e.BusinessResult.Merge(RecolteRules.ControlerRecolte(e.EntityView.UpdatingEntity, this.DonnerProduit));
				if (!e.BusinessResult.IsSuccess)
				{
					this.DeplierExpanderInfoDetail();
				}
			}
		}

		/// <summary>
		/// Module must be a SaisieRecolteModule; with the as cast, any other module type makes this
		/// line throw a NullReferenceException.
		/// </summary>
		private void RecolteViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Recolte, RecolteView> e)
		{
			(this.Module as SaisieRecolteModule).InitialiserRecolte(e.NewEntity);
		}

		/// <summary>
		/// A null proposed value skips the negative check, because the lifted comparison null &lt;
		/// 0 is false.
		/// </summary>
		private void TotalLiesProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Recolte, RecolteView, Nullable<decimal>> e)
		{
			if (e.ProposedValue < 0m)
			{
				e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations
					.Add(BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.VolumeSupZero);
			}

			// Runs unless the update started from the detail lees side, and only when no error has
			// been recorded. OrigineCalculLies stays TotalLies while the loop and prompt run, then
			// returns to NonDefini at the end.
			if (this.OrigineCalculLies != OrigineCalulLies.VolLies && e.BusinessResult.IsSuccess)
			{
				this.OrigineCalculLies = OrigineCalulLies.TotalLies;
				bool volLiesSaisi = false;
				decimal totalVolLies = 0m;
				foreach (RecolteDetailView recolteDetail in this.Details)
				{
					// Each detail's VolLies must have a value, or .Value throws.
					if (recolteDetail.VolLies.Value > 0m)
					{
						volLiesSaisi = true;
					}
					totalVolLies += recolteDetail.VolLies.Value;
				}

				// With details holding 3 and 2, a proposed total of 6 prompts and 5 does not. A
				// null total differs from any sum, so it prompts whenever some lees are entered.
				if (volLiesSaisi && totalVolLies != e.ProposedValue)
				{
					MessageBoxResult resultat = MessageBox.Show(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRecolte.QuestionModifVolLiesTotal"),
																ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRecolte.TitreModifVolLiesTotal"),
																MessageBoxButton.YesNo);
					switch (resultat)
					{
						// Yes zeroes every detail's VolLies inside its own BeginEdit/EndEdit and
						// keeps the new total; No sets CancelValue, which keeps the old total.
						case MessageBoxResult.Yes:
							{
								// Remise à zéro des volumes de lies des détails
								for (int i = 0; i < this.Details.Count; i++)
								{
									this.Details[i].BeginEdit();
									this.Details[i].VolLies = 0m;
									this.Details[i].EndEdit();
								}
								break;
							}
						case MessageBoxResult.No:
							{
								e.CancelValue = true;
								break;
							}
					}
				}

				this.OrigineCalculLies = OrigineCalulLies.NonDefini;
			}
		}

		/// <summary>
		/// Passed to RecolteRules.ControlerRecolte as the product lookup delegate.
		/// </summary>
		private BusinessResult<Produit> DonnerProduit(Guid produitId)
		{
			return this.Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(produitId);
		}

		#endregion Gestionnaires d'événements

		#region Commandes

		/// <summary>
		/// Static, since it belongs to the command descriptor; the target view arrives as
		/// e.EntityView. It requires a selected detail whose wine has a non-empty Id, plus a
		/// harvest date.
		/// </summary>
		private static void ActualiserVolEnCaveMutageCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<RecolteView> e)
		{
			// On test si on a un detail sélectionné
			if (e.EntityView.Details.CurrentItem != null && e.EntityView.Details.CurrentItem.DetailVinAlc != null && 
				!GuidHelper.IsNullOrEmpty(e.EntityView.Details.CurrentItem.DetailVinAlc.Id))
			{
				if (e.EntityView.Dt.HasValue)
				{
					decimal? volumeMutage = null;

					// The service result is checked through CheckBusinessResult; the mutage volume
					// comes back through the out parameter.
					e.EntityView.CheckBusinessResult(ServiceProviderHelper<ISaisieRecolteService>.Instance.ActualiserVolEnCaveMutage(e.EntityView.Details.CurrentItem.DetailVinAlc.Id, e.EntityView.DepotId,
																																	  e.EntityView.SocieteId, e.EntityView.Dt.Value, out volumeMutage));

					// Si on a trouvé un volume dans les mutages pour le vin sélectionné, on l'affecte dans le champ vol en cave
					if (volumeMutage != null)
					{
						// The detail is put into edit mode only if it is not already editing, and
						// no EndEdit follows here, so the change stays pending on the row.
						if (!e.EntityView.Details.CurrentItem.IsEditing)
						{
							e.EntityView.Details.CurrentItem.BeginEdit();
						}

						// The volume from the service is converted to this view's unit before
						// being written.
						e.EntityView.Details.CurrentItem.VolEnCave = StockRules.ConvertirVolumeSelonUnite((decimal)volumeMutage, e.EntityView.UniteVol);
					}
				}
			}
		}

		/// <summary>
		/// Visible as soon as any detail's wine passes EstBoutonActualiserMutageVisible; an empty
		/// list gives Collapsed. The value is re-evaluated when the current detail changes.
		/// </summary>
		[DependOn("Details.CurrentItem")]
		public Visibility ColVolEnCaveEtBoutonActualiserMutageVisibilite
		{
			get
			{
				Visibility visibilite = Visibility.Collapsed;

				foreach(RecolteDetailView recoltedetail in this.Details)
				{
					if(RecolteRules.EstBoutonActualiserMutageVisible(recoltedetail.DetailVinAlc))
					{
						visibilite = Visibility.Visible;
						break;
					}
				}

				return visibilite;
			}
		}

		/// <summary>
		/// Always the inverse of the property above, for elements shown in its place.
		/// </summary>
		[DependOn("Details.CurrentItem")]
		public Visibility NotColVolEnCaveEtBoutonActualiserMutageVisibilite
		{
			get
			{
				if (this.ColVolEnCaveEtBoutonActualiserMutageVisibilite == Visibility.Collapsed)
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		#endregion Commandes

		#region propriétés dynamique
        /// <summary>
        /// Has no DependOn, and loads the full VinAlc list on every read. It returns Hidden, which
        /// keeps layout space, when the load fails or no wine with a type is effervescent.
        /// </summary>
        public Visibility VinsEffervescentsVisibilite
		{
			get
			{
				Visibility vinsEffervescentVisibilite = Visibility.Hidden;
				BusinessResult<System.Collections.Generic.IEnumerable<VinAlc>> resultatVinAlc =
																	this.Module.InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerListe();
				if (!CheckBusinessResult(resultatVinAlc))
				{
					return vinsEffervescentVisibilite;
				}
				foreach(var vinAlc in resultatVinAlc.Value)
				{
					if (vinAlc.TypeVinAlcId.HasValue)
					{
						if (VinAlcRules.EstVinEffervescent(vinAlc.TypeVinAlcId.Value))
						{
							vinsEffervescentVisibilite = Visibility.Visible;
							break;
						}
					}
				}
				return vinsEffervescentVisibilite;
			}
		}

		/// <summary>
		/// Records which side started a lees update, so that TotalLiesProperty_Changing can tell a
		/// change coming from the per-detail lees.
		/// </summary>
		public enum OrigineCalulLies
		{
			NonDefini,
			TotalLies,
			VolLies
		}

		public OrigineCalulLies OrigineCalculLies { get; set; }

		public DateTime DateLimiDeclarRecolte
		{
			get { return this._dateLimiDeclarRecolte; }
			set { this._dateLimiDeclarRecolte = value; }
		}

		/// <summary>
		/// A fixed value of 4 decimal places for volumes.
		/// </summary>
		public static int NombreDecimalesVolume
		{
			get { return 4; }
		}

		/// <summary>
		/// Any unit other than HL shows the L label.
		/// </summary>
		[DependOn("UniteVol")]
		public string LibelleUnite
		{
			get
			{
				if (this.UniteVol == StockCst.UnitesVolEnum.HL)
				{
					return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRecolte.HL");
				}
				return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRecolte.L");
			}
		}

		/// <summary>
		/// Dt must have a value, or .Value throws; the label is the harvest year from RecolteRules
		/// in invariant culture.
		/// </summary>
		[DependOn("Dt")]
		public string LibelleCampagne
		{
			get
			{
				return RecolteRules.DonnerAnneeMillesimeRecolte(this.Dt.Value).ToString(CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// A null NrPiece compares false with 0, so both null and values of 0 or less return null.
		/// </summary>
		[DependOn("NrPiece")]
		public string NrPieceLibelle
		{
			get
			{
				if (this.NrPiece > 0)
				{
					return this.NrPiece.Value.ToString(CultureInfo.InvariantCulture);
				}
				return null;
			}
		}

		/// <summary>
		/// Makes two lookups, depot-company then fiscal warehouse, and throws through
		/// ThrowBusinessResult if either fails. It returns null when the depot has no fiscal
		/// warehouse.
		/// </summary>
		public EntrFisc EntrepotFiscal
		{
			get
			{
				BusinessResult resultat;
				DepotSociete depotSociete = this.StockDataProvider.DepotSocieteUIService.DonnerElementParEntityKey(this.SocieteId, this.DepotId, out resultat);
				this.ThrowBusinessResult(resultat);
				if (depotSociete != null && !GuidHelper.IsNullOrEmpty(depotSociete.EntrFiscId))
				{
					BusinessResult resultatEntrFisc;
					EntrFisc entrFisc = this.ParametreProvider.EntrFiscUIService.DonnerElement(depotSociete.EntrFiscId.Value, out resultatEntrFisc);
					this.ThrowBusinessResult(resultatEntrFisc);
					return entrFisc;
				}
				return null;
			}
		}

		/// <summary>
		/// Loads the complete fiscal warehouse list on every read.
		/// </summary>
		public List<EntrFisc> EntrFiscListe
		{
			get
			{
				BusinessResult resultat;
				List<EntrFisc> liste = this.ParametreProvider.EntrFiscUIService.DonnerListe(out resultat).ToList();
				this.ThrowBusinessResult(resultat);
				return liste;
			}
		}

		/// <summary>
		/// Each read evaluates EntrepotFiscal up to four times, and each evaluation repeats both
		/// lookups. The properties below read ParametreRegional up to twice per access.
		/// </summary>
		public ParamRegion ParametreRegional
		{
			get
			{
				if (this.EntrepotFiscal != null && !string.IsNullOrEmpty(this.EntrepotFiscal.ParamRegionId))
				{
					return this.ParametreProvider.ParamRegionUIService.DonnerElementParEntrFisc(this.EntrepotFiscal.ParamRegionId, this.EntrepotFiscal.Id);
				}
				return null;
			}
		}

		/// <summary>
		/// The region Id is compared ordinally, so case must match the Champagne code exactly.
		/// </summary>
		[DependOn("SocieteId")]
		[DependOn("DepotId")]
		public bool ParamRegioChampagne
		{
			get
			{
				if (this.ParametreRegional != null)
				{
					if (string.Equals(this.ParametreRegional.Id, ParametreCst.ParamRegionCode.Champagne, StringComparison.Ordinal))
					{
						return true;
					}
					return false;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns the non-Champagne vinification coefficient, or 0 when no regional parameters are
		/// found.
		/// </summary>
		[DependOn("SocieteId")]
		[DependOn("DepotId")]
		public decimal CoeffVinification
		{
			get
			{
				if (this.ParametreRegional != null)
				{
					return this.ParametreRegional.ParamRegionDetails.CoeffVinifNonChamp;
				}
				return 0m;
			}
		}

		/// <summary>
		/// Gates the kilogram calculation in RecolteDetailViewInstance_Initialized.
		/// </summary>
		[DependOn("SocieteId")]
		[DependOn("DepotId")]
		public bool GestionNbKgRecolt
		{
			get
			{
				return this.ParametreRegional != null && this.ParametreRegional.ParamRegionDetails.Recolte;
			}
		}

		[DependOn("SocieteId")]
		[DependOn("DepotId")]
		public decimal CoeffVinifChampagneBlanc
		{
			get
			{
				if (this.ParametreRegional != null)
				{
					return this.ParametreRegional.ParamRegionDetails.CoeffVinifChampBlanc;
				}
				return 0m;
			}
		}

		[DependOn("SocieteId")]
		[DependOn("DepotId")]
		public decimal CoeffVinifChampagneRouge
		{
			get
			{
				if (this.ParametreRegional != null)
				{
					return this.ParametreRegional.ParamRegionDetails.CoeffVinifChampRouge;
				}
				return 0m;
			}
		}

		/// <summary>
		/// With zero or one fiscal warehouse the grid is always editable. With two or more, both
		/// SocieteId and DepotId must be non-empty: two warehouses and an empty DepotId give false.
		/// </summary>
		[DependOn("SocieteId")]
		[DependOn("DepotId")]
		public bool GridEstEditable
		{
			get
			{
				if (this.EntrFiscListe.Count > 1)
				{
					if (!GuidHelper.IsNullOrEmpty(this.SocieteId) && !GuidHelper.IsNullOrEmpty(this.DepotId))
					{
						return true;
					}
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Converts the editability flag into the RightType consumed by the rights system.
		/// </summary>
		[DependOn("GridEstEditable")]
		public RightType GridEstEditableRightType
		{
			get { return GCRightTypeHelper.IsEnabledToRightType(this.GridEstEditable); }
		}

		/// <summary>
		/// Visible exactly when GridEstEditable is false, so a prompt can ask for company and
		/// depot.
		/// </summary>
		[DependOn("SocieteId")]
		[DependOn("DepotId")]
		public Visibility VisibilityDepotSocieRenseig
		{
			get
			{
				if (this.EntrFiscListe.Count > 1)
				{
					if (!GuidHelper.IsNullOrEmpty(this.SocieteId) && !GuidHelper.IsNullOrEmpty(this.DepotId))
					{
						return Visibility.Collapsed;
					}
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Every detail's VolRecolte must have a value, or .Value throws. Rows of 10 and 5.5 total
		/// 15.5; an empty list gives 0. It is recomputed when that field changes on any row, as are
		/// the totals below.
		/// </summary>
		[DependOn("Details[AnyItems].VolRecolte")]
		public decimal VolTotalRecolte
		{
			get
			{
				decimal total = 0m;
				foreach (RecolteDetailView recolteDetail in this.Details)
				{
					total += recolteDetail.VolRecolte.Value;
				}
				return total;
			}
		}

		[DependOn("Details[AnyItems].VolEnCave")]
		public decimal VolTotalEnCave
		{
			get
			{
				decimal total = 0m;
				foreach (RecolteDetailView recolteDetail in this.Details)
				{
					total += recolteDetail.VolEnCave.Value;
				}
				return total;
			}
		}

		[DependOn("Details[AnyItems].VolVSI")]
		public decimal VolTotalVSI
		{
			get
			{
				decimal total = 0m;
				foreach (RecolteDetailView recolteDetail in this.Details)
				{
					total += recolteDetail.VolVSI.Value;
				}
				return total;
			}
		}

		[DependOn("Details[AnyItems].VolDPLC")]
		public decimal VolTotalDPLC
		{
			get
			{
				decimal total = 0m;
				foreach (RecolteDetailView recolteDetail in this.Details)
				{
					total += recolteDetail.VolDPLC.Value;
				}
				return total;
			}
		}

		[DependOn("Details[AnyItems].VolVCI")]
		public decimal VolTotalVCI
		{
			get
			{
				decimal total = 0m;
				foreach (RecolteDetailView recolteDetail in this.Details)
				{
					total += recolteDetail.VolVCI.Value;
				}
				return total;
			}
		}

		/// <summary>
		/// Row details show for the selected row only while InfoDetailVisible is true.
		/// </summary>
		[DependOn("InfoDetailVisible")]
		public Microsoft.Windows.Controls.DataGridRowDetailsVisibilityMode DetailGridVisibilityMode
		{
			get
			{
				if (this.InfoDetailVisible)
				{
					return Microsoft.Windows.Controls.DataGridRowDetailsVisibilityMode.VisibleWhenSelected;
				}
				return Microsoft.Windows.Controls.DataGridRowDetailsVisibilityMode.Collapsed;
			}
		}

		[DependOn("InfoDetailVisible")]
		public string ExpanderLibelleToolTip
		{
			get
			{
				if (this.InfoDetailVisible)
				{
					return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRecolte.DetailCacher");
				}
				return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRecolte.DetailAfficher");
			}
		}

		/// <summary>
		/// Inverting each flag guarantees a value change whatever its prior state; each row's unit
		/// price is then recomputed for the new millesime.
		/// </summary>
		private void MillesimeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Recolte, RecolteView, Nullable<System.Guid>> e)
		{
			foreach (RecolteDetailView recolteDetailView in this.Details)
			{
				recolteDetailView.ListeManipulationMAJ = !recolteDetailView.ListeManipulationMAJ;
				recolteDetailView.ItemManipulationMAJ = !recolteDetailView.ItemManipulationMAJ;
				recolteDetailView.MettreAJourPrixUnitaire();
			}
		}

		/// <summary>
		/// A millesime is assigned only when at least one detail's wine is marked Millesime.
		/// </summary>
		private void DtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Recolte, RecolteView, Nullable<DateTime>> e)
		{
			bool detailContientMillesime = false;
			foreach (RecolteDetailView recDetView in this.Details)
			{
				if (recDetView.DetailVinAlc != null && recDetView.DetailVinAlc.Millesime)
				{
					detailContientMillesime = true;
				}
			}
			if (detailContientMillesime)
			{
				//récupération du millesime associé à la date de la récolte
				//si le millesime n'existe pas ou est non affecté on le créé ou on l'affecte
				AffecterMillesime();
			}
		}
		#endregion propriétés dynamique

		#region Traitements

		/// <summary>
		/// Dt must have a value, since each (DateTime)Dt cast throws otherwise. The year code is
		/// matched case-insensitively against the module's MillesimeListe, and a missing year is
		/// created and added there, so other views using the module see it too.
		/// </summary>
		public void AffecterMillesime()
		{
            if (!((SaisieRecolteModule)this.Module).MillesimeListe.Exists(
                                m =>
                                string.Equals(m.Code,
                                              RecolteRules.DonnerAnneeMillesimeRecolte((DateTime)Dt).ToString(
                                                  CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase)))
			{
				Millesime millesime = MillesimeRules.CreerMillesime(
																RecolteRules.DonnerAnneeMillesimeRecolte(
																	(DateTime)Dt));
				((SaisieRecolteModule)this.Module).MillesimeListe.Add(millesime);
			}
			// The view is put into edit mode when idle, so setting MillesimeId and editing the
			// reference happen inside an edit.
			if (this.EditState == EditState.None)
			{
				this.BeginEdit();
			}
			// Setting MillesimeId fires MillesimeIdProperty_Changed, which refreshes every
			// detail's unit price.
			this.MillesimeId = ((SaisieRecolteModule)this.Module).MillesimeListe.Find(
					m =>
					string.Equals(m.Code,
								  RecolteRules.DonnerAnneeMillesimeRecolte((DateTime)Dt).ToString(
									  CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase)).Id;
			// The reference view is aligned with the same list entry, copying its Id, the year
			// code and Visibilite.
			this.Millesime.BeginEdit();
			this.Millesime.Id = ((SaisieRecolteModule)this.Module).MillesimeListe.Find(
				m =>
				string.Equals(m.Code,
							  RecolteRules.DonnerAnneeMillesimeRecolte((DateTime)Dt).ToString(CultureInfo.InvariantCulture),
							  StringComparison.OrdinalIgnoreCase)).Id;
			this.Millesime.Code = RecolteRules.DonnerAnneeMillesimeRecolte((DateTime)Dt).ToString(CultureInfo.InvariantCulture);
			this.Millesime.Visibilite = ((SaisieRecolteModule)this.Module).MillesimeListe.Find(
				m =>
				string.Equals(m.Code,
							  RecolteRules.DonnerAnneeMillesimeRecolte((DateTime)Dt).ToString(CultureInfo.InvariantCulture),
							  StringComparison.OrdinalIgnoreCase)).Visibilite;
			this.Millesime.EndEdit();
		}

		/// <summary>
		/// Called when validation fails, so rows with errors become visible.
		/// </summary>
		public void DeplierExpanderInfoDetail()
		{
			this.InfoDetailVisible = true;
		}

		#endregion Traitements

		#region Messages usager

		/// <summary>
		/// Procédure déclenchée lors du changement de la date de la récolte
		/// </summary>
		private void DtProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Recolte, RecolteView, Nullable<DateTime>> e)
		{
			// Changement de campagne
			if (e.ProposedValue.HasValue && ((e.ProposedValue.Value.Day > e.EntityView.DateLimiDeclarRecolte.Day && e.ProposedValue.Value.Month == e.EntityView.DateLimiDeclarRecolte.Month)
				|| e.ProposedValue.Value.Month > e.EntityView.DateLimiDeclarRecolte.Month))
			{
				// The limit's month is 12, so the test is true only for days 11 to 31 of month 12,
				// whatever the year; day 10 passes silently. Before initialization the limit is
				// day 1 of month 1, and every date except day 1 of month 1 prompts.
				MessageBoxResult resultat = MessageBox.Show(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRecolte.MsgChanDateRecolte"),
															ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRecolte.QuestionChanDateRecolte"),
															MessageBoxButton.OKCancel);
				switch (resultat)
				{
					// OK keeps the date; DtProperty_Changed then assigns the millesime when a
					// detail's wine is millesimed.
					case MessageBoxResult.OK:
						{
							// On ne fait rien, la vue de millesimeView declenchée ensuite affectera le millesime
							break;
						}
					// Cancel adds an error violation, which rejects the proposed date.
					case MessageBoxResult.Cancel:
						{
							// Annuler la modification de la date
							e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations
								.Add(BusinessErrorKindsCommon.ErreursCommunes.DateIncorrecte, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Recolte.MsgDateIncorrecte);
							break;
						}
				}
			}
		}  
		#endregion Messages usager

		#endregion Methods
	} // Fin de la classe RecolteView
} // Fin du namespace
