/*
 * Wraps a RapportSynchroConnecteur entity for WPF binding, one level below
 * RapportSynchroConnecteurUIView, which hands this view out through its reference property. Each
 * public property is paired with a static descriptor field built with the member's name as a
 * string. The accessors only route through the base class GetValue and SetValue with that
 * descriptor, and the class declares no instance fields of its own. The nullable EstEnErreur flag
 * and the ListeMessages string list are the two values the UI view reads to choose an icon and
 * compose its status text.
 */
using System;
using System.Collections;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.AdaptersWpf.PropertyDescription;
using Lanlavik.Windows.Data.AdaptersWpf.Validation;
using System.Collections.Generic;
using Lanlavik.Data;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur
{
	/// <summary>
	/// View <see cref="RapportSynchroConnecteurView" /> of entity <see cref="RapportSynchroConnecteur" />
	/// </summary>
	public class RapportSynchroConnecteurView : EntityViewBase<RapportSynchroConnecteur>
	{
		/// <summary>
		/// Construct Wrapper for EntityMemory type RapportSynchroConnecteur class <see cref="RapportSynchroConnecteur" />
		/// </summary>
		public RapportSynchroConnecteurView()
		{
		}

		/// <summary>
		/// RapportSynchroConnecteurViewInstance property
		/// /!\Generated code - Do not modify
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.RapportSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurView> RapportSynchroConnecteurViewInstance = new EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.RapportSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurView>(); 
		/// <summary>
		/// Code property
		/// /!\Generated code - Do not modify
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.RapportSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurView, string> CodeProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.RapportSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurView, string>("Code"); 
		/// <summary>
		/// Code property value
		/// /!\Generated code - Do not modify
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Code
		{
			// Reads through CodeProperty. The type argument here must match the string type the
			// descriptor was declared with, as it does for every accessor pair in this class.
			get
			{
				return GetValue<string>(CodeProperty);
			}
			// The debugger steps over this setter instead of into it. The getters carry no such
			// attribute, so stepping into a read does enter them.
			[global::System.Diagnostics.DebuggerStepThroughAttribute]
			set
			{
				SetValue<string>(CodeProperty, value);
			}
		}
		/// <summary>
		/// EstEnErreur property
		/// /!\Generated code - Do not modify
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.RapportSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurView, global::System.Nullable<bool>> EstEnErreurProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.RapportSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurView, global::System.Nullable<bool>>("EstEnErreur"); 
		/// <summary>
		/// EstEnErreur property value
		/// /!\Generated code - Do not modify
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Nullable<bool> EstEnErreur
		{
			// Three states matter to the UI view. False shows as synchronised, with a valid or
			// warning icon depending on messages. True and null both show the IconeNon icon and
			// the NonSynchronise text.
			get
			{
				return GetValue<global::System.Nullable<bool>>(EstEnErreurProperty);
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute]
			set
			{
				// Assigning null returns the report to the state the UI view treats like an error.
				SetValue<global::System.Nullable<bool>>(EstEnErreurProperty, value);
			}
		}
		/// <summary>
		/// ListeMessages property
		/// /!\Generated code - Do not modify
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.RapportSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurView, string> ListeMessagesProperty = new EntityListPrimitiveProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.RapportSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurView, string>("ListeMessages"); 
		/// <summary>
		/// ListeMessages property value
		/// /!\Generated code - Do not modify
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<string> ListeMessages
		{
			// Backed by a list-of-primitives descriptor rather than a plain value descriptor. The
			// UI view checks for null before iterating, so callers shouldn't assume a list is
			// always present.
			get
			{
				return GetValue<IList<string>>(ListeMessagesProperty);
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute]
			set
			{
				// Only assigning a whole list goes through SetValue. Calling Add or Remove on the
				// list returned by the getter changes that list object without passing through
				// this setter.
				SetValue<IList<string>>(ListeMessagesProperty, value);
			}
		}
		/// <summary>
		/// NomFichier property
		/// /!\Generated code - Do not modify
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.RapportSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurView, string> NomFichierProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.RapportSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurView, string>("NomFichier"); 
		/// <summary>
		/// NomFichier property value
		/// /!\Generated code - Do not modify
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NomFichier
		{
			// NomFichier is a plain string routed through NomFichierProperty like Code; nothing in
			// this class checks or normalises its content.
			get
			{
				return GetValue<string>(NomFichierProperty);
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute]
			set
			{
				SetValue<string>(NomFichierProperty, value);
			}
		}
		/// <summary>
		/// TypeDonneesSyncho property
		/// /!\Generated code - Do not modify
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.RapportSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeDonneesSynchroConnecteurEnum> TypeDonneesSynchoProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Import.Connecteurs.RapportSynchroConnecteur, global::Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRapportSynchroConnecteur.RapportSynchroConnecteurView, global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeDonneesSynchroConnecteurEnum>("TypeDonneesSyncho"); 
		/// <summary>
		/// TypeDonneesSyncho property value
		/// /!\Generated code - Do not modify
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeDonneesSynchroConnecteurEnum TypeDonneesSyncho
		{
			// The descriptor string "TypeDonneesSyncho" is spelled like this property, not like
			// the TypeDonneesSynchroConnecteurEnum type it holds. Keep the property name and that
			// string in step when renaming.
			get
			{
				return GetValue<global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeDonneesSynchroConnecteurEnum>(TypeDonneesSynchoProperty);
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute]
			set
			{
				// Stores an enum value, so any value of TypeDonneesSynchroConnecteurEnum,
				// including an undefined numeric cast, passes straight to SetValue.
				SetValue<global::Lanlavik.GC.GestionCom.Import.Connecteurs.TypeDonneesSynchroConnecteurEnum>(TypeDonneesSynchoProperty, value);
			}
		}
	}
}
