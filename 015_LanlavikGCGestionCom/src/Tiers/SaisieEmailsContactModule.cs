using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Edits the caller's own list of EmailUI in place: loading reads it and saving writes
    /// additions and deletions back into it.
    /// </summary>
    public class SaisieEmailsContactModule : UIListModuleGC<EmailUI, SaisieEmailsContact.EmailUIView>
    {

        #region Attributs

        /// <summary>
        /// Paramètres du module (qui doit être passé à son initialisation
        /// Ils concernent la liste des emails à traiter
        /// </summary>
        private List<EmailUI> _paramSaisieEmails;

        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SaisieEmailsContactModule()
        {
            // LoadExecuted reads _paramSaisieEmails, so a load before ChargementDonnees sets it
            // passes null to LoadFrom.
            this.Manager.LoadExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_LoadExecuted);
            this.Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_SaveExecuted);

            // Il est possible de sélectionner un seul email principal : les autres passent à Defaut = false
            EmailView.DefautProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Email, EmailView, bool?>>(DefautProperty_Changed);

            // Every new row gets its own Email with a fresh Guid, so rows added in the grid never
            // share an Email object or an Id.
            SaisieEmailsContact.EmailUIView.EmailUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<EmailUI, SaisieEmailsContact.EmailUIView>>(EmailUIViewInstance_SetDefaultValues);
        }

        #endregion

        #region Méthodes privées   

        /// <summary>
        /// Saving applies the grid's deletions and additions to the caller's list, so the caller
        /// sees the result without copying anything back.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Removal works by the list's Remove, so an entity that is not in the list is skipped
            // silently.
            foreach (EmailUI email in this.DeletedEntities)
                _paramSaisieEmails.Remove(email);

            // Added entities are appended after deletions; an entity both added and deleted in one
            // session would still be appended.
            _paramSaisieEmails.AddRange(this.AddedEntities);         
        }

        private void EmailUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<EmailUI, SaisieEmailsContact.EmailUIView> e)
        {
            // Creer l'objet Email
            e.NewEntity.Email = new Email();
            // An empty Id is never left on a new Email, since it is set as soon as the row is
            // created.
            e.NewEntity.Email.Id = System.Guid.NewGuid();

        }

        /// <summary>
        /// Runs on every change of Defaut, including a change to false; each time, every other row
        /// is set to false, keeping at most one main address.
        /// </summary>
        void DefautProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Email, EmailView, bool?> e)
        {
            // S'il s'agit de l'email Principal = Defaut = true il vaut mieux forcer la mise à jour de l'ensemble des checkbox
            // car nous pouvons avoir une sélection multiple. Cela veut dire qu'il faut forcer toutes les autres checkbox à Defaut = false
            // si l'autre objet email EmailUI.Email.Defaut = true (sans édition).

            foreach (SaisieEmailsContact.EmailUIView mailsSella in this.CurrentItems)
            {
                // Eviter de comparer avec le même adresse d'email
                if (!Object.Equals(mailsSella.Email.Adresse, e.EntityView.Adresse))
                {
                    // Forcer l'update sur les objets qui ne sont pas en édition.
                    if (!mailsSella.Email.IsEditing)
                        mailsSella.Email.SetValueWithoutEdit<EmailView, bool?>(EmailView.DefautProperty, false);
                    else
                        mailsSella.Email.Defaut = false;
                }
            }
        }


        /// <summary>
        /// Méthode intégrant les paramètres fournis pour le chargement des données
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
        {
            // Charge les données à partir de la liste des EmailUI fournie en paramètre
            this.CurrentEntities.LoadFrom(_paramSaisieEmails);
        }

        /// <summary>
        /// Récupérer les données de saisie (affichage) et les convertir dans le module BasedataGrid
        /// </summary>
        /// <param name="param"></param>
        public void ChargementDonnees(List<EmailUI> param)
        {     
            // Récupérer le paramètre
            if (param != null)
            {
                // The list is kept by reference, not copied, so the save handler can change the
                // caller's list.
                _paramSaisieEmails = param;

                // activer le LoadExecutedDefault
                this.Manager.LoadExecutedDefault(this);
            }
        }

        #endregion

        #region Propriétés

        // Les codes de fonctionnalité valent string.Empty
        // afin de conserver la correspondance avec les périmètres et ceux contenus dans le module UIContacts (GestionContact)

        /// <summary>
        /// Code de la fonctionnalité de saisie d'un email dans cette liste
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                // Empty codes are returned for all three actions, matching the contacts module so
                // its permission scope applies unchanged.
                return string.Empty;
            }
        }

        /// <summary>
        /// Code de la fonctionnalité de modification d'un email dans cette liste
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Code de la fonctionnalité de suppression d'un email dans cette liste
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
