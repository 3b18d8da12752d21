/*
 * Sets up the collaborator-function entry form and its typed module. When a parameter is prepared
 * for the form and it is a FonctionCollaborateur, the form hands it to the module, which keeps it.
 * Later, each change of current item deep-copies the selected entity into that kept object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	///     Logique d'interaction pour SaisieFonctionCollaborateurForm.xaml
	/// </summary>
	public partial class SaisieFonctionCollaborateurForm : UIForm
	{
		/// <summary>
		/// Instancie le module.
		/// </summary>
		private void InitializeModule()
		{
			Module = new SaisieFonctionCollaborateurModule();
		}

		/// <summary>
		///     Propriété de l'attribut <c>Module</c>.
		/// </summary>
		public SaisieFonctionCollaborateurModule Module
		{
			get { return (SaisieFonctionCollaborateurModule) InternalModule; }
			set { InternalModule = value; }
		}

		/// <summary>
		/// Constructeur.
		/// </summary>
		public SaisieFonctionCollaborateurForm()
		{
			InitializeComponent();
			InitializeModule();

			// Subscribed only after InitializeModule, so Module is already set when the handler
			// runs.
			PrepareParamChanged += this.SaisieFonctionCollaborateurForm_PrepareParamChanged;
		}

		void SaisieFonctionCollaborateurForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
		{
			if (e.Param != null)
			{
				// Parameters of any other type are ignored, and the module keeps the object it
				// held before.
				FonctionCollaborateur fonctionCollaborateur = e.Param as FonctionCollaborateur;
				if (fonctionCollaborateur != null)
				{
					Module.InitialiserCle(fonctionCollaborateur);
				}
			}
		}
	}
}
