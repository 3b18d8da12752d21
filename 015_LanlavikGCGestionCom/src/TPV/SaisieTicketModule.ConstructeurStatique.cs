/*
 * Builds the static descriptors that the ticket-entry view works with. These are named commands,
 * each wired to an Execute handler and, for four of them, a CanExecute handler, plus typed value
 * properties with their defaults and options, and one named State. Every field is assigned inside
 * a single static constructor, so all of them exist before any instance is created or any static
 * member is read. Each name string matches its field name minus the "Property" suffix. The last
 * two statements cast the caisse seller and company properties to updatable descriptors and
 * subscribe static Changed handlers, so both properties must already be built when those lines
 * run.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using DocumentView = Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<Lanlavik.GC.GestionCom.Documents.DocumentUI>>;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Saisie des tickets.
    /// </summary>
    public partial class SaisieTicketModule : SaisieDocumentVenteModuleBase
    {
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used. If any
        /// statement throws, including the two casts at the end, the runtime raises a
        /// TypeInitializationException, and the type then stays unusable for the rest of the
        /// process.
        /// </summary>
        static SaisieTicketModule()
        {
            #region HistoriqueClientCommandProperty
            // Each command descriptor is built from its name, its Execute handler and, optionally,
            // a CanExecute handler. This one passes both, so
            // HistoriqueClientCommandProperty_CanExecute governs when the history command can run.
            HistoriqueClientCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "HistoriqueClientCommand",
                HistoriqueClientCommandProperty_Execute,
                HistoriqueClientCommandProperty_CanExecute);
            #endregion HistoriqueClientCommandProperty

            #region CreationNouveauClientCommandProperty
            // Only an Execute handler is passed here, so no CanExecute method of this class takes
            // part in this command.
            CreationNouveauClientCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "CreationNouveauClientCommand",
                CreationNouveauClientCommandProperty_Execute);
            #endregion CreationNouveauClientCommandProperty

            #region FicheClientCommandProperty
            // Like the history command, this one has its own CanExecute handler,
            // FicheClientCommandProperty_CanExecute.
            FicheClientCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "FicheClientCommand",
                FicheClientCommandProperty_Execute,
                FicheClientCommandProperty_CanExecute);
            #endregion FicheClientCommandProperty

            #region SelectionAvanceCommandProperty
            // From here to the MiseEnAttente command, each command is registered with an Execute
            // handler only.
            SelectionAvanceCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "SelectionAvanceCommand",
                SelectionAvanceCommandProperty_Execute);
            #endregion SelectionAvanceCommandProperty

            #region SelectionArticleCommandProperty
            SelectionArticleCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "SelectionArticleCommand",
                SelectionArticleCommandProperty_Execute);
            #endregion SelectionArticleCommandProperty

            #region OuvertureCatalogueCommandProperty
            OuvertureCatalogueCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "OuvertureCatalogueCommand",
                OuvertureCatalogueCommandProperty_Execute);
            #endregion OuvertureCatalogueCommandProperty

            #region OuvertureCatalogueRapideCommandProperty
            OuvertureCatalogueRapideCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "OuvertureCatalogueRapideCommand",
                OuvertureCatalogueRapideCommandProperty_Execute);
            #endregion OuvertureCatalogueRapideCommandProperty

            #region BtPnPressCommandProperty
            BtPnPressCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "BtPnPressCommand",
                BtPnPressCommandProperty_Execute);
            #endregion BtPnPressCommandProperty

            #region SuppressionLigneCommandProperty
            SuppressionLigneCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "SuppressionLigneCommand",
                SuppressionLigneCommandProperty_Execute);
            #endregion SuppressionLigneCommandProperty

            #region SaisieRemiseCommandProperty
            SaisieRemiseCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "SaisieRemiseCommand",
                SaisieRemiseCommandProperty_Execute);
            #endregion SaisieRemiseCommandProperty

            #region AbandonTicketCommandProperty
            AbandonTicketCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "AbandonTicketCommand",
                AbandonTicketCommandProperty_Execute);
            #endregion AbandonTicketCommandProperty

            #region SelectionReglementCommandProperty
            SelectionReglementCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "SelectionReglementCommand",
                SelectionReglementCommandProperty_Execute);
            #endregion SelectionReglementCommandProperty

            #region OuvertureTiroirCaisseCommandProperty
            OuvertureTiroirCaisseCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "OuvertureTiroirCaisseCommand",
                OuvertureTiroirCaisseCommandProperty_Execute);
            #endregion OuvertureTiroirCaisseCommandProperty

            #region DeconnexionCommandProperty
            DeconnexionCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "DeconnexionCommand",
                DeconnexionCommandProperty_Execute);
            #endregion DeconnexionCommandProperty

            #region VerrouillerCommandProperty
            VerrouillerCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "VerrouillerCommand",
                VerrouillerCommandProperty_Execute);
            #endregion VerrouillerCommandProperty

            #region AutresActionsCommandProperty
            AutresActionsCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "AutresActionsCommand",
                AutresActionsCommandProperty_Execute);
            #endregion AutresActionsCommandProperty

            #region MiseEnAttenteCommandProperty
            // One of the four commands in this constructor built with a CanExecute handler. The
            // other three are the history, client-card and waiting-list commands.
            MiseEnAttenteCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "MiseEnAttenteCommand",
                MiseEnAttenteCommandProperty_Execute,
                MiseEnAttenteCommandProperty_CanExecute);
            #endregion MiseEnAttenteCommandProperty

            #region OuvrirListeDocumentAttenteCommandProperty
            // Gets its own CanExecute handler, separate from the one used by the MiseEnAttente
            // command above.
            OuvrirListeDocumentAttenteCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "OuvrirListeDocumentAttenteCommand",
                OuvrirListeDocumentAttenteCommandProperty_Execute,
                OuvrirListeDocumentAttenteCommandProperty_CanExecute);
            #endregion OuvrirListeDocumentAttenteCommandProperty

            #region SaisieArticleCommandProperty
            SaisieArticleCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "SaisieArticleCommand",
                SaisieArticleCommandProperty_Execute);
            #endregion SaisieArticleCommandProperty

            #region AfficherTotalTTC
            AfficherTotalTTCCommandProperty = new DocumentView.ViewCommandProperty<SaisieTicketModule>(
                "AfficherTotalTTCCommand",
                AfficherTotalTTCCommandProperty_Execute);
            #endregion AfficherTotalTTC

            #region NbDocumentEnAttente
            // String-typed with no default argument, unlike LibelleBoutonTypeCarac below, which
            // defaults explicitly to an empty string.
            NbDocumentEnAttenteProperty = new ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, string>("NbDocumentEnAttente");
            #endregion NbDocumentEnAttente

            #region LibelleBoutonTypeCaracProperty
            // Starts as string.Empty rather than without a value, so the label begins as an empty
            // text.
            LibelleBoutonTypeCaracProperty = new ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, string>(
                "LibelleBoutonTypeCarac",
                string.Empty);
            #endregion LibelleBoutonTypeCaracProperty

            #region ModeAffichageArticleProperty
            // The article display mode starts as ModeAffichageArticleRapideEnum.Catalogue until an
            // instance sets another mode.
            ModeAffichageArticleProperty = new ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, ModeAffichageArticleRapideEnum>(
                "ModeAffichageArticle",
                ModeAffichageArticleRapideEnum.Catalogue);
            #endregion ModeAffichageArticleProperty

            // The right type for the product code starts at RightType.ReadWrite.
            CodeProduitRightTypeProperty = new ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, RightType>(
                                                                 "CodeProduitRightType",
                                                                 RightType.ReadWrite);

            #region EstFactureProperty

            // EstFacture starts as false for each ticket view.
            EstFactureProperty = new ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, bool>(
                                                        "EstFacture",
                                                        false);

            #endregion EstFactureProperty

            #region ETGBInfosVisibilityProperty

            // The info group starts collapsed, while the numeric-pad group below starts visible.
            ETGBInfosVisibilityProperty = new ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, Visibility>(
                                                "ETGBInfosVisibility",
                                                Visibility.Collapsed);
            #endregion ETGBInfosVisibilityProperty

            #region ETGBPaveNumVisibilityProperty

            ETGBPaveNumVisibilityProperty = new ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, Visibility>(
                                                              "ETGBPaveNumVisibility",
                                                              Visibility.Visible);

            #endregion ETGBPaveNumVisibilityProperty

            #region NumPadButtonVisibilityProperty

            // The numeric-pad button starts collapsed, the reverse of the ETGBPaveNumVisibility
            // default just above.
            NumPadButtonVisibilityProperty = new ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, Visibility>(
                                                "NumPadButtonVisibility",
                                                Visibility.Collapsed);
            #endregion NumPadButtonVisibilityProperty

            #region MontantTTCUIProperty
            // Declared as decimal? but defaulted to 0m rather than null, so the amount starts at
            // zero. This property and VendeurIdCaisse are the only ones here that pass
            // ViewPropertyOptions.None explicitly.
            MontantTTCUIProperty = new ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, decimal?>(
                "MontantTTCUI",
                0m,
                ViewPropertyOptions.None);
            #endregion MontantTTCUIProperty

            #region ActionCommercialePeriodeIdProperty

            // A nullable Guid with no default argument.
            ActionCommercialePeriodeIdProperty = new ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, Guid?>(
                                                                "ActionCommercialePeriodeId");

            #endregion ActionCommercialePeriodeIdProperty

            #region NombreDeLigneTicketProperty

            // Uses the DocumentView nested form, which takes only the owner and value types, the
            // item type coming from the alias. The line count starts at 0.
            NombreDeLigneTicketProperty = new DocumentView.ViewValueProperty<SaisieTicketModule, int>(
                                                               "NombreDeLigneTicket",
                                                               0);

            #endregion NombreDeLigneTicketProperty

            #region SwitchArtPrefCaracVisibiliteProperty

            // This visibility and the LibelleArtPrefVisibilite one below both start Visible.
            SwitchArtPrefCaracVisibiliteProperty = new ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, Visibility>(
                                                                    "SwitchArtPrefCaracVisibilite",
                                                                    Visibility.Visible);

            #endregion SwitchArtPrefCaracVisibiliteProperty

            #region LibelleArtPrefVisibiliteProperty

            LibelleArtPrefVisibiliteProperty = new ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, Visibility>(
                                                                "LibelleArtPrefVisibilite",
                                                                Visibility.Visible);

            #endregion

            #region SocieteIdCaisseProperty

            // A non-nullable Guid with no default argument. Its Changed event is subscribed to
            // SocieteIdCaisseProperty_Changed at the end of this constructor, and the cast made
            // there is to UpdatablePropertyDescriptor<ItemOfEntity<DocumentUI>,
            // SaisieTicketModule, Guid>.
            SocieteIdCaisseProperty =
                new DocumentView.ViewValueProperty<SaisieTicketModule, Guid>("SocieteIdCaisse");

            #endregion SocieteIdCaisseProperty

            #region VendeurIdCaisseProperty

            // Built with ViewPropertyOptions.None. Like SocieteIdCaisse, its Changed event is
            // subscribed at the end, to VendeurIdCaisseProperty_Changed. Both properties must be
            // assigned before those subscriptions, or the cast would operate on a null field.
            VendeurIdCaisseProperty =
                new DocumentView.ViewValueProperty<SaisieTicketModule, Guid>("VendeurIdCaisse", ViewPropertyOptions.None);

            #endregion VendeurIdCaisseProperty

            #region NbTicket
            // A nullable int with no default argument.
            NbTicketProperty = new ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, int?>("NbTicket");
            #endregion NbTicket

            #region RepriseDocumentState

            // The name comes from nameof, so it stays equal to the field name if the field is
            // renamed.
            RepriseDocumentState = new State(nameof(RepriseDocumentState));

            #endregion

            #region UtiliseAfficheurClientProperty
            // A bool property with no default argument.
            UtiliseAfficheurClientProperty =
                new DocumentView.ViewValueProperty<SaisieTicketModule, bool>("UtiliseAfficheurClient");
            #endregion UtiliseAfficheurClientProperty

            #region DocHistoriqueProperty
            // The default list is created once, here, while the type initialises, and is handed to
            // the descriptor as its default value.
            DocHistoriqueProperty =
                new DocumentView.ViewValueProperty<SaisieTicketModule, List<HistoriqueOperation>>("DocHistorique", new List<HistoriqueOperation>());
            #endregion DocHistoriqueProperty

            #region UtiliseLienBalanceProperty
            // A bool property with no default argument, built in the same DocumentView form as
            // UtiliseAfficheurClient.
            UtiliseLienBalanceProperty =
                new DocumentView.ViewValueProperty<SaisieTicketModule, bool>("UtiliseLienBalance");
            #endregion UtiliseLienBalanceProperty

            #region ModeFonctionnementBalanceProperty
            // An enum-typed property with no default argument. It is the last descriptor built
            // before the two Changed subscriptions that close the constructor.
            ModeFonctionnementBalanceProperty =
                new DocumentView.ViewValueProperty<SaisieTicketModule, ModeFonctionnementBalanceEnum>("ModeFonctionnementBalance");
            #endregion ModeFonctionnementBalanceProperty

            ((UpdatablePropertyDescriptor<ItemOfEntity<DocumentUI>, SaisieTicketModule, Guid>)VendeurIdCaisseProperty).Changed += VendeurIdCaisseProperty_Changed;
            ((UpdatablePropertyDescriptor<ItemOfEntity<DocumentUI>, SaisieTicketModule, Guid>)SocieteIdCaisseProperty).Changed += SocieteIdCaisseProperty_Changed;
        }
    }
}
