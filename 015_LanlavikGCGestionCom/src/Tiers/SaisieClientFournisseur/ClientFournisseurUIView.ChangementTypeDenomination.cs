/*
 * When a customer or supplier's TypeDenomination changes, moves the entered data between the
 * person record (PersonnePhysique) and the company record
 * (ClientFournisseurEntrepriseUI.Entreprise). The static handler picks a branch from the old and
 * new values. Switching to Particulier copies from the company side to the person side. Switching
 * away from Particulier copies the other way. A change between two non-Particulier values
 * refreshes the company description in place. MettreEnEdition opens edit sessions before any
 * branch writes, and records which ones it opened so that the handler closes only those.
 */
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Text;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    public partial class ClientFournisseurUIView : EntityViewBase<ClientFournisseurUI>
    {
        #region Cache properties handlers

        /// <summary>
        /// Receives the old value (e.OldValue), the new value (e.CurrentValue) and the view
        /// (e.EntityView). Its branches are not mutually exclusive: the block that starts with the
        /// OldValue/TypeDenomination test runs after the first two and is guarded separately. Every
        /// path ends with the excise-operator accessibility check.
        /// </summary>
        private static void TypeDenominationProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs
                                                                                                <ClientFournisseurUI
                                                                                                , ClientFournisseurUIView
                                                                                                , TypeDenomination>
                                                                                                e)
        {
            // Each flag is set to true by MettreEnEdition only when that call itself began the
            // matching edit. The EndEdit calls below depend on these flags to leave alone any edit
            // session a caller already had open.
            Boolean miseEnEdit = false;
            Boolean miseEnEditPersPhysiq = false;
            Adresse adresseEntreprise;
            Coordonnees coordonnees;
            TiersExport tiersEntreprise;

            // Switching to Particulier: the company side becomes the source for the person side.
            if (e.CurrentValue == TypeDenomination.Particulier)
            {
                // The message only informs the user, with an OK button. Processing continues
                // either way, and these two company-only fields are cleared further down.
                if (   !e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.CategorieJuridique.IsNullOrEmpty()
                    || !e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.NomCommercial.IsNullOrEmpty())
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance
                                                              .GetString("GestionCom.Tiers.Erreur.ClientFournisseur.ModifTypeDenomVersParticuliers")
                                         , MessageBoxButton.OK);
                }

                // Edits must be open before the SetValues calls and property writes below.
                MettreEnEdition(e, ref miseEnEdit, ref miseEnEditPersPhysiq);

                ///// On charge l'adresse Entreprise
                adresseEntreprise = CloneableManager.DeepCopy(e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.AdresseSiegeSocial.UpdatingEntity);
                // Each block passes a copy taken through CloneableManager.DeepCopy to SetValues,
                // not the source's UpdatingEntity itself.
                e.EntityView.PersonnePhysique.Description.Adresse.SetValues(adresseEntreprise, true);

                ///// On insère uniquement les IdCodePostal et IdVille de l'Entreprise (ne fait pas partie de la class Adresse)
                e.EntityView.PersonnePhysique.Description.Adresse.IdCodePostal = e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.AdresseSiegeSocial.IdCodePostal;
                e.EntityView.PersonnePhysique.Description.Adresse.IdVille = e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.AdresseSiegeSocial.IdVille;

                ///// On charge l'export Tiers de la société
                tiersEntreprise = CloneableManager.DeepCopy(e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.TiersExport.UpdatingEntity);
                e.EntityView.PersonnePhysique.TiersExport.SetValues(tiersEntreprise, true);

                ///// On charge les Coordonnees de l'entreprise
                coordonnees = CloneableManager.DeepCopy(e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Coordonnees.UpdatingEntity);
                e.EntityView.PersonnePhysique.Coordonnees.SetValues(coordonnees, true);

                // On réinitialise les propriétés inutiles pour les Particuliers
                e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.NomCommercial = null;
                // Both fields are cleared only after the message above has been shown, because the
                // message is chosen from their earlier values.
                e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.CategorieJuridique = null;

                ///// On charge l'Id Entreprise
                if (!e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Id.IsNullOrEmpty())
                {
                    // When the company Id is empty, the person keeps whatever Id it already had.
                    e.EntityView.PersonnePhysique.Id = e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Id;
                }

                ///// On charge le NomUsage et Nom avec le Nom de l'Entreprise
                if (e.OldValue == TypeDenomination.Societe)
                {
                    // Coming from Societe, Nom and Prenom map directly. For example, Nom "Martin"
                    // and Prenom "Paul" give NomUsage = Nom = "Martin" and Prenom = "Paul" on the
                    // person side.
                    e.EntityView.PersonnePhysique.Description.NomUsage = e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Nom;
                    e.EntityView.Nom = e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Nom;
                    e.EntityView.Prenom = e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Prenom;
                    e.EntityView.PersonnePhysique.Prenom = e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Prenom;
                }
                else
                {
                    // From any other non-Particulier type, the person has no first name to
                    // receive, so the company Denomination becomes both NomUsage and the view's
                    // Nom.
                    e.EntityView.PersonnePhysique.Description.NomUsage = e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Denomination;
                    e.EntityView.Nom = e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Denomination;
                }

                // The person-side description is closed before the company description, the
                // reverse of the order in the next branch.
                if (miseEnEditPersPhysiq)
                {
                    e.EntityView.PersonnePhysique.Description.EndEdit();
                }
                if (miseEnEdit)
                {
                    e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.EndEdit();
                }
            }
            else if (e.OldValue == TypeDenomination.Particulier)
            {
                // Switching away from Particulier: the person side becomes the source, mirroring
                // the branch above.
                MettreEnEdition(e, ref miseEnEdit, ref miseEnEditPersPhysiq);

                ///// On charge l'adresse de la Personne Physique 
                adresseEntreprise = CloneableManager.DeepCopy(e.EntityView.PersonnePhysique.Description.Adresse.UpdatingEntity);
                // As in the opposite direction, IdCodePostal and IdVille are assigned one by one
                // right after SetValues.
                e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.AdresseSiegeSocial.SetValues(adresseEntreprise, true);
                e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.AdresseSiegeSocial.IdCodePostal = e.EntityView.PersonnePhysique.Description.Adresse.IdCodePostal;
                e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.AdresseSiegeSocial.IdVille = e.EntityView.PersonnePhysique.Description.Adresse.IdVille;

                ///// On charge l'export Tiers de la personne physique
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliHorsFrance)
                {
                    // The tax export data is carried over only when the application runs outside
                    // France. Otherwise the company keeps its current TiersExport.
                    tiersEntreprise = CloneableManager.DeepCopy(e.EntityView.PersonnePhysique.TiersExport.UpdatingEntity);
                    e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.TiersExport.SetValues(tiersEntreprise, true);
                }

                ///// On charge les Coordonnees de la personne physique
                coordonnees = CloneableManager.DeepCopy(e.EntityView.PersonnePhysique.Coordonnees.UpdatingEntity);
                e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Coordonnees.SetValues(coordonnees, true);

                ///// On charge l'Id Entreprise
                if (!e.EntityView.PersonnePhysique.Id.IsNullOrEmpty())
                {
                    // Everything inside this block runs only when the person already has an Id.
                    // With an empty Id, the company's Id, type, name fields and establishment link
                    // are left as they were.
                    e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Id = e.EntityView.PersonnePhysique.Id;
                    // TypeEntreprise takes the view's current TypeDenomination, and EntrepriseId
                    // repeats the Id just copied.
                    e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.TypeEntreprise = e.EntityView.TypeDenomination;
                    e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.EntrepriseId = e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Id;
                    // Professionnel keeps only a denomination. For example, NomUsage "Martin" with
                    // Prenom "Paul" becomes Denomination "Martin", and the first name is cleared
                    // on all three holders.
                    if (e.CurrentValue == TypeDenomination.Professionnel)
                    {
                        if(!e.EntityView.PersonnePhysique.Prenom.IsNullOrEmpty())
                        {
                            DialogBox.ShowMessage(ApplicationResources.Instance
                                                                      .GetString("GestionCom.Tiers.Erreur.ClientFournisseur.ModifTypeDenomVersSociete")
                                         , MessageBoxButton.OK);
                        }

                        // On ne charge pas le Nom et le Prenom dans ClientFournisseurEntrepriseUI.Entreprise
                        e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Denomination = e.EntityView.PersonnePhysique.Description.NomUsage;
                        // Prenom is cleared on the company description, on the person and on the
                        // view, after the warning above has been shown.
                        e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Prenom = null;
                        e.EntityView.PersonnePhysique.Prenom = null;
                        e.EntityView.Prenom = null;
                    }
                    else
                    {
                        // Any other target type keeps both names. NomUsage goes to the company Nom
                        // and the view's Nom, and the person's Prenom is copied across.
                        e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Nom = e.EntityView.PersonnePhysique.Description.NomUsage;
                        e.EntityView.Nom = e.EntityView.PersonnePhysique.Description.NomUsage;
                        e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Prenom = e.EntityView.PersonnePhysique.Prenom;
                    }

                    // The establishment is attached to the company Id that was just assigned.
                    e.EntityView.ClientFournisseurEntrepriseUI.Etablissement.BeginEdit();
                    e.EntityView.ClientFournisseurEntrepriseUI.Etablissement.EntrepriseTiersId = e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Id;
                }

                // Only the edits opened by MettreEnEdition in this branch are closed.
                if (miseEnEdit)
                {
                    e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.EndEdit();
                }
                if (miseEnEditPersPhysiq)
                {
                    e.EntityView.PersonnePhysique.EndEdit();
                }
            }

            // Covers changes between two non-Particulier values, for example Societe to
            // Professionnel. The OldValue test keeps this block from running after the branch
            // above.
            if (e.OldValue != TypeDenomination.Particulier && e.EntityView.TypeDenomination != TypeDenomination.Particulier)
            {
                // The warning reads the company Prenom as it is before
                // RenseignerEntrepriseDescription rewrites the description.
                if (e.EntityView.TypeDenomination == TypeDenomination.Professionnel && !e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.Prenom.IsNullOrEmpty())
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance
                                                              .GetString("GestionCom.Tiers.Erreur.ClientFournisseur.ModifTypeDenomVersSociete")
                                         , MessageBoxButton.OK);
                }

                // Edits are opened before RenseignerEntrepriseDescription writes to the company
                // description.
                MettreEnEdition(e, ref miseEnEdit, ref miseEnEditPersPhysiq);
                RenseignerEntrepriseDescription(e);

                if (miseEnEdit)
                {
                    e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.EndEdit();
                }
                if (miseEnEditPersPhysiq)
                {
                    e.EntityView.PersonnePhysique.EndEdit();
                }
            }

            // Runs on every path, whatever branch was taken, with false as its second argument.
            VerifierAccessibiliteInfosAccisesOperateur(e.EntityView, false);
        }

        /// <summary>
        /// Starts an edit on each of the two descriptions that is not already being edited. It sets
        /// the matching ref flag to true and never resets a flag to false, so a flag already true
        /// from an earlier call stays true.
        /// </summary>
        private static void MettreEnEdition(UpdatablePropertyChangedEventArgs<ClientFournisseurUI
                                                                            , ClientFournisseurUIView
                                                                            , TypeDenomination> e
                                           , ref Boolean miseEnEdit
                                           , ref Boolean miseEnEditPersPhysiq)
        {
            // The IsEditing check avoids starting a second edit over one the caller has open. The
            // caller then leaves that outer edit open.
            if (!e.EntityView.PersonnePhysique.Description.IsEditing)
            {
                e.EntityView.PersonnePhysique.Description.BeginEdit();
                miseEnEditPersPhysiq = true;
            }
            if (!e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.IsEditing)
            {
                e.EntityView.ClientFournisseurEntrepriseUI.Entreprise.Description.BeginEdit();
                miseEnEdit = true;
            }
        }

        #endregion Cache properties handlers
    }
}
