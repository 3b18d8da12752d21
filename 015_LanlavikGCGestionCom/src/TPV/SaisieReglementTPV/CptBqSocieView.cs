/*
 * Presents a company bank account entity (CptBqSocie) as a view with two string properties, CptBq
 * and Socie. Each property reads and writes through a shared static descriptor via the base view's
 * GetValue and SetValue, so the class holds no fields of its own. A static instance descriptor
 * describes the view instance itself.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common.Exposition;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Formatters;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Partenaires;

namespace Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV
{
	/// <summary>
	/// Vue du compte bancaire de la société.
	/// </summary>
    public class CptBqSocieView : EntityViewBase<CptBqSocie>
	{
        #region Propriétés

		#region CptBq
		/// <summary>
		/// Static, so one descriptor serves every CptBqSocieView; the string argument is the name
		/// it carries.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Reglements.CptBqSocie, CptBqSocieView, string> CptBqProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Reglements.CptBqSocie, CptBqSocieView, string>("CptBq");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CptBq
		{
			get
			{
				// Goes through the descriptor rather than a backing field, so the value lives in
				// the base view's storage.
				return GetValue(CptBqProperty);
			}
			set
			{
				// Writing goes through the same descriptor as the getter, so both sides use one
				// value.
				SetValue(CptBqProperty, value);
			}
		}
		#endregion

		#region Socie
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Reglements.CptBqSocie, CptBqSocieView, string> SocieProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Reglements.CptBqSocie, CptBqSocieView, string>("Socie");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Socie
		{
			get
			{
				// Like CptBq, it has no backing field here; the descriptor is the only route to
				// the value.
				return GetValue(SocieProperty);
			}
			set
			{
				SetValue(SocieProperty, value);
			}
		}
		#endregion

		#region Evenements de l'ihm.
		#region Evenements des instances de classe
		/// <summary>
		/// No handler is attached to this descriptor within this class.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Reglements.CptBqSocie, CptBqSocieView> CptBqSocieViewInstance = new EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Reglements.CptBqSocie, CptBqSocieView>();
		#endregion
		#endregion

		#endregion
	}
	
}
