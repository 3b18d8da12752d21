namespace Lanlavik.GC.GestionCom.GRC
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Controls;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.GRC.SaisiePieceJointe;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Input.Extended;
    using Windows.Data;
    using Win = System.Windows;

    /// <summary>
    /// Module de saisie d'une pièce jointe
    /// </summary>
    public class SaisiePieceJointeModule : UIListModule<PieceJointe, PieceJointeView>
    {
        #region Propriété

        /// <summary>
        /// Propriété liée au bouton qui permet d'ouvrir la galerie du fichier
        /// </summary>
        public static readonly ViewCommandProperty<SaisiePieceJointeModule> OuvrirModaleFichierCommandProperty =
            new ViewCommandProperty<SaisiePieceJointeModule>("OuvrirModaleFichierCommand", OuvrirModaleFichierCommandProperty_Execute);
        
        /// <summary>
        /// Retourne la commande liée au bouton Ouvrir la galerie du fichier
        /// </summary>
        public ViewCommand OuvrirModaleFichierCommand
        {
            get { return this.GetValue(OuvrirModaleFichierCommandProperty); }
        }

        #endregion // Propriété

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisiePieceJointeModule()
        {
            // Both handlers run before the list changes, so setting Handled there stops the add or
            // delete.
            CurrentItemsProperty.PreviewAddItem += this.CurrentItemsProperty_PreviewAddItem;
            CurrentItemsProperty.PreviewDeleteItems += this.CurrentItemsProperty_PreviewDeleteItems;
        }

        #endregion // Constructeur

        #region EvenementPropriété

        /// <summary>
        /// Gestion de la suppression d'une pièce jointe
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Evenement.</param>
        private void CurrentItemsProperty_PreviewDeleteItems(object sender, PreviewDeleteItemsEventArgs<PieceJointeView> e)
        {
            // Removal is only allowed on a central site; elsewhere the error is shown and the row
            // stays.
            if (!UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
            {
                this.CheckBusinessError(BusinessErrorKindsCommon.ErreursGeneriques.OperationImpossibleEnSD, "GestionCom.GRC.SaisiePieceJointeForm.SuppressionImpossibleSD");
                e.Handled = true;
            }
        }

        /// <summary>
        /// Gestion de l'ajout d'une pièce jointe
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Evenement.</param>
        private void CurrentItemsProperty_PreviewAddItem(object sender, PreviewAddItemEventArgs<PieceJointeView> e)
        {
            BusinessResult businessRes = new BusinessResult();

            // Off a central site the add is refused outright with an error, not a warning.
            if (UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
            {
                // Checked before the new row is in the list, so a count of 3 means the new one
                // would be the fourth.
                if (this.CurrentItems.Count >= 3)
                {
                    businessRes.AddWarning(BusinessErrorKindsCommon.ErreursCommunes.FormatDonneeNonValide, "GestionCom.GRC.SaisiePieceJointeForm.AjoutImpossible");
                }

                // Vérification des doublons
                if (this.CurrentItems.FirstOrDefault(p => Lanlavik.GuidHelper.IsEqual(p.Id, e.NewItem.Id)) != null)
                {
                    businessRes.AddWarning(BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, "GestionCom.GRC.SaisiePieceJointeForm.DoublonPieceJointe");
                }
            }
            else
            {
                // Any recorded violation, warning or error, cancels the add.
                businessRes.AddError(BusinessErrorKindsCommon.ErreursGeneriques.OperationImpossibleEnSD, "GestionCom.GRC.SaisiePieceJointeForm.AjoutImpossibleSD");
            }

            this.CheckBusinessResult(businessRes);
            // Handled follows the result, so a clean result lets the row be added.
            e.Handled = businessRes.HasViolations();
        }

        #endregion // EvenementPropriété

        #region Méthodes

        /// <summary>
        /// Initialiser le module.
        /// </summary>
        /// <param name="listePieceJointeId">La liste des pièces jointes.</param>
        public void Initialiser(List<Guid> listePieceJointeId)
        {
           // The ids are replaced in one load, so the rows shown are exactly the ids passed in and
           // in the same order.
           this.CurrentEntities.LoadFrom(InitialiserListePieceJointe(listePieceJointeId));
        }

        /// <summary>
        /// Ouvrir la galerie fichier.
        /// </summary>
        public void OuvrirGallerieFichier()
        {
            Guid idPieceJointe = ActionComInteropServiceProxy.Instance.OuvrirGallerieFichier();
            // An empty id means the gallery was closed without a choice, so nothing is added.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(idPieceJointe))
            {
                List<Guid> listePieceJointeId = new List<Guid>();
                listePieceJointeId.Add(idPieceJointe);

                // Ajout de la pièce jointe dans la liste
                if (!this.CurrentItems.IsEditing)
                {
                    this.CurrentItems.BeginEdit();
                }

                // This add goes through the preview handler, which may refuse it for the
                // three-file limit, a duplicate or a non-central site.
                this.CurrentItems.AddRangeEntity(InitialiserListePieceJointe(listePieceJointeId));
            }
        }

        /// <summary>
        /// Conversion en list de pièce jointe.
        /// </summary>
        /// <param name="listePieceJointeId">Liste des pièces jointes.</param>
        /// <returns>Liste de pièce jointe.</returns>
        private static List<PieceJointe> InitialiserListePieceJointe(List<Guid> listePieceJointeId)
        {
            List<PieceJointe> listePieceJointe = new List<PieceJointe>();

            foreach (Guid idPieceJoint in listePieceJointeId)
            {
                // The full path is split into folder and file name for the two grid columns, e.g.
                // "C:\docs\a.pdf" gives "C:\docs" and "a.pdf".
                string cheminComplet = ActionComInteropServiceProxy.Instance.DonnerCheminCompletPieceJointe(idPieceJoint);
                listePieceJointe.Add(new PieceJointe()
                {
                    Chemin = Path.GetDirectoryName(cheminComplet),
                    Id = idPieceJoint,
                    Nom = Path.GetFileName(cheminComplet)
                });
            }

            return listePieceJointe;
        }

        /// <summary>
        /// Donner la liste des IDs des pièces jointes.
        /// </summary>
        /// <returns>Liste des pièces jointes</returns>
        public List<Guid> DonnerListePieceJointeId()
        {
            // Returns the ids in the order of the rows as they are now, after any adds and
            // removals.
            return this.CurrentItems.Select(pieceJointe => pieceJointe.Id).ToList();
        }

        /// <summary>
        /// Visualisation de la pièce jointe.
        /// </summary>
        /// <param name="idPieceJointe">Identifiant de la pièce jointe.</param>
        public void OuvrirVisualisationPieceJointe(Guid idPieceJointe)
        {
            // Viewing is only allowed on a central site, like adding and removing.
            if (UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
            {
                ActionComInteropServiceProxy.Instance.VisualiserPieceJointe(idPieceJointe);
            }
            else
            {
                this.CheckBusinessError(BusinessErrorKindsCommon.ErreursGeneriques.OperationImpossibleEnSD, "GestionCom.GRC.SaisiePieceJointeForm.VisualisationImpossibleSD");
            }
        }

        #endregion

        #region EvénementCommandeVueModele

        /// <summary>
        /// Evenement de la commande d'ouverture de la galerie du fichier.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Evenement.</param>
        private static void OuvrirModaleFichierCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisiePieceJointeModule> e)
        {
            e.EntityView.OuvrirGallerieFichier();
        }

        #endregion // EvénementCommandeVueModele
    }
}
