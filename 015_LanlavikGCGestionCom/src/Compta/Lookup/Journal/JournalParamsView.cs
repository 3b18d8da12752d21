#region using declarations

using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

#endregion

namespace Lanlavik.GC.GestionCom.Compta.Lookup.Journal
{
	/// <summary>
	/// The view on the <see cref="JournalParams"/> business entity.
	/// </summary>
	public class JournalParamsView : EntityViewBase<JournalParams>
	{
		public JournalParamsView()
		{
			SocieteProperty.IsNullable = false;
		}

		#region EntityInstanceReference

		/// <summary>
		/// Property to access the business entity instance object.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<JournalParams, JournalParamsView> JournalParamsViewInstance = new EntityInstanceProperty<JournalParams, JournalParamsView>();

		#endregion

		#region Properties

		/// <summary>
		/// Property description on the <b>Societe</b> view object property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<JournalParams, JournalParamsView, System.Nullable<System.Guid>> SocieteProperty = new EntityValueProperty<JournalParams, JournalParamsView, System.Nullable<System.Guid>>("Societe");
		/// <summary>
		/// Gets or sets the value of the view object property <b>Societe</b>.
		/// <summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> Societe
		{
			get { return GetValue(SocieteProperty); }
			set { SetValue(SocieteProperty, value); }
		}

		/// <summary>
		/// Property description on the <b>Exercice</b> view object property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<JournalParams, JournalParamsView, System.Nullable<int>> ExerciceProperty = new EntityValueProperty<JournalParams, JournalParamsView, System.Nullable<int>>("Exercice");
		/// <summary>
		/// Gets or sets the value of the view object property <b>Exercice</b>.
		/// <summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> Exercice
		{
			get { return GetValue(ExerciceProperty); }
			set { SetValue(ExerciceProperty, value); }
		}

		/// <summary>
		/// Property description on the <b>JournauxMensuelsVisibles</b> view object property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<JournalParams, JournalParamsView, System.Nullable<bool>> JournauxMensuelsVisiblesProperty = new EntityValueProperty<JournalParams, JournalParamsView, System.Nullable<bool>>("JournauxMensuelsVisibles");
		/// <summary>
		/// Gets or sets the value of the view object property <b>JournauxMensuelsVisibles</b>.
		/// <summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> JournauxMensuelsVisibles
		{
			get { return GetValue(JournauxMensuelsVisiblesProperty); }
			set { SetValue(JournauxMensuelsVisiblesProperty, value); }
		}

		/// <summary>
		/// Property description on the <b>EtalonVisible</b> view object property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<JournalParams, JournalParamsView, System.Nullable<bool>> EtalonVisibleProperty = new EntityValueProperty<JournalParams, JournalParamsView, System.Nullable<bool>>("EtalonVisible");
		/// <summary>
		/// Gets or sets the value of the view object property <b>EtalonVisible</b>.
		/// <summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> EtalonVisible
		{
			get { return GetValue(EtalonVisibleProperty); }
			set { SetValue(EtalonVisibleProperty, value); }
		}

		/// <summary>
		/// Property description on the <b>ChangementSocieteInterdit</b> view object property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<JournalParams, JournalParamsView, System.Nullable<bool>> ChangementSocieteInterditProperty = new EntityValueProperty<JournalParams, JournalParamsView, System.Nullable<bool>>("ChangementSocieteInterdit");
		/// <summary>
		/// Gets or sets the value of the view object property <b>ChangementSocieteInterdit</b>.
		/// <summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ChangementSocieteInterdit
		{
			get { return GetValue(ChangementSocieteInterditProperty); }
			set { SetValue(ChangementSocieteInterditProperty, value); }
		}

		/// <summary>
		/// Property description on the <b>TypeJournal</b> view object property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<JournalParams, JournalParamsView, TypeJournal> TypeJournalProperty = new EntityValueProperty<JournalParams, JournalParamsView, TypeJournal>("TypeJournal");
		/// <summary>
		/// Gets or sets the value of the view object property <b>TypeJournal</b>.
		/// <summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public TypeJournal TypeJournal
		{
			get { return GetValue(TypeJournalProperty); }
			set { SetValue(TypeJournalProperty, value); }
		}

		/// <summary>
		/// Property description on the <b>AfficherTousLesJournaux</b> view object property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<JournalParams, JournalParamsView, System.Nullable<bool>> AfficherTousLesJournauxProperty = new EntityValueProperty<JournalParams, JournalParamsView, System.Nullable<bool>>("AfficherTousLesJournaux");
		/// <summary>
		/// Gets or sets the value of the view object property <b>AfficherTousLesJournaux</b>.
		/// <summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> AfficherTousLesJournaux
		{
			get { return GetValue(AfficherTousLesJournauxProperty); }
			set { SetValue(AfficherTousLesJournauxProperty, value); }
		}

		#endregion
	}
}
