using System;
using System.Data;
using IP.ORM;
using IP.ORM.IWD;
using IP.ORM.Metadata;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Common;
using IP.ORM.MacroDataset;

namespace Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI
{
	public class ManipulationView : EntityViewBase<Lanlavik.GC.ComptaMat.Parametre.Manipulation>
	{
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView> ManipulationViewInstance = new EntityInstanceProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView>();
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, string> IdProperty = new EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, string>("Id");
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, string> LibelleProperty = new EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, string>("Libelle");
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, string> LibManipProperty = new EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, string>("LibManip");
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Id
		{
			get
			{
				return this.GetValue<string>(IdProperty);
			}
			set
			{
				this.SetValue<string>(IdProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Libelle
		{
			get
			{
				return this.GetValue<string>(LibelleProperty);
			}
			set
			{
				this.SetValue<string>(LibelleProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string LibManip
		{
			get
			{
				return this.GetValue<string>(LibManipProperty);
			}
			set
			{
				this.SetValue<string>(LibManipProperty, value);
			}
		}
	}
}
