using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Host;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Formulaire d'initialisation des paramètres d'une nouvelle entreprise facturante avec une entreprise souche
    /// </summary>
    public partial class ParamNouvelleEntrepriseFacturanteForm : UIFormGC
    {
        /// <summary>
        /// Le module
        /// </summary>
        public ParamNouvelleEntrepriseFacturanteModule Module
        {
            get
            {
                return (ParamNouvelleEntrepriseFacturanteModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        /// <summary>
        /// Initialise le module
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new ParamNouvelleEntrepriseFacturanteModule();
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ParamNouvelleEntrepriseFacturanteForm()
        {
            InitializeComponent();
            InitializeModule();
        }

        /// <summary>
        /// Affiche la fenêtre en mode modal
        /// </summary>
        /// <param name="paramNouvelleEntrepriseUI">Paramètres de la nouvelle entreprise facturante</param>
        /// <returns>Résultat de la fenêtre</returns>
        public DialogResult ShowModal(ParamNouvelleEntrepriseFacturanteUI paramNouvelleEntrepriseUI)
        {
            // The code must be set before the dialog opens so the informative message can include
            // it.
            this.Module.InitialiserCodeNouvelleEntreprise(paramNouvelleEntrepriseUI.CodeNouvelleEntreprise);
            // Blocks until the user confirms or cancels.
            DialogResult resultat = ShowDialog(DialogHostButton.Ok | DialogHostButton.Cancel);
            if (resultat == DialogResult.Ok)
            {
                // A fresh parameters object is created only on Ok, so on Cancel the caller's
                // object is left untouched.
                paramNouvelleEntrepriseUI.ParametresEntreprise = new ParamNouvelleEntrepriseFacturante();
                // The module entity is deep-copied into the caller's object, which then holds no
                // reference to the module's data.
                CloneableManager.DeepCopy(Module.Entity, paramNouvelleEntrepriseUI);
            }
            return resultat;
        }
    }
}
