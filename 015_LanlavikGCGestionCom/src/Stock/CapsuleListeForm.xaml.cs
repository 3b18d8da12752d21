using System.Collections.Generic;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Formulaire de liste des capsules
    /// </summary>
    public partial class CapsuleListeForm : UIFormGC
    {
        #region constructeur
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public CapsuleListeForm()
        {
            InitializeComponent();
            InitializeModule();
        }
        #endregion

        #region InitializeModule
        /// <summary>
        /// initialise le module
        /// </summary>
        void InitializeModule()
        {
            Module = new CapsuleListeModule();
        }
        #endregion

        #region Module
        /// <summary>
        /// gère le module
        /// </summary>
        public new CapsuleListeModule Module
        {
            get { return (CapsuleListeModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }
        #endregion

        #region ShowModal
        /// <summary>
        /// Affiche le form en modal
        /// </summary>
        /// <param name="listeACharger">listes des capsules</param>
        /// <param name="listeCapsulesSelectionnees">listes des cspsules à charger pre sélection</param>
        /// <param name="listeCapsulesNonModifiables">listes des capsules non modifiable en saisie achat</param>
        /// <param name="listeCapsulesSelect">liste des capsules sélectionnées</param>
        /// <returns>explique le résultat du form</returns>
        public DialogResult ShowModal(List<Capsule> listeACharger, List<Capsule> listeCapsulesSelectionnees, List<Capsule> listeCapsulesNonModifiables, out List<Capsule> listeCapsulesSelect)
        {
            // The lists are loaded before the dialog opens; the selection is read back whatever
            // the dialog result, so callers must check the result before using it.
            Module.ChargerListe(listeACharger, listeCapsulesSelectionnees, listeCapsulesNonModifiables);
            DialogResult resultat = ShowDialog();
            Module.AffecterListe(out listeCapsulesSelect);
            return resultat;
        }
        #endregion
    }
}
