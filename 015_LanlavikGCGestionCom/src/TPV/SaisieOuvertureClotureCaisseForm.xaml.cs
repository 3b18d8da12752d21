/*
 * Drives a modal form for opening or closing a cash register: the constructor creates the module
 * and subscribes to the form's parameter and closing events. When a parameter arrives,
 * PrepareParamChanged first reads the opening or closing mode from it, sets the title and
 * initialises the site. ParamChanged then checks that visible cash settings and a usable register
 * exist, closing the modal otherwise. On a central site in opening mode it may show a user-help
 * dialog, record a "don't show again" choice and jump to the settings form. Closing the form
 * always closes the module's session.
 */
namespace Lanlavik.GC.GestionCom.TPV
{
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using System.Text;
	using System.Data;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Media.Animation;
	using System.Windows.Input;
	using System.Windows.Automation;
	using System.Windows.Controls.Primitives;
	using System.Collections;
    using System.Windows.Media.Effects;


	using Lanlavik.ComponentModel;
	using Lanlavik.ApplicationContracts;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Controls;
	using Lanlavik.Windows;
	using Lanlavik.Security;
	using Lanlavik.ComponentModel.Security;
    using Lanlavik.Windows.Validations;
    using Lanlavik.Windows.Media;
	using Lanlavik.GC.Common;
	
	using Lanlavik.GC.Common.Converter;
	using Lanlavik.GC.Common.Droits;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.GC.GestionCom.Client;
    using static Lanlavik.GC.Common.CommonCst;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows.Prototype.CFGIP;
    using Lanlavik.Windows.Controls.EntityPicker;
    using Lanlavik.Windows.Host;
    using Lanlavik.Data;
    using GC.ComptaMat.Entities;
    using Lanlavik.GC.ComptaMat;
    
    /// <summary>
    /// Vue SaisieOuvertureClotureCaisseForm
    /// </summary>
	[UIFormProxyOpenerCategory( UIFormProxyOpenerCategory.Tablet, "proxy utilisé pour le TPV" )]
	public partial class SaisieOuvertureClotureCaisseForm : UIFormGC
	{
		/// <summary>
        /// Initialise le module associé à la vue
        /// </summary>
		private void InitializeModule()
		{
            // The factory-built module is stored in the base class's InternalModule through the
            // Module setter, so later reads of Module return this same instance.
            this.Module = UIModuleFactory.CreateModule<SaisieOuvertureClotureCaisseModule>();
		}
		
	    /// <summary>
        /// Propriété DataContext
        /// </summary>
        /// <value>The module.</value>
        public SaisieOuvertureClotureCaisseModule Module
	    {
		    get
		    {
				// The "as" cast yields null when InternalModule holds a module of another type, so
				// callers here rely on InitializeModule having run.
				return base.InternalModule as SaisieOuvertureClotureCaisseModule;
			}
			set
			{
				base.InternalModule = value;
			}
        }

	    /// <summary>
        /// Initialise une nouvelle instance de la classe SaisieOuvertureClotureCaisseForm.cs
        /// </summary>
		public SaisieOuvertureClotureCaisseForm():base()
		{
			
			// The module is created only after the visual tree is built, and it must exist before
			// the SiteId assignment and handlers below touch Module.
			this.InitializeComponent();
			this.InitializeModule();
            //WPF LISTENER
            this.PrepareParamChanged += this.SaisieOuvertureClotureCaisseForm_PrepareParamChanged;
            // The site id is fixed here unless the network TPV module and a central site are both
            // present; in that case it is left for InitialiserSiteId in PrepareParamChanged.
            if (!(UIContext.PossedeModuleTPVReseau && UIContext.EstSurUnSiteCentral))
            {
                Module.SiteId = UIContext.SiteId;
            }
            this.ParamChanged += SaisieOuvertureClotureCaisseForm_ParamChanged;
            this.Closing += SaisieOuvertureClotureCaisseForm_Closing;
		}

        /// <summary>
        /// Nothing here cancels the close, so every close request, including FermerModale, ends the
        /// module's session.
        /// </summary>
        void SaisieOuvertureClotureCaisseForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Module.FermerSession();
        }
        void SaisieOuvertureClotureCaisseForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A non-string parameter, or a string matching neither constant, leaves EstEnOuverture
            // at its previous value.
            if (e.Param is string)
            {
                if(Object.Equals(TPVCst.Ouverture,e.Param))
                {
                    Module.EstEnOuverture = true;
                }
                else if (Object.Equals(TPVCst.Cloture, e.Param))
                {
                    Module.EstEnOuverture = false;
                }

            }
            // The title is built after the mode is set, so it reads the mode chosen by this
            // parameter.
            ValoriserTitreForm();

            Module.InitialiserSiteId();
            
        }

        /// <summary>
        /// Pushes the box's text to its bound source on every key release, instead of waiting for
        /// focus loss.
        /// </summary>
        private void XtbMontant_KeyUp(object sender, KeyEventArgs e)
        {
            Lanlavik.Windows.Controls.ExtendedTextBox elem = sender as Lanlavik.Windows.Controls.ExtendedTextBox;
            if (elem != null)
            {
                // Text and caret are saved before the source update and put back afterwards, so
                // whatever the update writes back does not replace what was typed or move the
                // caret.
                string text = elem.Text;
                int caret = elem.SelectionStart;
                BindingHelper.UpdateSourceFromFocusedElement();
                elem.Text = text;
                elem.SelectionStart = caret;
            }
        }

        /// <summary>
        /// Action à executer lorsqu'il y a un changement de paramètres
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.ParamChangeEventArgs"/> instance containing the event data.</param>
        void SaisieOuvertureClotureCaisseForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            BusinessResult<IEnumerable<ParamGenCaisse>> resultatListeParamGenCaisse = Module.InstanceFor<ParamGenCaisseUIService>().DonnerListeVisible();
            // Only a successful result with an empty list triggers the message; a failed result
            // falls through to the register-availability check.
            if (Module.CheckBusinessResult(resultatListeParamGenCaisse)
                && !resultatListeParamGenCaisse.Value.Any())
            {
                DialogBox.ShowMessage("GestionCom.TPV.SaisieParamGenCaisseForm.AucunParamGenCaisse", MessageBoxButton.OK);
                // The journee list is invalidated before the modal closes, so the next read
                // refetches it.
                Module.InstanceFor<JourneeCaisseUIService>().InvaliderListe();
                UIFormProxy<SaisieOuvertureClotureCaisseFormProxy>.Instance.FermerModale();
            }
            else if (!Module.ExisteCaisseDisponibleOuvertureCloture())
            {
                // With no register available for opening or closing, the modal closes without a
                // message, after the same list invalidation.
                Module.InstanceFor<JourneeCaisseUIService>().InvaliderListe();
                UIFormProxy<SaisieOuvertureClotureCaisseFormProxy>.Instance.FermerModale();
            }
            else
            {
                //gestion de l'affichage de l'aide utilisateur sur un site central à l'ouverture
                if (UIContext.EstSurUnSiteCentral && Module.EstEnOuverture)
                {
                    // The help check runs only for an opening on a central site; closings and
                    // other sites skip straight to the form.
                    BusinessResult<bool> resultatAideUtilisateurAfficherOuNon = Module.InstanceFor<AideUtilisateurUIService>().EstTypeAideUtilisateurAAfficher(TypeAideUtilisateurEnum.TypeAideUtilisateurTPVMouvementEspece);
                    if (Module.CheckBusinessResult(resultatAideUtilisateurAfficherOuNon) && resultatAideUtilisateurAfficherOuNon.Value)
                    {
                        NePlusVoirMsgUI elementNePlusVoirMsgMouvementEspeces = new NePlusVoirMsgUI
                        {
                            Titre = ApplicationResources.Instance.GetString("Common.AideUtilisateur.TPV.TitreMouvementsEspeces"),
                            MessagePrincipal = ApplicationResources.Instance.GetString("Common.AideUtilisateur.TPV.InfoNouveauParamCategMvtEspeceMsg"),
                        };
                        // The returned choice is tested for Yes later, after any "don't show
                        // again" save.
                        DialogResult choix = UIFormProxy<AffichageNePlusVoirMsgFormProxy>.Instance.OuvrirModaleAideUtilisateurOkEtCustomUn(elementNePlusVoirMsgMouvementEspeces, "Common.AideUtilisateur.TPV.AccederParametrage");

                        // The flag is read from the object after the modal returns, since the
                        // dialog sets it on the instance passed in.
                        if (elementNePlusVoirMsgMouvementEspeces.NePlusVoirMsg)
                        {
                            // Saving EstAAfficher false for this help type records the user's
                            // request to hide it.
                            AideUtilisateur aideUtilisateurMouvementEspeces = new AideUtilisateur() { EstAAfficher = false, TypeAideUtilisateur = TypeAideUtilisateurEnum.TypeAideUtilisateurTPVMouvementEspece };
                            BusinessResult resultatSauvegardeAideUtilisateur = ServiceProviderHelper<IAideUtilisateurService>.Instance.SauverAideUtilisateur(aideUtilisateurMouvementEspeces);
                            if (Module.CheckBusinessResult(resultatSauvegardeAideUtilisateur))
                            {
                                Module.InstanceFor<AideUtilisateurUIService>().InvaliderListe();
                            }
                            else
                            {
                                // A failed save stops here, so even a Yes choice does not open the
                                // settings form.
                                return;
                            }
                        }
                        // Navigation needs both the Yes choice and the TPV settings right;
                        // otherwise the opening form stays open.
                        if (choix == DialogResult.Yes && DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.General.ParametresTpv))
                        {
                            // This modal is closed first, then the settings form opens on the
                            // cash-movement tab with this help type listed as already shown.
                            UIFormProxy<SaisieOuvertureClotureCaisseFormProxy>.Instance.FermerModale();
                            ParamParamGenCaisseUI paramAOuvrir = new ParamParamGenCaisseUI();
                            paramAOuvrir.OngletSelectionne = TPVCst.OngletParamTPVSelectionne.MouvementsDEspece;
                            paramAOuvrir.ListeAidesUtilisateurDejaAffichees.Add(TypeAideUtilisateurEnum.TypeAideUtilisateurTPVMouvementEspece);
                            UIFormProxy<SaisieParamGenCaisseFormProxy>.Instance.Show(paramAOuvrir);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fonction permettant de fermer la modale
        /// </summary>
        public void FermerModale()
        {
            // Base Close raises Closing, which ends the module's session.
            base.Close();
        }

        /// <summary>
        /// Positionne le fond de la fenetre en fonction du type d'ouverture de la vue dans l'host
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Caisse_Loaded(object sender, RoutedEventArgs e)
        {
            //il faut récupérer la position de la fenêtre affichée pour mettre les effets correct
            DialogHost container = (sender as UIFormGC).Parent as DialogHost;
            // The form must be hosted directly in a DialogHost; any other parent makes container
            // null and the lines below fail.
            DependencyObject dialogHostFirstChild = container;
            container.DialogHostButton = DialogHostButton.Close;
            // The AdornerDecorator is searched under the host, then its Border, whose corners are
            // reshaped to match the host.
            DependencyObject dialogHostDecorator = ExtendedVisualTreeHelper.GetChildByType(typeof(AdornerDecorator), dialogHostFirstChild);
            Border backgroundBorder = ExtendedVisualTreeHelper.GetChildByType(typeof(Border), dialogHostDecorator) as Border;
            // CornerRadius takes top-left, top-right, bottom-right and bottom-left, so only the
            // two bottom corners get a radius of 10.
            backgroundBorder.CornerRadius = new CornerRadius(0, 0, 10, 10);
        }
        private void ValoriserTitreForm()
        {
            // The empty default is replaced in both branches, so typeOu always holds a looked-up
            // text before the title is built.
            string typeOu = string.Empty;
            if (Module.EstEnOuverture)
            {
                typeOu = ApplicationResources.Instance.GetString(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieOuvertureClotureCaisseForm.Ouvrir"));
            }
            else
            {
                typeOu = ApplicationResources.Instance.GetString(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieOuvertureClotureCaisseForm.Cloturer"));
            }
            // The verb chosen above is passed as the format argument of the FormTitle resource, so
            // one title template serves both opening and closing.
            this.Title = ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieOuvertureClotureCaisseForm.FormTitle",typeOu);
        }

    }
}
