using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Windows.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using System.CodeDom.Compiler;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
	public class MisesBtEcartsView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.MisesBtEcarts>
	{
		private bool _internalActualiserTauxPerte;
		private string _motifEcartLib;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.MisesBtEcarts, MisesBtEcartsView> MisesBtEcartsViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.MisesBtEcarts, MisesBtEcartsView>();
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtEcarts, MisesBtEcartsView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtEcarts, MisesBtEcartsView, System.Guid>("Id");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtEcarts, MisesBtEcartsView, string> MotifEcartIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtEcarts, MisesBtEcartsView, string>("MotifEcartId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtEcarts, MisesBtEcartsView, System.Nullable<decimal>> VolumeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.MisesBtEcarts, MisesBtEcartsView, System.Nullable<decimal>>("Volume");
		
		public void ActualiserTauxPerte()
		{
			InternalActualiserTauxPerte = !InternalActualiserTauxPerte;
		}
		
		public bool InternalActualiserTauxPerte
		{
			get { return _internalActualiserTauxPerte; }
			set 
			{ 
				_internalActualiserTauxPerte = value; 
				RaisePropertyChanged("InternalActualiserTauxPerte");
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		static MisesBtEcartsView()
		{
			MisesBtEcartsViewInstance.SetDefaultValues += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBtEcarts, MisesBtEcartsView>>(MisesBtEcartsViewInstance_SetDefaultValues);
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		private static void MisesBtEcartsViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBtEcarts, MisesBtEcartsView> e)
		{
			e.NewEntity.Id=System.Guid.NewGuid();
		}
		
		/// <summary>
		/// Donne si le MisesBtEcartsView possède les même valeurs représentant un écart (volume et motif d'écart)
		/// Si l'élément envoyé en paramètres est null, elle retourne false
		/// </summary>
		/// <param name="miseBtEcartView"></param>
		/// <returns> Boolean </returns>
		public bool IsIdentique(MisesBtEcartsView miseBtEcartView)
		{
			if (miseBtEcartView != null)
			{
				return Volume == miseBtEcartView.Volume && MotifEcartId == miseBtEcartView.MotifEcartId;
			}
			return false;
		}
		
		[DependOn("MotifEcartId")]
		public string MotifEcartLib
		{
			get
			{
				_motifEcartLib = "";
				if (!string.IsNullOrEmpty(MotifEcartId))
				{
					BusinessResult result;
					 var motifsEcart = Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).MisesBtMotifEcartUIService.DonnerListe(out result);
					ThrowBusinessResult(result);
					foreach (var motifEcart in motifsEcart)
					{
						if (motifEcart.Id == MotifEcartId)
						{
							_motifEcartLib = motifEcart.Libelle;
						}
					}
				}
				return _motifEcartLib;
			}
		}

		[DependOn("InternalActualiserTauxPerte")]
		[DependOn("Volume")]
		public decimal TauxPerte
		{
			get
			{
				if ((ParentView as MisesBtView).VolUtilise.Value != 0)
				{
					return decimal.Round(100 * Volume.GetValueOrDefault() / (ParentView as MisesBtView).VolUtilise.Value,2);
				}
				return 0;
			}
		}

		[DependOn("TauxPerte")]
		[DependOnUICulture]
		public string TauxPerteLib
		{
			get
			{
				if (TauxPerte != 0)
				{
					return string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.DetailTauxPerte"), TauxPerte);
				}
				return "";
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get { return GetValue<System.Guid>(IdProperty); }
			set { SetValue<System.Guid>(IdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string MotifEcartId
		{
			get { return GetValue<string>(MotifEcartIdProperty); }
			set { SetValue<string>(MotifEcartIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<decimal> Volume
		{
			get { return GetValue<System.Nullable<decimal>>(VolumeProperty); }
			set { SetValue<System.Nullable<decimal>>(VolumeProperty, value); }
		}
	}
}
