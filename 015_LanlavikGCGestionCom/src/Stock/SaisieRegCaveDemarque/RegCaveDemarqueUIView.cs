// file generated
using System;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.UITypeConverter;
using Lanlavik.Windows.Data.Common;
using Lanlavik.GC.Common;
using Lanlavik.ComponentModel;
using System.Windows;



namespace Lanlavik.GC.GestionCom.Stock.SaisieRegCaveDemarque
{
	public partial class RegCaveDemarqueUIView : Lanlavik.Windows.Data.EntityViewBase<RegCaveDemarqueUI>
	{

	}
}
