using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Expeditions;
namespace Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage {
public class EtapePanachageView : EntityViewBase<EtapePanachage> {
	#region Properties
	#region Calculated Properties
	/// <summary>Spécifie du texte d'aide</summary>
	[DependOn("NbColisMaxInfo")]
	public string NbColisInfo {
		get {
			return ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisiePanachageForm.InfoNbColis", NbColisMaxInfo);
		}
	}

	/// <summary>Retourne le type d'accès aux éléments à panacher</summary>
	[DependOn("EmballageId")]
	public Lanlavik.Rights.RightType AccesElementsAPanacher {
		get {
			if (EmballageId.IsNullOrEmpty()) {
				return Lanlavik.Rights.RightType.Read;
			}
			else {
				return Lanlavik.Rights.RightType.Write;
			}
		}
	}
	#endregion
	#region Fields
	/// <summary>Describes the <see cref="NbColisMaxInfo"/> property.</summary>
	public static readonly ViewValueProperty<EtapePanachageView, int> NbColisMaxInfoProperty = new ViewValueProperty<EtapePanachageView, int>("NbColisMaxInfo");
	/// <summary>Describes the <see cref="VisibiliteColonneLot"/> property.</summary>
	public static readonly ViewValueProperty<EtapePanachageView, Visibility> VisibiliteColonneLotProperty = new ViewValueProperty<EtapePanachageView, Visibility>("VisibiliteColonneLot");
	/// <summary>Describes the <see cref="ElementAColiserCourrantEnModification"/> property.</summary>
	public static readonly ViewValueProperty<EtapePanachageView, Guid> ElementAColiserCourrantEnModificationProperty = new ViewValueProperty<EtapePanachageView, Guid>("ElementAColiserCourrantEnModification");
	/// <summary>Describes the <see cref="MiseEnEdit"/> property.</summary>
	public static readonly ViewValueProperty<EtapePanachageView, bool> MiseEnEditProperty = new ViewValueProperty<EtapePanachageView, bool>("MiseEnEdit", ViewPropertyOptions.Standard);
	#endregion
	#region Binding Properties
	/// <summary>Retourne ou spécifie la valeur de la propriété <see cref="NbColisMaxInfo"/>.</summary>
	public int NbColisMaxInfo {
		get {
			return GetValue(NbColisMaxInfoProperty);
		}
		set {
			SetValue(NbColisMaxInfoProperty, value);
		}
	}
	/// <summary>Retourne ou spécifie la valeur de la propriété <see cref="VisibiliteColonneLot"/>.</summary>
	public Visibility VisibiliteColonneLot {
		get {
			return GetValue(VisibiliteColonneLotProperty);
		}
		set {
			SetValue(VisibiliteColonneLotProperty, value);
		}
	}
	/// <summary>Retourne ou spécifie la valeur de la propriété <see cref="ElementAColiserCourrantEnModification"/>.</summary>
	public Guid ElementAColiserCourrantEnModification {
		get {
			return GetValue(ElementAColiserCourrantEnModificationProperty);
		}
		set {
			SetValue(ElementAColiserCourrantEnModificationProperty, value);
		}
	}
	/// <summary>Retourne ou spécifie la valeur de la propriété <see cref="MiseEnEdit"/>.</summary>
	public bool MiseEnEdit {
		get {
			return GetValue(MiseEnEditProperty);
		}
		set {
			SetValue(MiseEnEditProperty, value);
		}
	}
	#endregion
	#region EntityView Binding Properties
	#region EtapePanachageViewInstance
	/// <summary>
	/// Describes the instance of <see cref="EtapePanachageView"/>.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public static readonly EntityInstanceProperty<EtapePanachage, EtapePanachageView> EtapePanachageViewInstance = new EntityInstanceProperty<EtapePanachage, EtapePanachageView>();
	#endregion
	#region QteParColis
	/// <summary>
	/// Describes the <see cref="QteParColis"/> property.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public static readonly EntityValueProperty<EtapePanachage, EtapePanachageView, System.Nullable<double>> QteParColisProperty = new EntityValueProperty<EtapePanachage, EtapePanachageView, System.Nullable<double>>("QteParColis");
	/// <summary>
	/// Retourne ou spécifie la valeur de la propriété <see cref="QteParColis"/>.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public System.Nullable<double> QteParColis {
		get {
			return GetValue(QteParColisProperty);
		}
		set {
			SetValue(QteParColisProperty, value);
		}
	}
	#endregion
	#region EmballageId
	/// <summary>
	/// Describes the <see cref="EmballageId"/> property.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public static readonly EntityValueProperty<EtapePanachage, EtapePanachageView, System.Guid> EmballageIdProperty = new EntityValueProperty<EtapePanachage, EtapePanachageView, System.Guid>("EmballageId");
	/// <summary>
	/// Retourne ou spécifie la valeur de la propriété <see cref="EmballageId"/>.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public System.Guid EmballageId {
		get {
			return GetValue(EmballageIdProperty);
		}
		set {
			SetValue(EmballageIdProperty, value);
		}
	}
	#endregion
	#region NbColis
	/// <summary>
	/// Describes the <see cref="NbColis"/> property.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public static readonly EntityValueProperty<EtapePanachage, EtapePanachageView, System.Nullable<int>> NbColisProperty = new EntityValueProperty<EtapePanachage, EtapePanachageView, System.Nullable<int>>("NbColis");
	/// <summary>
	/// Retourne ou spécifie la valeur de la propriété <see cref="NbColis"/>.
	/// </summary>
	/// <remarks>
	/// Format d'édition / saisie : <see cref="NbColisProperty"/>
	/// </remarks>
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public System.Nullable<int> NbColis {
		get {
			return GetValue(NbColisProperty);
		}
		set {
			SetValue(NbColisProperty, value);
		}
	}
	#endregion
	#region NrEtape
	/// <summary>
	/// Describes the <see cref="NrEtape"/> property.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public static readonly EntityValueProperty<EtapePanachage, EtapePanachageView, System.Nullable<int>> NrEtapeProperty = new EntityValueProperty<EtapePanachage, EtapePanachageView, System.Nullable<int>>("NrEtape");
	/// <summary>
	/// Retourne ou spécifie la valeur de la propriété <see cref="NrEtape"/>.
	/// </summary>
	/// <remarks>
	/// Format d'édition / saisie : <see cref="NrEtapeProperty"/>
	/// </remarks>
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public System.Nullable<int> NrEtape {
		get {
			return GetValue(NrEtapeProperty);
		}
		set {
			SetValue(NrEtapeProperty, value);
		}
	}
	#endregion
	#region Elements
	/// <summary>
	/// Describes the <see cref="Elements"/> property.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public static readonly EntityListProperty<EtapePanachage, EtapePanachageView, ElementAColiser, ElementAColiserView> ElementsProperty = new EntityListProperty<EtapePanachage, EtapePanachageView, ElementAColiser, ElementAColiserView>("Elements");
	/// <summary>
	/// Retourne ou spécifie la valeur de la propriété <see cref="Elements"/>.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public ListView<ElementAColiserView> Elements {
		get {
			return GetValue(ElementsProperty);
		}
	}
	#endregion
	#endregion
	#endregion
	#region Constructor
	static EtapePanachageView() {
		// Filtrage du signe -
		((ValuePropertyDescriptor<EtapePanachage, EtapePanachageView, System.Nullable<int>>)NbColisProperty).FilterChar = "-";
		((ValuePropertyDescriptor<EtapePanachage, EtapePanachageView, System.Nullable<int>>)NbColisProperty).FilterCharMode = Windows.Controls.FilterCharMode.Remove;
	}

	public EtapePanachageView() {
		ElementAColiserView.QtParColisProperty.Changed += QtParColisProperty_Changed;
		ElementAColiserView.QtParColisProperty.Changing += QtParColisProperty_Changing;

		EtapePanachageViewInstance.Initialized += EtapePanachageViewInstance_Initialized;
		EtapePanachageViewInstance.SetDefaultValues += EtapePanachageViewInstance_SetDefaultValues;
		NbColisProperty.Changed += NbColisProperty_Changed;
		NbColisProperty.Changing += NbColisProperty_Changing;
		EmballageIdProperty.Changed += EmballageIdProperty_Changed;
	}
	#endregion

	#region QtParColisProperty

	#region Changing() Barebone

	private void QtParColisProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ElementAColiser, ElementAColiserView, Nullable<double>> e) {
		if (e.EntityView.ParentView != this)
			return;
		if (e.ProposedValue.HasValue) {
			if (e.ProposedValue.Value > 0) {
				BusinessResult businessResult;
				Emballage empAss = e.EntityView.Module.InstanceFor<EmballageUIService>(EmballageUIService.DefaultDescription).DonnerElement(this.EmballageId, out businessResult);
				e.EntityView.CheckBusinessResult(businessResult);
				if (!GuidHelper.IsEqual(e.EntityView.ProduitCourant.ProduitCaracteristique.CondiId, empAss.CondiId) && !e.EntityView.ProduitCourant.ProduitCaracteristique.CondiId.IsNullOrEmpty() && !empAss.CondiId.IsNullOrEmpty()) {
					e.EntityView.CheckBusinessWarning(BusinessErrorKindsGestionCom.Colisage.CondiLigneDiffCondiEmbal, BusinessErrorResGestionCom.Colisage.CondiLigneDiffCondiEmbal);
				}
			}
		}
	}
	#endregion

	#region Changed() Barebone

	private void QtParColisProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ElementAColiser, ElementAColiserView, Nullable<double>> e) {
		if (e.EntityView.ParentView != this)
			return;
		this.ElementAColiserCourrantEnModification = e.EntityView.Id;
		var nbColis = NbColis.GetValueOrDefault();
		List<int> difference = new List<int>();
		foreach (var elementSelectionne in Elements) {
			if (elementSelectionne.QtParColis > 0 && !elementSelectionne.DocDetailId.IsNullOrEmpty()) {
				difference.Add(Convert.ToInt32(Math.Round(Math.RoundKind.Ceiling, ((elementSelectionne.QteRestante.Value + elementSelectionne.QtePanachee) / elementSelectionne.QtParColis.Value), 0)));
			}
		}
		if (difference.Any()) {
			int plusPetitNbColis = difference.Min();
			if (NbColis != plusPetitNbColis) {
				NbColis = plusPetitNbColis;
			}
		}
		else {
			NbColis = 0;
		}

		NbColisMaxInfo = NbColis.Value;
		if (e.CurrentValue.HasValue && NbColis.HasValue && QteParColis.HasValue && !e.EntityView.DocDetailId.IsNullOrEmpty()) {
			e.EntityView.QtePanachee = e.CurrentValue.Value * NbColis.Value;
			e.EntityView.QteRestante = e.EntityView.QteRestante + e.OldValue.GetValueOrDefault() * nbColis;
			e.EntityView.QteRestante = e.EntityView.QteRestante - e.CurrentValue.Value * NbColis.Value;
			e.EntityView.Quantite = e.CurrentValue.Value * NbColis.Value;
		}
		ElementAColiserCourrantEnModification = Guid.Empty;
	}

	#endregion

	#endregion

	#region NbColisProperty

	#region Changed() Barebone
	private void NbColisProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EtapePanachage, EtapePanachageView, Nullable<int>> e) {
		if (e.EntityView != this)
			return;
		if (QteParColis.HasValue) {
			foreach (ElementAColiserView eacv in Elements) {
				if (VerifierPeuxRecalculerQteRestanteEtOuQtePanachee(eacv, ElementAColiserCourrantEnModification)) {
					eacv.QteRestante = eacv.QteRestante + eacv.QtParColis.Value * e.OldValue.GetValueOrDefault();
					eacv.QteRestante = eacv.QteRestante - eacv.QtParColis.Value * e.CurrentValue.GetValueOrDefault();
					eacv.QtePanachee = eacv.QtParColis.Value * NbColis.GetValueOrDefault();
				}
			}
		}
	}

	private static bool VerifierPeuxRecalculerQteRestanteEtOuQtePanachee(ElementAColiserView eacv, Guid elementAColiserCourrantEnModification) {
		if (eacv.QtParColis.HasValue) {
			if (eacv.QtParColis.Value > 0 && !eacv.Id.IsEqual(elementAColiserCourrantEnModification) && !eacv.DocDetailId.IsNullOrEmpty()) {
				return true;
			}
		}
		return false;
	}
	#endregion

	#region Changing() Barebone

	private void NbColisProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<EtapePanachage, EtapePanachageView, Nullable<int>> e) {
		if (e.EntityView != this)
			return;
		if (QteParColis.HasValue) {
			foreach (ElementAColiserView eacv in Elements) {
				if (VerifierPeuxRecalculerQteRestanteEtOuQtePanachee(eacv, ElementAColiserCourrantEnModification)) {
					if (eacv.QteRestante.Value + (eacv.QtParColis.Value * e.CurrentValue.GetValueOrDefault()) - (eacv.QtParColis.Value * e.ProposedValue.GetValueOrDefault()) < 0) {
						e.BusinessResult.AddError<Int32?>(() => e.EntityView.NbColis, BusinessErrorKindsGestionCom.Colisage.NbColisIncompatibleQteRestantes, BusinessErrorResGestionCom.Colisage.NbColisIncompatibleQteRestantes);
						return;
					}
				}
			}
		}
	}

	#endregion

	#endregion

	#region EmballageIdProperty

	#region Changed() Barebone

	private void EmballageIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EtapePanachage, EtapePanachageView, Guid> e) {
		if (e.EntityView != this)
			return;
		BusinessResult businessResult;
		Emballage item = base.Module.InstanceFor<EmballageUIService>(EmballageUIService.DefaultDescription).DonnerElement(e.CurrentValue, out businessResult);
		base.ThrowBusinessResult(businessResult);
		// on effectue la réinitialisation uniquement si l'emballage a bien été modifié
		if (item != null) {
			// on récupère la quantité de l'emballage associé
			this.QteParColis = item.QtColis;
		}

	}

	#endregion

	#endregion

	#region EtapePanachageViewInstance

	#region EtapePanachageViewInstance_Initialized

	void EtapePanachageViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<EtapePanachage, EtapePanachageView> e) {
		if (e.EntityView != this)
			return;
		if (!Elements.HasDataTotal) {
			Elements.DataTotal.AddSum("QtParColis");
			Elements.DataTotal.AddSum("QtePanachee");
			Elements.DataTotal.AddSum("QteRestante");
			Elements.InitTotals();
			Elements.InitDataTotalSelectedItems();
		}
		// On force le nb de colis à la valeur initiale du nombre de colis max
		if (e.EntityView.NbColis.HasValue) {
			if (e.EntityView.NbColis.Value > 0) {
				e.EntityView.NbColisMaxInfo = e.EntityView.NbColis.Value;
			}
		}
		ElementAColiserCourrantEnModification = Guid.Empty;
	}

	#endregion

	#region EtapePanachageViewInstance_SetDefaultValues

	void EtapePanachageViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<EtapePanachage, EtapePanachageView> e) {
		e.NewEntity.NbColis = 0;
	}

	#endregion

	#endregion
}
}
