/*
 * Exposes a RapportSynchroConnecteurUI entity to WPF bindings. Generated static descriptor fields
 * back the Id and RapportSynchroConnecteur properties through the base class GetValue and
 * SetValue. Two hand-written read-only properties turn the referenced report into display values:
 * StatutSynchronisation picks an icon resource, and AffichageMessages builds a multi-line text.
 * Both depend on the report's nullable EstEnErreur flag and its message list. They read
 * EstEnErreur through the nested RapportSynchroConnecteurView, but read ListeMessages straight
 * from the underlying entity.
 */
using System;
using System.Text;
using System.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.AdaptersWpf.PropertyDescription;
using Lanlavik.Windows.Data.AdaptersWpf.Validation;
using Lanlavik.Data;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur
{
	/// <summary>
	/// View <see cref="RapportSynchroConnecteurUIView" /> of entity <see cref="RapportSynchroConnecteurUI" />
	/// </summary>
	public class RapportSynchroConnecteurUIView : EntityViewBase<RapportSynchroConnecteurUI>
	{
		/// <summary>
		/// StatutSynchronisation
		/// </summary>
		public object StatutSynchronisation
		{
			// Returns a resource entry rather than a typed value, hence object. Only EstEnErreur
			// equal to false can lead to IconeValide or IconeAvertissement; every other case falls
			// through to IconeNon.
			get
			{
				// A null EstEnErreur means no outcome is recorded and is shown like an error. This
				// dereferences the RapportSynchroConnecteur view, so a report reference must be
				// present.
				if(RapportSynchroConnecteur.EstEnErreur.HasValue)
				{
					if(!RapportSynchroConnecteur.EstEnErreur.Value)
					{
						// With EstEnErreur false, an empty message list gives the valid icon. Any
						// message at all, even a single line, turns it into the warning icon.
						if(Entity.RapportSynchroConnecteur.ListeMessages.IsNullOrEmpty())
						{
							return Lanlavik.Progiciel.Windows.Application.Current.Resources["IconeValide"];
						}
						else
						{
							return Lanlavik.Progiciel.Windows.Application.Current.Resources["IconeAvertissement"];
						}
					}
				}
				// Reached when EstEnErreur is null or true.
				return Lanlavik.Progiciel.Windows.Application.Current.Resources["IconeNon"];
			}
		}

		/// <summary>
		/// AffichageMessages
		/// </summary>
		public string AffichageMessages
		{
			// Builds one status line, then each message on its own line. Example: EstEnErreur
			// false with messages "A" and "B" yields the Synchronise text, a newline, "A", a
			// newline, "B", a newline. With no messages it yields just the status text and one
			// newline.
			get
			{
				string affichageMéssages = string.Empty;
				// Only false counts as synchronised here. The true branch and the null branch both
				// produce the same NonSynchronise text.
				if(RapportSynchroConnecteur.EstEnErreur.HasValue)
				{
					if(!RapportSynchroConnecteur.EstEnErreur.Value)
					{
						affichageMéssages += Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.RapportSynchroConnecteur.Synchronise");
					}
					else
					{
						affichageMéssages += Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.RapportSynchroConnecteur.NonSynchronise");
					}
				}
				else
				{
					affichageMéssages += Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.RapportSynchroConnecteur.NonSynchronise");
				}
				// Added on every path, so the result always ends with a line break even when there
				// are no messages.
				affichageMéssages += System.Environment.NewLine;
				// Like StatutSynchronisation, a null ListeMessages is treated as an empty list
				// here. Each appended message
				// copies the whole string so far, so the cost grows with the square of the number
				// of messages.
				if(Entity.RapportSynchroConnecteur.ListeMessages != null)
				{
					foreach(string message in Entity.RapportSynchroConnecteur.ListeMessages)
					{
						// Messages are appended as they are, so one that already holds line breaks
						// spans several lines of the output.
						affichageMéssages += message;
						affichageMéssages += System.Environment.NewLine;
					}
				}
				return affichageMéssages;
			}
		}

		/// <summary>
		/// Construct Wrapper for WorkingMemory type RapportSynchroConnecteurUI class<see cref="RapportSynchroConnecteurUI" />
		/// </summary>
		public RapportSynchroConnecteurUIView()
		{
		}

		/// <summary>
		/// RapportSynchroConnecteurUIViewInstance property
		/// /!\Generated code - Do not modify
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurUI, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurUIView> RapportSynchroConnecteurUIViewInstance = new EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurUI, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurUIView>(); 
		/// <summary>
		/// Id property
		/// /!\Generated code - Do not modify
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurUI, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurUIView, global::System.Guid> IdProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurUI, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurUIView, global::System.Guid>("Id"); 
		/// <summary>
		/// Id property value
		/// /!\Generated code - Do not modify
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Guid Id
		{
			// Id is a Guid read and written through IdProperty; unlike RapportSynchroConnecteur,
			// it has a setter.
			get
			{
				return GetValue<global::System.Guid>(IdProperty);
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute]
			set
			{
				SetValue<global::System.Guid>(IdProperty, value);
			}
		}
		/// <summary>
		/// RapportSynchroConnecteur property
		/// /!\Generated code - Do not modify
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurUI, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurUIView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.RapportSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurView> RapportSynchroConnecteurProperty = new EntityReferenceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurUI, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurUIView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.RapportSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurView>("RapportSynchroConnecteur"); 
		/// <summary>
		/// RapportSynchroConnecteur property value
		/// /!\Generated code - Do not modify
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public RapportSynchroConnecteurView RapportSynchroConnecteur
		{
			// No setter is generated, so the report reference can't be replaced through this view.
			// The returned nested view is what the two derived properties above read EstEnErreur
			// from.
			get
			{
				return GetValue<RapportSynchroConnecteurView>(RapportSynchroConnecteurProperty);
			}
		}
	}
}
