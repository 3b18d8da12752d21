/*
 * Adds display values, access rights and a load flag to the vendor-entry view. TitreNomPrenom
 * joins a title label, looked up by Id through ParametresTiersBusinessDataProvider, with the first
 * and usage names; its DependOn attributes make it recompute when those paths change. The list
 * text color comes from the Inutilisable and Visibilite flags. DroitSaisieDecentralisee follows
 * the dossier's site context, and EstCodeModifiable follows the view's editing state.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.BusinessInterface;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.CommunMarchandises.Parametres.Tiers;
using Lanlavik.GC.CommunMarchandises.ParametresComptables.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieVendeur
{
    public partial class VendeurUIView : EntityViewBase<VendeurUI>
    {
        #region Champs
        /// <summary>
        /// Backing field for CommentaireCharge; false until someone sets it.
        /// </summary>
        private bool _commentaireCharge;

        #endregion

        #region Properties Transitoires

        /// <summary>
        /// Utilisé pour savoir si le commentaire a déjà été chargé, pour ne pas le supprimer quand
        /// on commence à écrire pour ne pas perdre la premiere lettre.
        /// </summary>
		public bool CommentaireCharge
        {
            get { return _commentaireCharge; }
            set { _commentaireCharge = value; }
        }
        /// <summary>
        ///  Titre, nom et prenom
        /// </summary>
        [DependOn("Tiers.PersonnePhysique.Description.Titre")]
        [DependOn("Tiers.PersonnePhysique.Description.NomUsage")]
        [DependOn("Tiers.PersonnePhysique.Prenom")]
        public string TitreNomPrenom
        {            
            get
            {
                // The title is fetched on every read of the property; it stays empty when no title
                // Id is set or the lookup fails.
                string titre = ObtenirLibelleTitre(Tiers.PersonnePhysique.Description.Titre);
   
                if(!string.IsNullOrEmpty(titre))
                {
                    titre += " ";
                }

                // Separators are added only after non-empty parts. For example, title M., first
                // name Jean and NomUsage Dupont give "M. Jean Dupont", and with no title and no
                // first name the result is "Dupont".
                string prenom = !string.IsNullOrEmpty(Tiers.PersonnePhysique.Prenom) ? Tiers.PersonnePhysique.Prenom + " " : string.Empty;
                return titre + prenom + Tiers.PersonnePhysique.Description.NomUsage;
            }            
        }


        #region appel Couleur Inutilisable et Invisibilité
        /// <summary>
        /// Permet de donner un couleur différente si l'entité est inutilisable ou si l'entité est invisible
        /// </summary>
        [DependOn("Tiers.Inutilisable")]
        [DependOn("Tiers.Visibilite")]
        public string CouleurDuTexteDansListeDeNavigationVendeurs
        {
            get
            {
                // The color depends only on these two nullable flags, as chosen by
                // CouleurUIHelper.
                return Lanlavik.GC.Common.CouleurUIHelper.DonnerCouleurTexteInutilisableOuInvisible(Tiers.Inutilisable, Tiers.Visibilite);
            }
        }
        #endregion
        #region Gestion de l'autorisation

        /// <summary>
        /// Droit de saisie : lecture/écriture uniquement sur un site central, lecture seule sinon.
        /// </summary>
        public static RightType DroitSaisieDecentralisee
        {
            get
            {
                // Static, so the right depends only on the default dossier context and is the same
                // for every open view.
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                    return RightType.ReadWrite;

                return RightType.ReadOnly;
            }
        }
        #endregion

        #endregion

        #region Méthodes

        
        private string ObtenirLibelleTitre(Guid? idTitre)
        {
            string libelleTitre = string.Empty;
            if (idTitre.HasValue)
            {
                // Reads the title through the module's provider, keyed by an Id-only Titre;
                // CheckBusinessResult decides whether Value may be used.
                BusinessResult<Titre> brRecupTitre = Module.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireTitre(new Titre { Id = idTitre.Value });

                if (CheckBusinessResult(brRecupTitre))
                {
                    libelleTitre = brRecupTitre.Value.Libelle;
                }
            }
            return libelleTitre;
        }
        #endregion
        #region Gestion de l'opération du code
        /// <summary>
        /// Permet de gerer l'édition du code
        /// </summary>
        [DependOn("IsAdding")]
        [DependOn("IsAdded")]
        [DependOn("IsModifying")]
        public RightType EstCodeModifiable
        {
            get
            {
                // Code is ReadWrite while adding, or when IsAdded and IsModifying are both true;
                // any other combination, such as IsModifying alone, gives ReadOnly.
                if (this.IsAdding || (this.IsAdded && this.IsModifying))
                    return RightType.ReadWrite;

                return RightType.ReadOnly;
            }
        }
        #endregion
    }
}
