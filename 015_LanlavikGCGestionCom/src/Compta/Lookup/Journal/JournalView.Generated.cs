using System;
using System.CodeDom.Compiler;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Query;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Utilities.Tracing;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Comptable;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.Journal {
	public partial class JournalView {
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView> JournalViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView, System.Guid> IdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView, System.Guid>("Id");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView, string> CodeProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView, string>("Code");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView, string> LibelleProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView, string>("Libelle");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView, TypeJournal> TypeJournalProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView, TypeJournal>("TypeJournal");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView, System.Nullable<bool>> EstMensuelProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView, System.Nullable<bool>>("EstMensuel");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView, System.Guid> SocieteIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView, System.Guid>("SocieteId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView, System.Nullable<System.Guid>> ExerciceIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView, System.Nullable<System.Guid>>("ExerciceId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView, System.Nullable<bool>> EstJournalEtalonProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Journal, JournalView, System.Nullable<bool>>("EstJournalEtalon");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id {
			get { return GetValue(IdProperty); }
			set { SetValue(IdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Code {
			get { return GetValue(CodeProperty); }
			set { SetValue(CodeProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Libelle {
			get { return GetValue(LibelleProperty); }
			set { SetValue(LibelleProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public TypeJournal TypeJournal {
			get { return GetValue(TypeJournalProperty); }
			set { SetValue(TypeJournalProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> EstMensuel {
			get { return GetValue(EstMensuelProperty); }
			set { SetValue(EstMensuelProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid SocieteId {
			get { return GetValue(SocieteIdProperty); }
			set { SetValue(SocieteIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> ExerciceId {
			get { return GetValue(ExerciceIdProperty); }
			set { SetValue(ExerciceIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> EstJournalEtalon {
			get { return GetValue(EstJournalEtalonProperty); }
			set { SetValue(EstJournalEtalonProperty, value); }
		}

		public JournalView() {
		}
	}
}
