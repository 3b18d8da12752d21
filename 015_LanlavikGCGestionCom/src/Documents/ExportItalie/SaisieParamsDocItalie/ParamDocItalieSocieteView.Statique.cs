/*
 * Sets up what the view shares across all instances. The static constructor caps the input length
 * of the register number and register office province text properties. A helper supplies the
 * localized "not filled" text that the label getters use.
 */
using System;
using System.CodeDom.Compiler;
using Lanlavik.Build.Objects.Coding;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie
{
	public partial class ParamDocItalieSocieteView : EntityViewBase<ParamDocItalieSociete>
	{

#pragma warning disable 0162
		/// <summary>
		/// Runs once for the type, before first use. It casts the two string descriptors to
		/// ValuePropertyDescriptor so their MaxLength can be set from the CommonCst.TailleDonnees
		/// sizes.
		/// </summary>
		static ParamDocItalieSocieteView()
		{
		    ((ValuePropertyDescriptor<ParamDocItalieSociete, ParamDocItalieSocieteView, String>)NrEnregistrementRegistreProperty).MaxLength = CommonCst.TailleDonnees.NrEnregistrementRegistre;
            ((ValuePropertyDescriptor<ParamDocItalieSociete, ParamDocItalieSocieteView, String>)ProvinceOfficeRegistreProperty).MaxLength =  CommonCst.TailleDonnees.ProvinceOfficeRegistre;
		}
#pragma warning restore 0162
       
		/// <summary>
		/// Looks up the resource string again on every call, so each label getter gets the text
		/// from ApplicationResources.Instance.
		/// </summary>
		private static string DonnerLibelleNonRenseigne()
		{
			return ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.NonRenseigne");
		}
	}
}
