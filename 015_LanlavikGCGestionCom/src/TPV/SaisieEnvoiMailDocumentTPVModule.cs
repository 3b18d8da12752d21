using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using GD = Lanlavik.GC.GestionCom.TPV.EnvoiMailDocumentTPVUIView;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Saisie envoi mail document TPVModule de Lanlavik.GC.GestionCom
    /// </summary>
    public class SaisieEnvoiMailDocumentTPVModule : UIItemModuleGC<EnvoiMailDocumentTPVUI, GD>, Lanlavik.Data.IEditableObject
    {

        #region #Constructor
        /// <summary>
        /// Constructeur de SaisieEnvoiMailDocumentTPVModule
        /// </summary>
        public SaisieEnvoiMailDocumentTPVModule(params UIModuleOption[] options)
            : base(options)
        {
        }
        #endregion

        #region #Methods

        /// <summary>
        /// Adds a new item on start, giving the dialog an item to edit without loading anything.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            Manager.Add();
        }

        #endregion

        #region perms

        /// <summary>
        /// Code de la fonctionnalité de création
        /// </summary>
        /// <returns>Retourne le code de création de la fonctionnalité</returns>
        public override string CodeFonctionnaliteCreation {
            // Empty feature codes mean no specific right is checked for this dialog.
            get { return string.Empty; }
        }

        /// <summary>
        /// Code de la fonctionnalité de modification
        /// </summary>
        /// <returns>Retourne le code de modification de la fonctionnalité</returns>
        public override string CodeFonctionnaliteModification {
            get { return string.Empty; }
        }


        /// <summary>
        /// Code de la fonctionnalité de suppression
        /// </summary>
        /// <returns>Retourne le code de suppression de la fonctionnalité</returns>
        public override string CodeFonctionnaliteSuppression {
            get { return string.Empty; }
        }


        /// <summary>
        /// Code de la fonctionnalité de consultation
        /// </summary>
        /// <returns>Retourne le code de consultation de la fonctionnalité</returns>
        public override string CodeFonctionnaliteConsultation {
            get { return string.Empty; }
        }

        #endregion
    }
}
