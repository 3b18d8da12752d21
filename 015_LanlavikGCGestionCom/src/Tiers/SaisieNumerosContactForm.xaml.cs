using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
    /// Logique d'interaction pour SaisieNumerosContactForm.xaml
	/// </summary>
	public partial class SaisieNumerosContactForm : UIFormGC
	{
		/// <summary>
		/// Instancie le module.
		/// </summary>
		private void InitializeModule()
		{
			Module = new SaisieNumerosContactModule();
		}

		/// <summary>
		///     Propriété de l'attribut <c>Module</c>.
		/// </summary>
		public SaisieNumerosContactModule Module
		{
			get { return (SaisieNumerosContactModule) InternalModule; }
			set { InternalModule = value; }
		}

		/// <summary>
		/// Constructeur.
		/// </summary>
        public SaisieNumerosContactForm()
		{
			InitializeComponent();
			InitializeModule();

			// The cast throws if the parameter is not a List<TelephoneUI>; a null parameter leaves
			// the grid unloaded.
			ParamChanged += this.SaisieNumerosContactForm_ParamChanged;
		}

		/// <summary>
		/// SaisieNumerosContactForm_ParamChanged
		/// </summary>
		/// <param name="sender">L'objet à l'origine de l'événement.</param>
		/// <param name="e">Informations relatives à l'événement.</param>
		void SaisieNumerosContactForm_ParamChanged(object sender, ParamChangeEventArgs e)
		{
			var param = (List<TelephoneUI>)e.Param;
			if (param != null)
			{
				// The caller's list is kept by reference, so saving applies additions and
				// deletions to that same list.
				Module.ChargementDonnees(param);
			}
		}
	}
}
