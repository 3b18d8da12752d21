/*
 * Shows how one configured barcode description splits a barcode string into article code, weight,
 * price and prefix. A caller first hands over the description with InitialiserParametreEchange.
 * When the shared view creates a new entity, the SetDefaultValues handler builds the parsing
 * engine from that description and the site. It then generates a sample string and fills the
 * Exemple fields from it. ExempleCommand later parses the string the user typed with the same
 * engine and writes the results onto the current item, and both paths report errors through
 * ThrowBusinessResult.
 */
using System;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.TPV
{
    using System.Collections.Generic;
    using Common = Lanlavik.GC.Common;
    using Produits;
    using SaisieIllustrationCodeBarres;

    public class SaisieIllustrationCodeBarresModule : UIItemModule<IllustationCodeBarresUI, IllustationCodeBarresUIView>
    {
        #region Champs

        /// <summary>
        /// Le moteur d'analyse des codes barres venant du Pavé numérique du TPV
        /// </summary>
        private CodeBarreCodeArticlePoidsPrixUIRules moteurCodeBarreCodeArticlePoidsPrix;

        /// <summary>
        /// La description de l'échange
        /// </summary>
        private CodeBarreInfoMultDescription _regleCodeBarreInfoMulDescription;

        #endregion Champs

        #region Constructeur

        /// <summary>
        /// Subscribes to an event on the static shared view instance, so the handler runs whenever
        /// that view sets defaults for a new entity, not only for this module's items.
        /// </summary>
        public SaisieIllustrationCodeBarresModule(params UIModuleOption[] options)
        {
            // The site id is kept for building the engine in the SetDefaultValues handler.
            this.SiteId = TPVUIRules.RecupererSiteIdDansUIModuleOptions(options);
            IllustationCodeBarresUIView.IllustationCodeBarresUIViewInstance.SetDefaultValues += this.IllustationCodeBarresUIViewInstance_SetDefaultValues;
        }

        #endregion Constructeur
        #region Propriétés

        #region EnCours
        /// <summary>
        /// Le champ <see cref="ExempleCommand"/>.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<IllustationCodeBarresUI>>.ViewCommandProperty<SaisieIllustrationCodeBarresModule> ExempleCommandProperty =
            new ViewBase<ItemOfEntity<IllustationCodeBarresUI>>.ViewCommandProperty<SaisieIllustrationCodeBarresModule>("ExempleCommand", ExempleCommandProperty_Execute, new IExtendedInputGesture[0]);

        /// <summary>
        /// Gets the exempleCommand.
        /// </summary>
        public ViewCommand ExempleCommand
        {
            get { return GetValue<ViewCommand>(ExempleCommandProperty); }
        }

        /// <summary>
        /// Traite l'événement associé à la propriété <see cref="ExempleCommand" />
        /// </summary>
        /// <param name="sender">Le contrôle d'interface utilisateur.</param>
        /// <param name="e">Les paramètres de l'événement.</param>
        private static void ExempleCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieIllustrationCodeBarresModule> e)
        {
            // The static command callback only forwards to the module instance that owns the view.
            e.EntityView.AppliquerExempleSaisie();
        }

        /// <summary>
        /// Traite l'événement associé à la commande <see cref="ExempleCommand" />
        /// </summary>
        private void AppliquerExempleSaisie()
        {
            BusinessResult resultat;
            // This needs the engine built by the SetDefaultValues handler; before that handler has
            // run, the field is still null. DeviseCourante is read here and may itself report an
            // error.
            CodeArticlePoidsPrix infoArticle = moteurCodeBarreCodeArticlePoidsPrix.DonnerCodeArticlePoidsPrixParChaine(this.CurrentItem.ChaineCodeBarres, DeviseCourante, out resultat);

            if (resultat.IsSuccess && infoArticle != null)
            {
                this.CurrentItem.SetValueWithoutEdit(IllustationCodeBarresUIView.CodeArticleProperty, infoArticle.CodeArticle);
                this.CurrentItem.SetValueWithoutEdit(IllustationCodeBarresUIView.PoidsProperty, infoArticle.Poids);
                this.CurrentItem.SetValueWithoutEdit(IllustationCodeBarresUIView.PrixProperty, infoArticle.Prix);

                BusinessResult resultatPrefixe;
                // The prefix is parsed separately. Its result is merged so that a prefix failure
                // still reaches the final ThrowBusinessResult, and the prefix is stored only if
                // every step so far succeeded.
                string prefixe = this.moteurCodeBarreCodeArticlePoidsPrix.DonnerPrefixeParChaine(this.CurrentItem.ChaineCodeBarres, out resultatPrefixe);
                resultat.Merge(resultatPrefixe);

                if (resultat.IsSuccess)
                {
                    this.CurrentItem.SetValueWithoutEdit(IllustationCodeBarresUIView.PrefixeProperty, prefixe);
                }
            }
            else
            {
                // On failure only the code and prefix are cleared; weight and price keep whatever
                // values they had before.
                this.CurrentItem.SetValueWithoutEdit(IllustationCodeBarresUIView.CodeArticleProperty, string.Empty);
                this.CurrentItem.SetValueWithoutEdit(IllustationCodeBarresUIView.PrefixeProperty, string.Empty);
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieIllustrationCodeBarresForm.ExempleNonRespectDescription"), MessageBoxButton.OK);
            }


            // Runs on both branches, so errors from parsing or from the prefix step are reported
            // even after the message box.
            this.ThrowBusinessResult(resultat);
        }

        #endregion EnCours

        #endregion Propriétés

        #region Evenements

        private void IllustationCodeBarresUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<IllustationCodeBarresUI, IllustationCodeBarresUIView> e)
        {
            BusinessResult resultat = new BusinessResult();

            // The engine gets a list with only this module's description, so
            // InitialiserParametreEchange must be called before any entity is created, or the list
            // holds null.
            this.moteurCodeBarreCodeArticlePoidsPrix = new CodeBarreCodeArticlePoidsPrixUIRules(new List<CodeBarreInfoMultDescription>() { this._regleCodeBarreInfoMulDescription }, true, this.SiteId, resultat);

            if (resultat.IsSuccess)
            {
                // The sample string is built from the description and then parsed back by the
                // engine, so the Exemple fields show what the engine extracts from that sample.
                e.NewEntity.ExempleChaineCodeBarres = CodeBarreInfoMultRules.CreerChaineCodeBarrePourDescription(this._regleCodeBarreInfoMulDescription);
                BusinessResult resultatMoteur;
                CodeArticlePoidsPrix infoArticle = this.moteurCodeBarreCodeArticlePoidsPrix.DonnerCodeArticlePoidsPrixParChaine(e.NewEntity.ExempleChaineCodeBarres, DeviseCourante, out resultatMoteur);
                resultat.Merge(resultatMoteur);

                if (resultat.IsSuccess && infoArticle != null)
                {
                    e.NewEntity.ExempleCodeArticle = infoArticle.CodeArticle;
                    e.NewEntity.ExemplePoids = infoArticle.Poids;
                    e.NewEntity.ExemplePrix = infoArticle.Prix;

                    BusinessResult resultatPrefixe;
                    string prefixe = this.moteurCodeBarreCodeArticlePoidsPrix.DonnerPrefixeParChaine(e.NewEntity.ExempleChaineCodeBarres, out resultatPrefixe);
                    resultat.Merge(resultatPrefixe);
                    if (resultat.IsSuccess)
                    {
                        e.NewEntity.ExemplePrefixe = prefixe;
                    }
                }
            }

            // Any failure, whether from building the engine, parsing or the prefix step, is
            // reported, and the event is marked handled.
            if (!resultat.IsSuccess)
            {
                this.ThrowBusinessResult(resultat);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns null when the currency service fails or returns no currency, and reports the
        /// service result either way.
        /// </summary>
        private Lanlavik.GC.Common.Devise DeviseCourante
        {
            get
            {
                Lanlavik.GC.Common.Devise devisePrincipale = null;
                BusinessResult result;
                var devise = this.InstanceFor<Common.DeviseUIService>(Common.DeviseUIService.DefaultDescription).DonnerDeviseCourante(out result);
                if (result.IsSuccess && devise != null)
                {
                    devisePrincipale = devise;
                }
                this.ThrowBusinessResult(result);
                return devisePrincipale;
            }
        }

        #endregion Evenements

        #region Méthodes

        /// <summary>
        /// Stores the description that the next SetDefaultValues call uses to build the engine and
        /// the sample string.
        /// </summary>
        public void InitialiserParametreEchange(CodeBarreInfoMultDescription codeBarreInfoMultDescription)
        {
            this._regleCodeBarreInfoMulDescription = codeBarreInfoMultDescription;
        }

        #endregion

        /// <summary>
        /// Set from the module options in the constructor.
        /// </summary>
        public Guid SiteId { get; set; }
    }
}
