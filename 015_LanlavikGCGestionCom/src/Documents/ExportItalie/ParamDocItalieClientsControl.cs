/*
 * Declares a bare UIControl subclass that holds no state; constructing it does nothing beyond
 * calling InitializeComponent once.
 */
using Lanlavik.Windows.Controls;
using System;
using System.CodeDom.Compiler;
using System.Windows.Controls;
using Lanlavik.Windows.Markup;
using Lanlavik.Windows.Triggers;
using Lanlavik.Windows.DataManager;
using Lanlavik.Windows;
using Lanlavik.Windows.Commands;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
	public partial class ParamDocItalieClientsControl : UIControl
	{

		public ParamDocItalieClientsControl()
		{
			// No further initialisation is done in code after this returns.
			this.InitializeComponent();
		}
	}

}
