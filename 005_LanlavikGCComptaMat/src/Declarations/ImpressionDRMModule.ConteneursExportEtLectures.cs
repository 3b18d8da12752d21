/*
 * Builds the Spanish register export containers for the DRM print module and wraps the lookups
 * that module needs. The two static builders read a loaded module: its fiscal warehouse, its
 * customs or agricultural register state, the edited DRM and the edition type. From these they
 * compute a closing window that depends on the register frequency. For definitive editions only,
 * they also attach a filter built from the register's selection lists. The instance lookups
 * resolve a UI service through InstanceFor and pass its BusinessResult back, merging service
 * results so that messages reach the caller. The message, rights, visibility and parameter helpers
 * serve the same screen.
 */
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Builder;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.DevExpress.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.GC.Cuverie.Client;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Mouvement;
using Lanlavik.GC.GestionCom.Factures;
using Lanlavik.GC.Client;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.Windows.Dialog;
using Lanlavik.Net.Extensions;
using Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM;
using Lanlavik.Windows.Printing;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.Common.UI.Reporting;
using Lanlavik.Windows.UI.Declarations.DRM.Reporting;
using Lanlavik.Windows.UI.Common.Reporting;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Module Impression DRM.
    /// Créé le 02/12/2010.
    /// </summary>
    /// <history>
    /// Historique des modifications
    /// <datedern date="02/12/2010">
    ///    Création.
    /// </datedern>
    /// </history>
    public partial class ImpressionDRMModule : UICustomModule<ImpressionDRMUI>, IDematerialisationProvider
    {
        #region Propriétés

        #region Properties private

        /// <summary>
        /// Récupère ou définit si le poste interne accepte en edition les receptions
        /// </summary>
        private bool? EstTraitementPosteInterneAccepte
        {
            get;
            set;
        } 

        #endregion
        #endregion

        #region méthodes

        /// <summary>
        /// Affichage message pour le meme mois.
        /// </summary>
        /// <param name="estRgistreAgri">true si le registre agri est clôturé</param>
        /// <param name="estRegistreDouane">true si le registre douane est clôturé</param>
        /// <returns>Un résultat de message box</returns>
        public static MessageBoxResult MessageClotureMemeMois(bool estRgistreAgri, bool estRegistreDouane)
        {
            // The text is the intro, then the customs part if estRegistreDouane, then the
            // agricultural part if estRgistreAgri, then the confirmation. Customs always comes
            // before agricultural, whatever the parameter order. If both flags are false, only the
            // intro and the confirmation remain.
            string message = ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.MsgVousAllezCloturer") +
                             (estRegistreDouane ? ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.MsgRegistreDouane") : string.Empty) +
                             (estRgistreAgri ? ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.MsgRegistreAgri") : string.Empty) +
                             ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.MsgConfirmerVous");

            // OK and Cancel are offered, so callers can test for OK before closing.
            return DialogBox.ShowMessage(message, MessageBoxButton.OKCancel);
        }

        /// <summary>
        /// Chargement du conteneur douane
        /// </summary>
        public static ConteneurExportEsp ChargeConteneurDouaneExport(ImpressionDRMModule view)
        {
            // Start of the closing window; the end is always the declaration month itself.
            DateTime dateInfComptable;

            // détermination de la date comptable de début
            if (view.EntrFisc.EntrepotEsp.TypeRegistreDouane == DeclarationCst.TypeRegistreDouaneEsp.Mensuel)
            {
                // For a monthly customs register, the start is taken directly from
                // MoisDebutDeclaration.
                dateInfComptable = view.RegistreDouane.MoisDebutDeclaration;
            }
            else
            {
                // deux mois en arriere
                int month = view.RegistreDouane.MoisDeclaration.Month - 2;

                // Otherwise the start is the first day of the month two months back, so the window
                // spans three months including the declaration month. For example, March 2016
                // gives month 1, which is 1 January 2016. February 2016 gives 0, which becomes 12
                // in the previous year, so 1 December 2015.
                if (month < 1)
                {
                    month += 12;
                    dateInfComptable = new DateTime(view.RegistreDouane.MoisDeclaration.Year - 1, month, 1);
                }
                else
                {
                    dateInfComptable = new DateTime(view.RegistreDouane.MoisDeclaration.Year, month, 1);
                }
            }

            // The three customs flags are read with .Value, so they must be set; a null nullable
            // throws InvalidOperationException here. The agricultural flags are left null, which
            // marks this container as a customs export.
            var conteneurExportEsp = new ConteneurExportEsp()
            {
                EntrFiscId = view.DRMEdite.EntrFiscId,
                TypeEdition = view.TypeEdition,
                DateDebutCloture = dateInfComptable,
                DateFinCloture = view.RegistreDouane.MoisDeclaration,
                EstRegDouaneElaboration = view.RegistreDouane.EstRegistreElaborationDouaneEsp.Value,
                EstRegDouaneMatPremiere = view.RegistreDouane.EstRegistreMatierePremiereEsp.Value,
                EstRegDouaneProduitFini = view.RegistreDouane.EstRegistreProduitFiniEsp.Value
            };

            // Only a definitive edition gets a filter; for other edition types Filtre stays null.
            if (view.TypeEdition == DeclarationCst.TypeEditionDRMEnum.Definitive)
            {
                var selectedVinAlc = new List<Guid>();
                var estSelectedVinAlc = false;
                // Selected ids are collected, and the flag turns true as soon as one item is
                // unselected. The advanced filter therefore applies only to a partial selection.
                // With 3 items all selected, the flag is false and the list holds 3 ids. With 2 of
                // 3 selected, the flag is true and the list holds 2 ids. An empty list gives false
                // and no ids.
                foreach (var item in view.RegistreDouane.ListeVinAlc)
                {
                    if (item.IsSelected)
                    {
                        selectedVinAlc.Add(item.Id);
                    }
                    else
                    {
                        estSelectedVinAlc = true;
                    }
                }

                var selectedModeCircu = new List<string>();
                var estSelectedCircu = false;
                // Same rule for circulation modes, whose ids are strings.
                foreach (var item in view.RegistreDouane.ListeModeCircu)
                {
                    if (item.IsSelected)
                    {
                        selectedModeCircu.Add(item.Id);
                    }
                    else
                    {
                        estSelectedCircu = true;
                    }
                }

                // The filter end date comes from the customs screen's own end date, separate from
                // DateFinCloture. The entry and exit flags must be set for the same .Value reason
                // as above.
                conteneurExportEsp.Filtre = new FiltreRegistreEsp()
                {
                    DateFinFiltre = view.DtFinDeclarationDouaneEsp,
                    EstEntree = view.RegistreDouane.EstEntreeDouaneEsp.Value,
                    EstSortie = view.RegistreDouane.EstSortieDouaneEsp.Value,
                    EstFiltreAvanceeVinAlc = estSelectedVinAlc,
                    ListeVinAlc = selectedVinAlc,
                    EstFiltreAvanceeCircu = estSelectedCircu,
                    ListeModeCircu = selectedModeCircu
                };
            }

            return conteneurExportEsp;
        }

        /// <summary>
        /// Récupération d'un millésime par son identifiant
        /// </summary>
        /// <param name="millesimeId">Id du millésime</param>
        /// <returns>Le millésime récupéré</returns>
        public BusinessResult<Millesime> DonnerMillesime(Guid millesimeId)
        {
            // The service result is returned as-is, including its messages and any null value.
            var service = this.InstanceFor<GC.ComptaMat.Parametre.MillesimeUIService>();
            return service.DonnerElement(millesimeId);
        }

        /// <summary>
        /// Récupération d'une drm par son identifiant
        /// </summary>
        /// <param name="dRMId">Id de la drm</param>
        /// <returns>La drm récupérée</returns>
        public BusinessResult<DRM> DonnerDRM(Guid dRMId)
        {
            var service = this.InstanceFor<DRMUIService>();
            return service.DonnerElement(dRMId);
        }

        /// <summary>
        /// Récupération d'un pays par son code pays
        /// </summary>
        /// <param name="paysId">code pays</param>
        /// <returns>Le pays</returns>
        public BusinessResult<Common.Pays> DonnerPaysOrigine(string paysId)
        {
            // This service reports problems through an out parameter rather than a generic result.
            // The value is wrapped and that result is merged in, so its messages reach the caller.
            BusinessResult resultGHE;
            var commonDataProvider = this.InstanceFor<GC.Common.CommonDataProvider>();
            var result = new BusinessResult<Common.Pays>()
            {
                Value = commonDataProvider.PaysUIService.DonnerElement(paysId, out resultGHE)
            };
            result.Merge(resultGHE);
            return result;
        }

        /// <summary>
        /// Récupération du libellé du produit
        /// </summary>
        /// <param name="produitId">Id du produit</param>
        /// <returns>le libelle du produit</returns>
        public BusinessResult<string> DonnerProduitLibelle(Guid produitId)
        {
            // service récupération produit
            var resultProduit = new BusinessResult<string>();
            // The lookup result is merged before the value is read, so errors are carried even
            // when nothing is found. If the product is missing, Value keeps its default.
            var serviceProduit = this.InstanceFor<GC.GestionCom.Produits.ProduitUIService>();
            var result = serviceProduit.DonnerElement(produitId);
            resultProduit.Merge(result);
            if (result.Value != null)
            {
                resultProduit.Value = result.Value.LibCourt;
            }

            return resultProduit;
        }

        /// <summary>
        /// Récupération du code du produit
        /// </summary>
        /// <param name="produitId">Id du produit</param>
        /// <returns>le code du produit</returns>
        public BusinessResult<string> DonnerProduitCode(Guid produitId)
        {
            // service récupération produit
            var resultProduit = new BusinessResult<string>();
            // Same pattern as DonnerProduitLibelle, but the product code is returned instead of
            // the short label.
            var serviceProduit = this.InstanceFor<GC.GestionCom.Produits.ProduitUIService>();
            var result = serviceProduit.DonnerElement(produitId);
            resultProduit.Merge(result);
            if (result.Value != null)
            {
                resultProduit.Value = result.Value.Code;
            }

            return resultProduit;
        }

        /// <summary>
        /// Récupération d'un produit dérivé par son code
        /// </summary>
        /// <param name="produitDeriveId">Id du produit dérivé</param>
        /// <returns>Le produit dérivé récupéré</returns>
        public BusinessResult<ProduitDerive> DonnerProduitDerive(string produitDeriveId)
        {
            // Derived products are keyed by a string, unlike the integer keys of the reference
            // lookups below.
            var service = this.InstanceFor<ProduitDeriveUIService>();
            return service.DonnerElement(produitDeriveId);
        }

        /// <summary>
        /// Récupération d'un type de vin alc par son id
        /// </summary>
        /// <param name="typeVinAlcId">Id du type de vin alc</param>
        /// <returns>Le type de vin alc</returns>
        public BusinessResult<TypeVinAlc> DonnerTypeVinAlc(int typeVinAlcId)
        {
            // Like the other lookups, this returns the service result unchanged.
            var service = this.InstanceFor<TypeVinAlcUIService>();
            return service.DonnerElement(typeVinAlcId);
        }

        /// <summary>
        /// Récupération d'une appellation inao par son id
        /// </summary>
        /// <param name="iNAOAppellationId">Id de l'appellation</param>
        /// <returns>L'appellation</returns>
        public BusinessResult<INAOAppellation> DonnerINAOAppellation(int iNAOAppellationId)
        {
            var service = this.InstanceFor<INAOAppellationUIService>();
            return service.DonnerElement(iNAOAppellationId);
        }

        /// <summary>
        /// Récupération d'une dénomination inao par son id
        /// </summary>
        /// <param name="iNAODenominationId">Id de la dénomination</param>
        /// <returns>La dénomination</returns>
        public BusinessResult<INAODenomination> DonnerINAODenomination(int iNAODenominationId)
        {
            var service = this.InstanceFor<INAODenominationUIService>();
            return service.DonnerElement(iNAODenominationId);
        }

        /// <summary>
        /// Récupération d'un produit inao par son id
        /// </summary>
        /// <param name="iNAOProduitId">Id du produit</param>
        /// <returns>Le produit</returns>
        public BusinessResult<INAOProduit> DonnerINAOProduit(int iNAOProduitId)
        {
            var service = this.InstanceFor<INAOProduitUIService>();
            return service.DonnerElement(iNAOProduitId);
        }

        /// <summary>
        /// Chargement du conteneur agri
        /// </summary>
        public static ConteneurExportEsp ChargeConteneurAgriExport(ImpressionDRMModule view)
        {
            // Unlike the customs builder, this one checks view for null before reading it.
            Requires.NotNull(view, "view");

            DateTime dateInfComptable;

            // détermination de la date comptable de début
            if (view.EntrFisc.EntrepotEsp.TypeRegistreAgri == DeclarationCst.TypeRegistreAgriEsp.Trimestriel)
            {
                // For a quarterly agricultural register, the start is taken directly from
                // MoisDebutDeclaration.
                dateInfComptable = view.RegistreAgri.MoisDebutDeclaration;
            }
            else if (view.EntrFisc.EntrepotEsp.TypeRegistreAgri == DeclarationCst.TypeRegistreAgriEsp.Semestriel)
            {
                // For a semiannual register, the start is five months back, giving a six-month
                // window that ends in the declaration month. June 2016 gives January 2016. March
                // 2016 gives -2, which becomes 10 in the previous year, so October 2015.
                int month = view.RegistreAgri.MoisDeclaration.Month - 5;

                if (month < 1)
                {
                    month += 12;
                    dateInfComptable = new DateTime(view.RegistreAgri.MoisDeclaration.Year - 1, month, 1);
                }
                else
                {
                    dateInfComptable = new DateTime(view.RegistreAgri.MoisDeclaration.Year, month, 1);
                }
            }
            else // Annuel
            {
                // For an annual register, the window is twelve months starting the month after the
                // declaration month, one year earlier. May 2016 gives 1 June 2015. December 2016
                // makes month + 1 exceed 12, so the start is month - 11 in the same year, which is
                // 1 January 2016.
                int month = view.RegistreAgri.MoisDeclaration.Month;

                if (month + 1 > 12)
                {
                    dateInfComptable = new DateTime(view.RegistreAgri.MoisDeclaration.Year, month - 11, 1);
                }
                else
                {
                    dateInfComptable = new DateTime(view.RegistreAgri.MoisDeclaration.Year - 1, month + 1, 1);
                }
            }

            // The agricultural flags are set with .Value and must not be null; the customs flags
            // stay null here.
            var conteneurExportEsp = new ConteneurExportEsp()
            {
                EntrFiscId = view.DRMEdite.EntrFiscId,
                TypeEdition = view.TypeEdition,
                DateDebutCloture = dateInfComptable,
                DateFinCloture = view.RegistreAgri.MoisDeclaration,
                EstRegAgriMiseEnbouteille = view.RegistreAgri.EstRegistreMiseEnBouteilleEsp.Value,
                EstRegAgriPratiqueOeno = view.RegistreAgri.EstRegistrePratiqueOenologiqueEsp.Value,
                EstRegAgriES = view.RegistreAgri.EstRegistreESEsp.Value
            };

            // Same partial-selection filter rule as the customs builder, read from the
            // agricultural register and its own end date.
            if (view.TypeEdition == DeclarationCst.TypeEditionDRMEnum.Definitive)
            {
                var selectedVinAlc = new List<Guid>();
                var estSelectedVinAlc = false;
                foreach (var item in view.RegistreAgri.ListeVinAlc)
                {
                    if (item.IsSelected)
                    {
                        selectedVinAlc.Add(item.Id);
                    }
                    else
                    {
                        estSelectedVinAlc = true;
                    }
                }

                var selectedModeCircu = new List<string>();
                var estSelectedCircu = false;
                foreach (var item in view.RegistreAgri.ListeModeCircu)
                {
                    if (item.IsSelected)
                    {
                        selectedModeCircu.Add(item.Id);
                    }
                    else
                    {
                        estSelectedCircu = true;
                    }
                }

                conteneurExportEsp.Filtre = new FiltreRegistreEsp()
                {
                    DateFinFiltre = view.DtFinDeclarationAgriEsp,
                    EstEntree = view.RegistreAgri.EstEntreeAgriEsp.Value,
                    EstSortie = view.RegistreAgri.EstSortieAgriEsp.Value,
                    EstFiltreAvanceeVinAlc = estSelectedVinAlc,
                    ListeVinAlc = selectedVinAlc,
                    EstFiltreAvanceeCircu = estSelectedCircu,
                    ListeModeCircu = selectedModeCircu
                };
            }

            return conteneurExportEsp;
        }

        /// <summary>
        /// Controle si on possede le droit pour editer
        /// </summary>
        private bool PossedeDroitEdition
        {
            get
            {
                string clef = string.Empty;
                // Provisional and definitive editions are guarded by different feature keys, so a
                // user may hold one right without the other.
                if (Provisoire)
                {
                    clef = IdentifiantsFonctionnalites.General.ComptaMatDRMEditionProvisoire;
                }
                else
                {
                    clef = IdentifiantsFonctionnalites.General.ComptaMatDRMEditionDefenitive;
                }

                // The answer depends only on the current Provisoire state, so it is read again on
                // each access.
                return DroitsRules.PossedeDroit(clef);
            }
        }

        /// <summary>
        /// Obtient si le bouton "En savoir plus" doit etre visible 
        /// </summary>
        public Visibility EnSavoirPlusVisibilite
        {
            get
            {
                // The button shows only when the application runs in its France configuration;
                // every other configuration collapses it.
                if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Donne les paramètres propre à l'entrepot EntrFisc utilisé
        /// </summary>
        /// <returns>ParamEntrFisc trouvé</returns>
        private ParamEntrFisc DonnerParamEntrFisc()
        {
            // Starts from an empty result, so without a fiscal warehouse or a parameter id, no
            // lookup runs and Value stays at its default.
            BusinessResult<ParamEntrFisc> paramResult = new BusinessResult<ParamEntrFisc>();
            if (EntrFisc != null)
            {
                if (EntrFisc.ParamEntrFiscId.HasValue)
                {
                    paramResult = ParametreComptaMatDataProvider.ParamEntrFiscUIService.DonnerElement(EntrFisc.ParamEntrFiscId.Value);
                }
            }
            // The result is checked before its value is returned, so messages from the parameter
            // lookup are handled here rather than by callers.
            CheckBusinessResult(paramResult);
            return paramResult.Value;
        }

        #endregion
    }
}
