namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Droits;
    using Lanlavik.GC.GestionCom.Compta;
    using Lanlavik.GC.GestionCom.Stock.SaisieCapsuleDestruction;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Module associé à la saisie des mouvements de capsule de destructions.
    /// </summary>
    public class SaisieCapsuleDestructionModule : SaisieMetierUIItemModule<CapsuleDestruction, CapsuleDestructionView, EnteteMvtListe, EnteteMvtListeNavigationModule>
    {
        #region Champs

        /// <summary>
        /// Created on first use by FournisseurDonnee and then kept for the life of the module.
        /// </summary>
        private ExoComptaMatRulesDataProviderUI _fournisseurDonnee;

        #endregion // Champs

        #region Constructeurs

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="SaisieCapsuleDestructionModule"/>.
        /// </summary>
        public SaisieCapsuleDestructionModule()
        {
            // Handlers are attached before Manager.Add() so the blank entry it creates goes
            // through the same save, delete and navigation wiring.
            this.Manager.SaveExecuted += this.Manager_SaveExecuted;
            this.Manager.DeleteCurrentItem += this.Manager_DeleteCurrentItem;

            // The entry type and label scope the navigation list to capsule destruction entries,
            // so they are set before any list event can fire.
            this.Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.SaisieCapsuleDestruction;
            this.Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieCapsuleDestructionForm.Commentaire");

            this.Manager.OnNavigationChanged += this.Manager_OnNavigationChanged;
            this.Manager.OnNeedSelection += this.Manager_OnNeedSelection;
            this.Manager.NeedCommandBindings += this.Manager_NeedCommandBindings;
            // Add() comes last so the screen opens on a new blank entry once every handler is in
            // place.
            this.Manager.Add();
        }

        #endregion // Constructeurs

        #region Interface MIBEVIO

        /// <summary>
        /// Récupère l'identifiant de la fonctionnalité de consultation.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockDestructionCapsuleConsultation; }
        }

        /// <summary>
        /// Récupère l'identifiant de la fonctionnalité de création.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockDestructionCapsuleCreation; }
        }

        /// <summary>
        /// Récupère l'identifiant de la fonctionnalité de modification.
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockDestructionCapsuleModification; }
        }

        /// <summary>
        /// Récupère l'identifiant de la fonctionnalité de suppression.
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockDestructionCapsuleSuppression; }
        }

        /// <summary>
        /// Récupère l'identifiant de la fonctionnalité d'édition.
        /// </summary>
        public override string CodeFonctionnaliteedition
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockDestructionCapsuleEdition; }
        }

        /// <summary>
        /// Récupère le numéro de pièce du document de saisie.
        /// </summary>
        public override int NrPieceSaisieMetier
        {
            // NrPiece is read with .Value, so this throws while the current item has no piece
            // number.
            get { return this.CurrentItem.NrPiece.Value; }
        }

        /// <summary>
        /// Récupère le number du type de saisie.
        /// </summary>
        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get { return StockCst.IEnteteMvtSaisie.SaisieCapsuleDestruction; }
        }

        #endregion Interface MIBEVIO

        #region Gestionnaire d'évènements de la navigation

        private void Manager_NeedCommandBindings(object sender, Windows.Data.GetCommandBindingsEventArgs e)
        {
            this.CommandBindingSaisieMetier(e);
        }

        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, Lanlavik.Windows.Data.EntityViewBase<EnteteMvtListe>> e)
        {
            // Marks as selected the list row whose Id equals the current item's Id; every
            // other row is left unselected.
            if (e.Entity.Id.Equals(this.CurrentItem.Id))
            {
                e.Selection = true;
            }
        }

        // Navigation depuis la liste
        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, Windows.Data.EntityViewBase<EnteteMvtListe>> e)
        {
            // The list reports success only when the entry was actually loaded; see
            // ChargerSuivantId for the false cases.
            e.Sucess = this.ChargerSuivantId(e.Entity.Id);
        }

        #endregion // Gestionnaire d'évènements de la navigation

        #region Gestionnaire d'évènements


        private void Manager_DeleteCurrentItem(object sender, Windows.Data.ExecutedEventArgs e)
        {
            // With no current entity, nothing is sent to the service and e.Success keeps its
            // incoming value.
            if (this.CurrentEntity != null)
            {
                BusinessResult result;
                ServiceProviderHelper<ICapsuleDestructionService>.Instance.SupprimerSuivantId(this.CurrentItem.Id, out result);

                if (result.IsSuccess)
                {
                    // The row is removed from navigation only after the service confirms the
                    // deletion, so the list never drops an entry that still exists.
                    this.Manager.SupprimerElementCourant();
                    e.Success = true;
                }
                else
                {
                    e.Success = false;
                    // e.Success is set before the business result is raised, so the caller sees
                    // the failure even though the error then surfaces.
                    this.ThrowBusinessResult(result);
                }
            }
        }

        /// <summary>
        /// fonction appelée lors du clic sur valider
        /// </summary>
        /// <param name="sender"> objet expéditeur </param>
        /// <param name="e"> paramètres d'évenement </param>
        private void Manager_SaveExecuted(object sender, Windows.Data.ExecutedEventArgs e)
        {
            // Runs only when the earlier validation step left e.Success true; otherwise nothing is
            // saved.
            if (e.Success)
            {
                BusinessResult resultInner;
                BusinessResult result = new BusinessResult();

                Guid capsuleDestructionId;
                Guid entityId;
                int nrPiece;
                // ExoComptaNegociant is worked out here from the current date, company and depot;
                // it may be null if that lookup fails.
                ServiceProviderHelper<ICapsuleDestructionService>.Instance.Sauver(this.CurrentEntity, this.ExoComptaNegociant, out capsuleDestructionId, out entityId, out nrPiece, out resultInner);
                // Results are merged into a single result so that any failure skips the reload and
                // the navigation update and ends up in one error message.
                result.Merge(resultInner);

                if (result.IsSuccess)
                {
                    // The entry is reloaded because the piece number and stock movement id are set
                    // on the service side.
                    CapsuleDestruction capsuleRecup = ServiceProviderHelper<ICapsuleDestructionService>.Instance.ChargerSuivantId(capsuleDestructionId, out resultInner);
                    result.Merge(resultInner);

                    if (result.IsSuccess)
                    {
                        // Only these two fields are copied onto the entity being edited;
                        // everything else the user entered is kept as is.
                        this.CurrentEntity.NrPiece = capsuleRecup.NrPiece;
                        this.CurrentEntity.MvtStockId = capsuleRecup.MvtStockId;
                        CapsuleDestructionView.CapsuleDestructionViewInstance.RaisePropertiesChanged(this.CurrentItem);

                        // pour revenir sur le navigateur si nouveau creation 
                        if (this.CurrentItem.IsAdded == true)
                        {
                            // IsAdded and IsModified decide whether a new row is appended or the
                            // existing row is refreshed; if neither is set, the list is left
                            // unchanged.
                            this.Manager.AjouterElement(CapsuleDestructionVersListeNavigation(capsuleRecup));
                        }
                        // pour revenir sur le navigateur si modification 
                        else if (this.CurrentItem.IsModified == true)
                        {
                            this.Manager.ModifierElement(CapsuleDestructionVersListeNavigation(capsuleRecup));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    e.Success = true;
                }
                else
                {
                    e.Success = false;
                    // Message d'erreur
                    this.ThrowBusinessResult(result);
                }
            }
        }

        /// <summary>
        /// Récupérer les informations de l'entite capsule de destruction pour l'envoyer au navigateur de la liste 
        /// </summary>
        /// <param name="capsuleDestructionAAffecter"> les informations de la capsule de destruction à affecter </param>
        /// <returns> L'élément de la liste de navigation correspondant à la capsule de destruction </returns>
        private static EnteteMvtListe CapsuleDestructionVersListeNavigation(CapsuleDestruction capsuleDestructionAAffecter)
        {
            EnteteMvtListe enteteMvtListe = new EnteteMvtListe();
            enteteMvtListe.Id = capsuleDestructionAAffecter.Id;
            enteteMvtListe.NrPiece = capsuleDestructionAAffecter.NrPiece;
            // Libelle is set only when a comment exists; a null or empty comment leaves it unset.
            enteteMvtListe.Dt = capsuleDestructionAAffecter.Dt;

            // On définit la largeur du commentaire affiché dans la navigation en raison de la longueur potentiellement intéressante de celui-ci
            if (!string.IsNullOrEmpty(capsuleDestructionAAffecter.Commentaire))
            {
                string commentaire = capsuleDestructionAAffecter.Commentaire;
                if (commentaire.Length > 30)
                {
                    // Shown comments are cut to 30 characters: a 45-character comment keeps its
                    // first 30.
                    commentaire = commentaire.Substring(0, 30);
                }

                enteteMvtListe.Libelle = commentaire;
            }

            return enteteMvtListe;
        }

        /// <summary>
        /// Charger l'entité suivant l'id de capsule de destruction.
        /// </summary>
        /// <param name="capsuleDestructionId">Id de la capsule à trouver.</param>
        /// <returns>
        /// Si la capsule a été charger, la capsule suivante étant été récupérer.
        /// </returns>
        private bool ChargerSuivantId(Guid capsuleDestructionId)
        {
            CapsuleDestruction capsuleRecup;
            BusinessResult result;

            capsuleRecup = ServiceProviderHelper<ICapsuleDestructionService>.Instance.ChargerSuivantId(capsuleDestructionId, out result);

            // A successful call that finds nothing returns false and shows no message.
            if (result.IsSuccess)
            {
                if (capsuleRecup != null)
                {
                    // Replacing CurrentEntity is what moves the screen onto the loaded entry.
                    this.CurrentEntity = capsuleRecup;

                    return true;
                }

                return false;
            }

            // Message d'erreur
            this.ThrowBusinessResult(result);

            return false;
        }

        #endregion  // Gestionnaire d'évènements

        /// <summary>
        /// Récupère la campagne de négoce associé à la date du document de capsule.
        /// </summary>
        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                ExoComptaMat retval = null;

                // Dt.Value throws when the entry has no date. The lookup is repeated on every read
                // and is never cached.
                var resultat = Compta.ExoComptaMatRules.DonnerExoComptaNegociant(
                    this.CurrentItem.SocieteId,
                    this.CurrentItem.DepotId,
                    this.CurrentItem.Dt.Value,
                    this.FournisseurDonnee);

                // When the business check fails, the property returns null rather than throwing.
                if (this.CheckBusinessResult(resultat))
                {
                    retval = resultat.Value;
                }

                return retval;
            }
        }

        #region Accès aux données

        private ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            get
            {
                // Built once per module and reused for every later accounting-year lookup.
                if (this._fournisseurDonnee == null)
                {
                    this._fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);
                }

                return this._fournisseurDonnee;
            }
        }

        #endregion Accès aux données
    }
}
