/*
 * Drives the entry screen for one FonteSucre movement, which is loaded, saved and deleted through
 * IFonteSucreService and kept in step with a navigation list of EnteteMvtListe rows. Its free-text
 * comment is stored apart from the movement, through a streaming comment service keyed by
 * FonteSucreId. The constructor attaches every Manager and view handler and only then calls
 * Manager.Add. Navigation loads the movement, then its comment, then recalculates it. Saving
 * stores the movement first and writes the comment only when CommentaireModifie is set. The
 * screen's visibilities and the print command depend on whether the movement's origin application
 * is GESCOML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.Common.StreamingSQL;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Navigation;
using Lanlavik.GC.Common.Produits;
using Lanlavik.GC.Common.Security;
using Lanlavik.GC.Common.Taxes;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.GestionCom.BalanceRules;
using Lanlavik.GC.GestionCom.Cession;
using Lanlavik.GC.GestionCom.Articles;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Reception;
using Lanlavik.GC.GestionCom.Stock.Impressions;
using Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Rules;
using Lanlavik.GC.Sidev;
using Lanlavik.GC.Sidev.Entities;
using Lanlavik.GC.Sidev.UIEntities;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class SaisieFonteSucreModule : SaisieMetierUIItemModule<FonteSucreUI, SaisieFonteSucre.FonteSucreUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>, IStockProduit
    {

        #region Droits

        public override string CodeFonctionnaliteConsultation
        {
            //Res de module : GestionCom.Stock.SaisieFonteSucreModule.DO_CODE_FONCTIONNALITE_CONSULTATION
            get
            {
                // Viticultural software uses the stock consultation right; any other context uses
                // the effervescents cellar-work right. The other rights below are the same
                // whatever the context.
                return (UIContext.DefaultContext.EstLogicielViticole) ? IdentifiantsFonctionnalites.Stocks.MvtStockFonteSucreConsultation : IdentifiantsFonctionnalites.Effervescents.TravailEnCaveFonteSucreConsultation;
            }
        }

        /// <summary>
        /// Code de la fonctionnalité Creation
        /// </summary>
        /// <seealso cref="CodeFonctionnaliteConsultation"/>
        /// <seealso cref="CodeFonctionnaliteModification"/>
        /// <seealso cref="CodeFonctionnaliteSuppression"/>
        /// <seealso cref="CodeFonctionnaliteedition" />
        public override string CodeFonctionnaliteCreation
        {
            //Res de module : GestionCom.Stock.SaisieFonteSucreModule.DO_CODE_FONCTIONNALITE_CREATION
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockFonteSucreCreation; }
        }

        /// <summary>
        /// Code de la fonctionnalité Modification
        /// </summary>
        /// <seealso cref="CodeFonctionnaliteConsultation"/>
        /// <seealso cref="CodeFonctionnaliteCreation"/>
        /// <seealso cref="CodeFonctionnaliteSuppression"/>
        /// <seealso cref="CodeFonctionnaliteedition" />
        public override string CodeFonctionnaliteModification
        {
            //Res de module : GestionCom.Stock.SaisieFonteSucreModule.DO_CODE_FONCTIONNALITE_MODIFICATION
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockFonteSucreModification; }
        }

        /// <summary>
        /// Code de la fonctionnalité Suppression
        /// </summary>
        /// <seealso cref="CodeFonctionnaliteConsultation"/>
        /// <seealso cref="CodeFonctionnaliteCreation"/>
        /// <seealso cref="CodeFonctionnaliteModification"/>
        /// <seealso cref="CodeFonctionnaliteedition" />
        public override string CodeFonctionnaliteSuppression
        {
            //Res de module : GestionCom.Stock.SaisieFonteSucreModule.DO_CODE_FONCTIONNALITE_SUPPRESSION
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockFonteSucreSuppression; }
        }


        /// <summary>
        /// Code de la fonctionnalité d'édition
        /// </summary>
        public override string CodeFonctionnaliteedition
        {
            //Res de module : GestionCom.Stock.SaisieFonteSucreModule.DO_CODE_FONCTIONNALITE_EDITION
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockFonteSucreEdition; }
        }

        #endregion

        public override int NrPieceSaisieMetier
        {
            get
            {
                // Reports 0 while no FonteSucre is loaded; otherwise it passes on the piece
                // number, which the server assigns on save.
                return CurrentItem.FonteSucre == null ? 0 : CurrentItem.FonteSucre.NrPiece.Value;
            }
        }

        /// <summary>
        /// The constructor sets the same value on Manager.ListeNavigation.TypeSaisieEnteteMvt, so
        /// the base class and the navigation list agree on the kind of entry.
        /// </summary>
        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get
            {
                return StockCst.IEnteteMvtSaisie.FonteSucre;
            }
        }


        /// <summary>
        /// Gets the gestion de l'affichage des impressions
        /// </summary>
        public override bool EstImpressionExportAccessible
        {
            get
            {
                // True only for a loaded movement whose origin application matches GESCOML.
                // ImprimerCommand's CanExecute requires it, so movements entered elsewhere cannot
                // be printed from this screen.
                return CurrentItem != null && CurrentItem.FonteSucre != null && ApplicationRules.EstERPAppliOrigineIdentiqueERPAppliSaisieCourante(CurrentItem.FonteSucre.AppliOrigineSaisie, ERPApplicationEnum.GESCOML);
            }
        }

        /// <summary>
        /// Donne ou définit le libellé de la notion de cuvée
        /// </summary>
        public string LibelleCuvee { get; set; }

        /// <summary>
        /// Donne la devise courante
        /// </summary>
        public string DeviseCourante
        {
            get
            {
                BusinessResult br;
                // Calls the service on every read and nothing is cached. The symbol is returned
                // only when the business result passes the check; otherwise the result is an empty
                // string.
                Devise devise = InstanceFor<DeviseUIService>().DonnerDeviseCourante(out br);
                if (CheckBusinessResult(br))
                {
                    return devise.Symbole;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the paramètres Stock
        /// </summary>
        public ParamStock ParametreStock
        {
            get
            {
                BusinessResult br;
                // Each read is a fresh service call. The outcome of the check does not change what
                // is returned, so callers must handle a null ParamStock. Each reference in the
                // visibility getters below makes its own call.
                ParamStock param = InstanceFor<StockDataProvider>().ParamStockUIService.DonnerElement(out br);
                CheckBusinessResult(br);

                return param;
            }
        }

        /// <summary>
        /// Gets the Gestion de la Visibilité de l'article utilisé dans une fonte de sucre selon les paramètres Stock
        /// </summary>
        public Rights.RightType ValorisationStockArticleUtiliseEtSucreVisibility
        {
            get
            {
                // Editable only when stock valuation is on and valuation happens before
                // manufacture (Avant); any other setting, or no parameters, hides the field.
                if (ParametreStock != null &&
                    ParametreStock.ValorisationStock &&
                    ParametreStock.TypeValFabrication == StockCst.TypeValFabricationEnum.Avant)
                {
                    return Rights.RightType.ReadWrite;
                }
                return Rights.RightType.Cache;
            }
        }

        /// <summary>
        /// Gets the Gestion de la Visibilité de la liqueur dans une fonte de sucre selon les paramètres Stock
        /// </summary>
        public Rights.RightType ValorisationStockLiqueurVisibility
        {
            get
            {
                // With valuation on, Avant gives ReadWrite and Apres gives ReadOnly. Any other
                // TypeValFabrication, valuation off, or a null ParamStock falls through to Cache.
                if (ParametreStock != null && ParametreStock.ValorisationStock)
                {
                    if (ParametreStock.TypeValFabrication == StockCst.TypeValFabricationEnum.Avant)
                    {
                        return Rights.RightType.ReadWrite;
                    }
                    if (ParametreStock.TypeValFabrication == StockCst.TypeValFabricationEnum.Apres)
                    {
                        return Rights.RightType.ReadOnly;
                    }
                }
                return Rights.RightType.Cache;
            }
        }

        ///<summary>
        ///gestion de l'accés à l'ouverture de l'ancienne saisie depuis une autre appli ERP
        ///</summary>
        public Visibility ConsultationAncienneSaisieAutreERPAppliVisibility
        {
            // Backed by the view value property declared below, whose default is Collapsed, so the
            // field stays hidden until MettreAJourVisibilitesSaisieSelonAppliERP runs.
            get { return GetValue(ConsultationAncienneSaisieAutreERPAppliVisibilityProperty); }
            set { SetValue(ConsultationAncienneSaisieAutreERPAppliVisibilityProperty, value); }
        }

        ///<summary>
        ///gestion de l'accés à l'édition d'une fonte de sucre saisie par l'appli ERP courante
        ///</summary>
        public Visibility SaisieAppliERPCouranteVisibility
        {
            // Its default is Visible, so the editing area shows until the origin check says
            // otherwise.
            get { return GetValue(SaisieAppliERPCouranteVisibilityProperty); }
            set { SetValue(SaisieAppliERPCouranteVisibilityProperty, value); }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SaisieFonteSucreModule()
            : base(true)
        {
            // Save and delete are handled here rather than by the base, because the movement and
            // its separate comment must both be written or removed.
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;

            // The handler is attached to the static property descriptor, so any edit of the
            // comment marks it as changed. This flag decides whether Manager_SaveExecuted writes
            // the comment.
            FonteSucreUIView.CommentaireProperty.Changed += CommentaireProperty_Changed;

            // Tags the navigation list with the same entry type as TypeSaisieMetier and gives it a
            // label taken from the resource string.
            Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.FonteSucre;
            Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieFonteSucreForm.Commentaire");

            Manager.OnNavigationChanged += Manager_OnNavigationChanged;
            Manager.OnNeedSelection += Manager_OnNeedSelection;

            BusinessResult br;
            // Resolved once here from the current NotionCuvee. A failed call is reported through
            // CheckBusinessResult, but whatever value came back is still assigned.
            LibelleCuvee = InstanceFor<NotionCuveeUIService>().GetNotionCuveeResLocale("GestionCom.Stock.SaisieCuvee", "Notion", UIContext.DefaultContext.NotionCuvee, out br);
            CheckBusinessResult(br);

            // Every handler is attached before Manager.Add, the last call, so any events that the
            // initial Add raises reach them.
            FonteSucreUIView.FonteSucreUIViewInstance.SetDefaultValues += FonteSucreUIViewInstance_SetDefaultValues;
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;
            Manager.Add();
        }

        /// <summary>
        /// Met à jour les visibilités de la saisie selon l'appli ERP d'origine du mouvement
        /// </summary>
        public void MettreAJourVisibilitesSaisieSelonAppliERP()
        {

            // The two visibilities are always complementary. A movement from another application
            // shows the consult-old-entry access and hides editing, and one from GESCOML does the
            // reverse. CurrentItem.FonteSucre must be set before this is called.
            ConsultationAncienneSaisieAutreERPAppliVisibility = BoolToVisibility(!ApplicationRules.EstERPAppliOrigineIdentiqueERPAppliSaisieCourante(
                                                                                        CurrentItem.FonteSucre.AppliOrigineSaisie, ERPApplicationEnum.GESCOML));
            SaisieAppliERPCouranteVisibility = BoolToVisibility(ApplicationRules.EstERPAppliOrigineIdentiqueERPAppliSaisieCourante(
                                                                                        CurrentItem.FonteSucre.AppliOrigineSaisie, ERPApplicationEnum.GESCOML));

        }

        /// <summary>
        /// Gets les droits Type Lecture/Ecriture/Aucun sur la saisie
        /// </summary>
        public static Rights.RightType DroitSaisieRightType
        {
            // Passes the active-ERP-module flag to ReadOnlyToRightType as the read-only flag. It
            // is static, so it depends only on the application context, not on the current
            // movement.
            get { return RightTypeHelper.ReadOnlyToRightType(UIContext.DefaultContext.PossedeModuleERPActif); }
        }

        /// <summary>
        /// Gets une valeur indiquant si le navigateur doit être visible ou non
        /// </summary>
        public Visibility NavigateurVisibility
        {
            // The navigator is hidden whenever an ERP module is active and shown otherwise.
            get { return BoolToVisibility(!UIContext.DefaultContext.PossedeModuleERPActif); }
        }

        /// <summary>
        /// Registered view value holding the consult-old-entry visibility; the name string must
        /// match the property above for binding.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<FonteSucreUI>>.ViewValueProperty<SaisieFonteSucreModule, Visibility> ConsultationAncienneSaisieAutreERPAppliVisibilityProperty =
            new ViewBase<ItemOfEntity<FonteSucreUI>>.ViewValueProperty<SaisieFonteSucreModule, Visibility>(
                "ConsultationAncienneSaisieAutreERPAppliVisibility", Visibility.Collapsed);

        /// <summary>
        /// Registered view value for the editing area, defaulting to Visible.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<FonteSucreUI>>.ViewValueProperty<SaisieFonteSucreModule, Visibility> SaisieAppliERPCouranteVisibilityProperty =
            new ViewBase<ItemOfEntity<FonteSucreUI>>.ViewValueProperty<SaisieFonteSucreModule, Visibility>(
                "SaisieAppliERPCouranteVisibility", Visibility.Visible);

        /// <summary>
        /// Gets a indiquant si le mouvement est une ancienne saisie à afficher
        /// </summary>
        public bool EstAncienneSaisieAAfficher
        {
            get { return GetValue(EstAncienneSaisieAAfficherProperty); }
            set { SetValue(EstAncienneSaisieAAfficherProperty, value); }
        }

        public static readonly ViewBase<ItemOfEntity<FonteSucreUI>>.ViewValueProperty<SaisieFonteSucreModule, bool> EstAncienneSaisieAAfficherProperty =
            new ViewBase<ItemOfEntity<FonteSucreUI>>.ViewValueProperty<SaisieFonteSucreModule, bool>(
                "EstAncienneSaisieAAfficher");

        public ViewCommand OuvrirAncienneSaisieAutreERPAppliCommand
        {
            get { return GetValue(OuvrirAncienneSaisieAutreERPAppliCommandProperty); }
        }

        /// <summary>
        /// Opens SaisieFonteSucreFormProxy modally on the current movement's Id. This is the way to
        /// consult a movement whose origin is another ERP application, since this screen does not
        /// load it from the service.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<FonteSucreUI>>.ViewCommandProperty<SaisieFonteSucreModule> OuvrirAncienneSaisieAutreERPAppliCommandProperty
            = new ViewBase<ItemOfEntity<FonteSucreUI>>.ViewCommandProperty<SaisieFonteSucreModule>("OuvrirAncienneSaisieAutreERPAppliCommand",
                                                                                                                (sender, e) => {
                                                                                                                    UIFormProxy<SaisieFonteSucreFormProxy>.Instance
                                                                                                                        .ShowModal(e.EntityView.CurrentItem.FonteSucre.Id);
                                                                                                                });

        /// <summary>
        /// Gets a indiquant si l'utilisateur a modifié le commentaire ( sert à ne pas toujours forcer la sauvegarde du commentaire )
        /// </summary>
        public bool CommentaireModifie { get; set; }

        /// <summary>
        /// Gets l'event handler de la property change sur le commentaire
        /// </summary>
        void CommentaireProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FonteSucreUI, SaisieFonteSucre.FonteSucreUIView, string> e)
        {
            // Only set here and only cleared after a successful comment save, so a failed save
            // leaves it true and the next save tries again.
            CommentaireModifie = true;
        }

        /// <summary>
        /// Initialisation du contexte du commentaire
        /// </summary>
        /// <returns></returns>
        public static CommentaireContexteUI InitialiserCommentaireContexte()
        {
            // Save, delete and load all build their requests from this one context, so they all
            // address the same row: table FonteSucreCommentaire in schema GCGestCom, keyed by
            // FonteSucreId.
            return new CommentaireContexteUI
            {
                NomTable = "FonteSucreCommentaire",
                NomChampCommentaire = "Commentaire",
                NomChampCle = "FonteSucreId",
                SchemaBDD = "GCGestCom"
            };
        }

        /// <summary>
        /// sauvegarde le commentaire qui est dans une autre dll , pour l'afficher dans la saisie fonte sucre
        /// </summary>
        /// <param name="commentaire"></param>
        /// <param name="mvtId"></param>
        /// <returns></returns>
        internal BusinessResult SauverCommentaire(string commentaire, Guid mvtId)
        {
            // Sends one entry mapping the comment column to the new text. The response's result is
            // merged and reported here, and it is also returned so Manager_SaveExecuted can stop
            // on failure.
            BusinessResult result = new BusinessResult();
            using (var stream = new MemoryStream())
            {
                var commentaires = new Commentaires();

                var contexte = InitialiserCommentaireContexte();
                commentaires.ValeursCommentaires.Add(contexte.NomChampCommentaire, commentaire);

                var parameters = CreerCommentaireStreamParameter(commentaires, stream, contexte, mvtId);
                ResponseBase response = ServiceProviderHelper<ICommentaireStreamingService>.Instance.EnregistrerCommentaire(parameters);
                result.Merge(response.Br);
                CheckBusinessResult(result);
            }
            return result;
        }

        /// <summary>
        /// Suppression du commentaire associé au mvt fonte de sucre
        /// </summary>
        /// <param name="mvtId"></param>
        /// <returns></returns>
        internal BusinessResult SupprimerCommentaire(Guid mvtId)
        {
            BusinessResult result = new BusinessResult();
            using (var stream = new MemoryStream())
            {
                // The Commentaires is left empty because only the key in the parameters identifies
                // the row to remove.
                var commentaires = new Commentaires();

                var contexte = InitialiserCommentaireContexte();
                
                var parameters = CreerCommentaireStreamParameter(commentaires, stream, contexte, mvtId);
                ResponseBase response = ServiceProviderHelper<ICommentaireStreamingService>.Instance.SupprimerCommentaire(parameters);
                result.Merge(response.Br);
                CheckBusinessResult(result);
            }
            return result;
        }

        /// <summary>
        /// Permet de mettre en forme le path du commentaire pour la sauvegarde et le chargement du commentaire
        /// </summary>
        /// <param name="commentaires"></param>
        /// <param name="stream"></param>
        /// <param name="contexte"></param>
        /// <param name="mvtId"></param>
        private static CommentaireStreamParameters CreerCommentaireStreamParameter(Commentaires commentaires, MemoryStream stream, CommentaireContexteUI contexte, Guid mvtId)
        {
            // The serializer leaves the stream positioned at its end. Rewinding to 0 lets the
            // service read the payload from the start. The caller owns and disposes the stream, so
            // the parameters must be used inside the caller's using block.
            new DataContractSerializer(typeof(Commentaires)).WriteObject(stream, commentaires);
            stream.Position = 0;

            // The identifier dictionary holds a single pair, the key column name mapped to mvtId.
            CommentaireStreamParameters parameters = new CommentaireStreamParameters
            {
                IdentifiantsDescriptions = new Dictionary<string, object> { { contexte.NomChampCle, mvtId } },
                NomTable = contexte.NomTable,
                SchemaBdd = contexte.SchemaBDD,
                InStream = stream
            };
            return parameters;
        }

        /// <summary>
        /// charge le commentaire qui est dans une autre dll , pour l'afficher dans la saisie fonte sucre
        /// </summary>
        /// <returns></returns>
        private BusinessResult ChargerCommentaire()
        {
            BusinessResult result = new BusinessResult();
            // Loads the comment for the current movement. On failure the result is returned at
            // once and the displayed comment is left as it was.
            BusinessResult<string> commentaireBr = ChargerCommentaire(CurrentItem.FonteSucre.Id);
            result.Merge(commentaireBr);
            if (!CheckBusinessResult(commentaireBr))
                return result;

            //L'affecter sans déclencher l'edit
            CurrentItem.SetValueWithoutEdit(FonteSucreUIView.CommentaireProperty, commentaireBr.Value);

            return result;
        }

        /// <summary>
        /// charge le commentaire qui est dans une autre dll , pour l'afficher dans la saisie fonte sucre
        /// </summary>
        /// <returns></returns>
        internal BusinessResult<string> ChargerCommentaire(Guid mvtId)
        {
            BusinessResult<string> commentaireBr = new BusinessResult<string>();
            using (var stream = new MemoryStream())
            {
                var commentaires = new Commentaires();

                var contexte = InitialiserCommentaireContexte();
                // The request carries the comment column with an empty value; the stored text
                // comes back in the response stream.
                commentaires.ValeursCommentaires.Add(contexte.NomChampCommentaire, "");

                var parameters = CreerCommentaireStreamParameter(commentaires, stream, contexte, mvtId);
                using (StreamResponse response = ServiceProviderHelper<ICommentaireStreamingService>.Instance.ChargerCommentaire(parameters))
                {
                    // The stream is parsed before the response's result is merged and checked.
                    var resultCommentaire = CommentairesStreamingHelper.LireReponse(response.Stream);

                    commentaireBr.Merge(response.Br);

                    // Value is filled only when the check passes, the returned dictionary has
                    // entries and the comment entry is not empty. In every other case it keeps its
                    // default and the caller receives no text.
                    if (CheckBusinessResult(commentaireBr)
                        && resultCommentaire.ValeursCommentaires.Count > 0
                        && !resultCommentaire.ValeursCommentaires[contexte.NomChampCommentaire].IsNullOrEmpty())
                    {
                        commentaireBr.Value = resultCommentaire.ValeursCommentaires[contexte.NomChampCommentaire];
                    }
                }
            }
            return commentaireBr;
        }

        void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            if (CurrentItem != null)
            {
                // The comment is deleted first. If that fails, the handler stops and the movement
                // and its navigation row are left in place.
                if (!CheckBusinessResult(SupprimerCommentaire(CurrentItem.FonteSucre.Id)))
                    return;

                // The row is removed from the navigation list only when the service confirms the
                // movement's deletion.
                BusinessResult result = ServiceProviderHelper<IFonteSucreService>.Instance.SupprimerFonteSucreParId(CurrentItem.FonteSucre.Id);
                if (CheckBusinessResult(result))
                {
                    Manager.SupprimerElementCourant();
                }
            }
        }

        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (e.Success)
            {
                // The edited copy in UpdatingEntity is what gets sent, and the server returns the
                // stored movement with its assigned fields.
                BusinessResult<FonteSucre> result = ServiceProviderHelper<IFonteSucreService>.Instance.SauverFonteSucre(CurrentItem.UpdatingEntity.FonteSucre);

                // A failed call or a null value returns at once, so the comment is not saved for a
                // movement that was not stored and e.Success is set to false.
                if (CheckBusinessResult(result) && result.Value != null)
                {
                    // The returned entity carries the current comment so DonnerEntiteNavigation
                    // can build the navigation label from it.
                    result.Value.Commentaire = CurrentItem.Commentaire;
                    // A new item adds a navigation row and a modified one updates its row. An item
                    // in neither state changes nothing in the list.
                    if (CurrentItem.IsAdded)
                    {
                        Manager.AjouterElement(DonnerEntiteNavigation(result.Value));
                    }
                    else if (CurrentItem.IsModified)
                    {
                        Manager.ModifierElement(DonnerEntiteNavigation(result.Value));
                    }

                    // Server-assigned values are copied back without starting an edit, so the item
                    // stays unmodified. For example, a new movement gets its NrPiece here, which
                    // lets the print command become available.
                    CurrentItem.FonteSucre.SetValueWithoutEdit(FonteSucreView.NrPieceProperty, result.Value.NrPiece);
                    CurrentItem.FonteSucre.SetValueWithoutEdit(FonteSucreView.MvtComptaMatIdProperty, result.Value.MvtComptaMatId);
                    CurrentItem.FonteSucre.SetValueWithoutEdit(FonteSucreView.MvtStockIdProperty, result.Value.MvtStockId);
                    CurrentItem.FonteSucre.SetValueWithoutEdit(FonteSucreView.DtSystemeProperty, result.Value.DtSysteme);
                }
                else
                {
                    e.Success = false;
                    return;
                }

                // The comment is written only when it changed, using the Id of the saved movement.
                // On failure e.Success is false even though the movement itself is already stored.
                if (CommentaireModifie)
                {
                    var br = SauverCommentaire(CurrentItem.Commentaire, result.Value.Id);
                    if (!CheckBusinessResult(br))
                    {
                        e.Success = false;
                        return;
                    }

                    CommentaireModifie = false;
                }
                e.Success = true;
            }
        }

        /// <summary>
        /// Permet de gérer les raccourcis clavier qui seront dispo dans la page saisie de fonte de sucre
        /// </summary>
        /// <param name="e">les infos sur les raccourcis clavier</param>
        void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // Keyboard shortcuts are the standard ones the base class provides for these entry
            // screens.
            CommandBindingSaisieMetier(e);
        }

        void FonteSucreUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<FonteSucreUI, FonteSucreUIView> e)
        {
            // Each new default item recomputes the two origin-based visibilities.
            MettreAJourVisibilitesSaisieSelonAppliERP();
        }

        void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // A navigation row counts as selected when its Id equals the current movement's Id.
            e.Selection = e.Entity.Id.IsEqual(CurrentItem.FonteSucre.Id);
        }

        void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            if (ApplicationRules.EstERPAppliOrigineIdentiqueERPAppliSaisieCourante(e.Entity.AppliOrigineSaisie, ERPApplicationEnum.GESCOML))//pourquoi appeler un service si le mvt n'a pas pas été saisie par l'appli courante
            {
                // When loading fails, e.Sucess stays unset, which signals the navigation change
                // did not complete.
                if (!ChargerFonteSucreParId(e.Entity.Id))
                {
                    return;
                }
            }
            else
            {
                // Movements from another application are built straight from the list row, with no
                // service call, no comment load and no recalculation.
                CurrentEntity = new FonteSucreUI { FonteSucre = FonteSucreTransformation.EnteteMvtListeVersFonteSucre(e.Entity) };
            }
            MettreAJourVisibilitesSaisieSelonAppliERP();
            // Reached only after the entity is in place and the visibilities match its origin.
            e.Sucess = true;
        }

        /// <summary>
        /// Returns true only when the service call passes, returns a movement and its comment
        /// loads.
        /// </summary>
        public bool ChargerFonteSucreParId(System.Guid fonteSucreId)
        {
            bool resultat = false;
            BusinessResult<FonteSucre> result = ServiceProviderHelper<IFonteSucreService>.Instance.ChargerFonteSucreParId(fonteSucreId);
            if (CheckBusinessResult(result) && result.Value != null)
            {
                // CurrentEntity is replaced before the comment is read, so a comment failure
                // leaves the new movement displayed while the method returns false.
                CurrentEntity = new FonteSucreUI { FonteSucre = result.Value };
                resultat = CheckBusinessResult(ChargerCommentaire());
                if (resultat)
                {
                    // The recalculation runs only once the comment is in place, on the freshly
                    // loaded movement.
                    CurrentItem.FonteSucre.CalculerFonteSucre();
                }
            }
            return resultat;
        }

        /// <summary>
        /// transforme une entite de type FonteSucre en EnteteMvtListe qui est l'entité de navigation.
        /// </summary>
        /// <param name="fonteSucre"></param>
        /// <returns></returns>
        private EnteteMvtListe DonnerEntiteNavigation(FonteSucre fonteSucre)
        {
            // Builds the navigation row from the saved movement, with the formatted comment as its
            // label and the origin application kept for later origin checks.
            return new EnteteMvtListe
                {
                    Dt = fonteSucre.Dt,
                    Id = fonteSucre.Id,
                    NrPiece = fonteSucre.NrPiece,
                    Libelle = DonnerMiseEnformeCommentaire(fonteSucre.Commentaire),
                    AppliOrigineSaisie = fonteSucre.AppliOrigineSaisie
                };
        }

        /// <summary>
        /// Mets en forme le commentaire pour l'afficher dans la navigation
        /// </summary>
        /// <param name="commentaire"></param>
        /// <returns></returns>
        private string DonnerMiseEnformeCommentaire(string commentaire)
        {
            string result = string.Empty;

            // The label joins the resource text of the current item's TypeLiqueur, " - " and the
            // comment. For example, a 20-character type label with a 40-character comment makes 63
            // characters, and only the first 50 are kept.
            result = Lanlavik.Data.EnumHelper.GetResourceString(CurrentItem.FonteSucre.TypeLiqueur) + " - " + commentaire;

            if (!string.IsNullOrEmpty(result) && result.Length > 50)
            {
                result = result.Substring(0, 50);
            }
            return result;
        }

        /// <summary>
        /// gets la valeur de l'identifiant du dépot de l'item courant
        /// </summary>
        public Guid CurrentItemDepotId
        {
            get
            {
                // Guid.Empty stands for no loaded movement. The print command looks up the
                // invoicing company through CurrentItemSocieteId, which follows the same rule.
                return (CurrentItem != null && CurrentItem.FonteSucre != null) ? CurrentItem.FonteSucre.DepotId : System.Guid.Empty;
            }
        }

        /// <summary>
        /// gets la valeur de l'identifiant de la société de l'item courant
        /// </summary>
        public Guid CurrentItemSocieteId
        {
            get
            {
                return (CurrentItem != null && CurrentItem.FonteSucre != null) ? CurrentItem.FonteSucre.SocieteId : System.Guid.Empty;
            }
        }

        #region impressions

        /// <summary>
        /// Impression
        /// </summary>
        public ViewCommand ImprimerCommand
        {
            get { return GetValue(ImprimerCommandProperty); }
        }

        /// <summary>
        /// Properties de la commande Imprimer
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<FonteSucreUI>>.ViewCommandProperty<SaisieFonteSucreModule> ImprimerCommandProperty =
            new ViewBase<ItemOfEntity<FonteSucreUI>>.ViewCommandProperty<SaisieFonteSucreModule>(
                "ImprimerCommand",
                (sender, e) =>
                {
                    //  362322 : Antférence de droits en cas de changement de rôle
                    if (DroitsRules.PossedeDroit(e.EntityView.CodeFonctionnaliteedition))
                    {
                        // A recordable view is saved through the default save before printing.
                        // Printing goes ahead only if that save succeeds, so the document reflects
                        // stored data.
                        bool bSauvegarde = true;
                        if (e.EntityView.IsRecordable)
                        {
                            bSauvegarde = e.EntityView.Manager.SaveExecutedDefault(e.EntityView);
                        }
                        if (bSauvegarde)
                        {
                            BusinessResult br;
                            // Printing needs both a non-null invoicing company for the movement's
                            // society and a passing result check.
                            EntrepriseFacturante entiteFacturante = e.EntityView.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(e.EntityView.CurrentItemSocieteId, out br);
                            if (entiteFacturante != null && e.EntityView.CheckBusinessResult(br))
                            {
                                string raisonSociale = EntrepriseFacturanteRules.DonnerRaisonSociale(entiteFacturante);
                                // The print object is disposed as soon as Imprimer returns, and
                                // its result is reported through CheckBusinessResult.
                                using (ImpressionFonteSucre impression = new ImpressionFonteSucre())
                                {
                                    e.EntityView.CheckBusinessResult(impression.Imprimer(e.EntityView.CurrentItem.FonteSucre.Id, entiteFacturante.Dossier.Code, raisonSociale));
                                }
                            }
                        }
                    }
                }
                , (sender, e) =>
                {
                    // Because && binds tighter than ||, this reads as accessible AND (a loaded
                    // movement with a non-zero piece number OR not in Edit state). A new unsaved
                    // movement in Edit state, with NrPiece 0, cannot print; once saved with
                    // NrPiece 12 it can.
                    e.CanExecute = (e.EntityView.EstImpressionExportAccessible &&
                                    (e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.FonteSucre != null && e.EntityView.CurrentItem.FonteSucre.NrPiece != 0 ||
                                     e.EntityView.EditState != EditState.Edit));
                });

        #endregion
    }
}
