namespace Lanlavik.GC.GestionCom.Tiers
{
    using System.Collections.Generic;
    using Lanlavik.GC.GestionCom.Compta;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.Windows.Item;
    using Lanlavik.Windows.Utilitaire;

    /// <summary>
    /// Méthodes des règles de gestion de l'IHM de Famille tiers
    /// </summary>
    public static class FamilleTiersUIRules
    {
        #region Attribut Taxe

        /// <summary>
        /// permet de transformer une collection d'entité de type Taxe en collection de type  Taxe enrichie d'informations pour l'affichage. 
        /// </summary>
        /// <param name="taxes"> collection d'entité de type Taxe  </param>
        /// <returns>une collection de type  Taxe enrichie d'informations pour l'affichage.</returns>
        public static List<TaxeUI> ListeTaxeVersListeTaxeUI(IEnumerable<Taxe> taxes)
        {
            // A null collection makes the foreach throw; an empty one gives an empty list.
            List<TaxeUI> listeTaxeUI = new List<TaxeUI>();

            foreach (Taxe taxe in taxes)
            {
                // Only Code and Libelle are copied into the display item; other Taxe fields are
                // not carried over.
                var taxeUI = new TaxeUI
                    {
                        Code = taxe.Code,
                        Libelle = taxe.Libelle 
                    };

                listeTaxeUI.Add(taxeUI);
            }

            return listeTaxeUI;
        }

        #endregion

        #region Attribut Compte

        /// <summary>
        /// Méthode métier initialisant les booléens portés par le paramètre pour l'affichage de la liste des comptes de comptabilité générale.
        /// </summary>
        /// <param name="param">le paramètre que l'on veut initialiser</param>
        /// <param name="intervalle">Intervalle de Compte à Accepter</param>
        public static void InitialiserListeCompte(CompteParams param, IntervalleCompteEnum intervalle)
        {
            // The interval is assigned after the centralising-account filter is initialised. The
            // caller's interval is therefore the final value, even if that initialisation touches
            // IntervalleCompte.
            ComptaUIRules.InitialiserFiltreCompteCentralisateur(param);
            param.IntervalleCompte = intervalle;
        }

        #endregion

        /// <summary>
        /// Méthode indiquant si le champ Notion de type de famille doit être visible pour l'utilisateur.
        /// </summary>
        /// <returns>True si le champ doit être visible, False sinon.</returns>
        public static bool EstNotionTypeFamilleVisible()
        {
            // The notion is visible with the purchase option, the stock module or the ERP module.
            // Without ERP it is also visible when the software is the Cuve edition. So it shows
            // whenever any of these flags holds.
            if (InfosDossierUIContext.DefaultContext.PossedeOptionAchatActive || InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif || InfosDossierUIContext.DefaultContext.PossedeModuleERPActif || 
                (!InfosDossierUIContext.DefaultContext.PossedeModuleERPActif && InfosAppliUIContext.DefaultContext.EstLogicielCuve))
            {
                return true;
            }

            return false;
        }
    }
}
