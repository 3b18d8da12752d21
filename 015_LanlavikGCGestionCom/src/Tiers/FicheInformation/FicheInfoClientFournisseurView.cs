using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System.Windows.Threading;
using System.ComponentModel.Design;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Framework;
using Lanlavik.GC.GestionCom.Mail;
using Lanlavik.GC.Common.Properties;
using Lanlavik.GC.Common.CodeResult;
using Lanlavik.GC.Common.ProfileXml;
using Lanlavik.GC.Common.CodeResult.ParamsOutils;
using Lanlavik.CFGIP.General.Parametres;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.Common.Entities;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    public abstract class FicheInfoClientFournisseurView<T> : Lanlavik.Windows.Data.EntityViewBase<T>
        where T : FicheInfoClientFournisseur
    {
        #region propriétés

        /// <summary>
        /// Indique les "DetailsFacture et Ticket"
        /// </summary>
        [DependOn("Id")]
        public string DetailsDerniereFactureTicket
        {
            get
            {
                string detailsFactureTicket = string.Empty;

                if (DernierDocument != null)
                {
                    if (DernierDocument.TypeDeDocument.Equals(CommonCst.TypeDocumentEnum.Avoir) || DernierDocument.TypeDeDocument.Equals(CommonCst.TypeDocumentEnum.AvoirTTC))
                    { detailsFactureTicket = ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseur.Avoir"); }
                    else if (DernierDocument.TypeDeDocument.Equals(CommonCst.TypeDocumentEnum.TicketCaisse))
                    { detailsFactureTicket = ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseur.Ticket"); }
                    else if (DernierDocument.TypeDeDocument.Equals(CommonCst.TypeDocumentEnum.Facture) || DernierDocument.TypeDeDocument.Equals(CommonCst.TypeDocumentEnum.FactureTTC))
                    { detailsFactureTicket = ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseur.Facture"); }

                    detailsFactureTicket = detailsFactureTicket
                                           + " (" + DernierDocument.DateDernierDocument.Value.ToShortDateString() + ") - " + ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseur.Numero") + DernierDocument.NumeroDernierDocument;                 
                }
                return detailsFactureTicket;
            }

        }

        #region EnvoyerEmailCommand

        public static readonly Lanlavik.Windows.Data.PropertyDescription.ViewCommandProperty<T, FicheInfoClientFournisseurView<T>> EnvoyerEmailCommandProperty = new ViewCommandProperty<FicheInfoClientFournisseurView<T>>("EnvoyerEmailCommand",
                                                                                 (sender, e) => e.EntityView.CheckBusinessResult(
                                                                                     EnvoiMailHelper.OuvrirEnvoiEmail(
                                                                                             new List<Guid>
                                                                                                 {
                                                                                                     e.EntityView.Id
                                                                                                 })));

        public Lanlavik.Windows.Input.ViewCommand EnvoyerEmailCommand
        {
            get
            {
                return GetValue<Lanlavik.Windows.Input.ViewCommand>(EnvoyerEmailCommandProperty);
            }
        }

        #endregion

        #region EnvoyerEmailContactCommand

        public static readonly ViewCommandProperty<FicheInfoClientFournisseurView<T>> EnvoyerEmailContactCommandProperty =
                                                                                     new ViewCommandProperty<FicheInfoClientFournisseurView<T>>("EnvoyerEmailContactCommand",
                                                                                 (sender, e) => e.EntityView.CheckBusinessResult(
                                                                                     EnvoiMailHelper.OuvrirEnvoiEmail(new List<Guid>
                                                                                     {
                                                                                         e.EntityView.FicheInformationContact.CurrentItem.Id
                                                                                     })));

        public Lanlavik.Windows.Input.ViewCommand EnvoyerEmailContactCommand
        {
            get
            {
                return GetValue<Lanlavik.Windows.Input.ViewCommand>(EnvoyerEmailContactCommandProperty);
            }
        }

        #endregion

        #region OuvrirSaisieTiersCommand

        public static readonly ViewCommandProperty<FicheInfoClientFournisseurView<T>> OuvrirSaisieTiersCommandProperty =
                                                                              new ViewCommandProperty<FicheInfoClientFournisseurView<T>>("OuvrirSaisieTiersCommand",
                                                                                  (sender, e) =>
                                                                                  {
                                                                                      ParamClientFournisseurUI paramHistoTiers = new ParamClientFournisseurUI();
                                                                                      paramHistoTiers.CodeTiers = e.EntityView.Code;
                                                                                      e.EntityView.OuvrirSaisieTiers(paramHistoTiers);
                                                                                  });

        public Lanlavik.Windows.Input.ViewCommand OuvrirSaisieTiersCommand
        {
            get
            {
                return GetValue<Lanlavik.Windows.Input.ViewCommand>(OuvrirSaisieTiersCommandProperty);
            }
        }

        #endregion

        #region OuvrirHistoriqueCommand

        public static readonly ViewCommandProperty<FicheInfoClientFournisseurView<T>> OuvrirHistoriqueCommandProperty =
                                                                              new ViewCommandProperty<FicheInfoClientFournisseurView<T>>("OuvrirHistoriqueCommand",
                                                                                  (sender, e) =>
                                                                                  {
                                                                                      e.EntityView.OuvrirHistorique(e.EntityView.Code);
                                                                                  });

        public Lanlavik.Windows.Input.ViewCommand OuvrirHistoriqueCommand
        {
            get
            {
                return GetValue<Lanlavik.Windows.Input.ViewCommand>(OuvrirHistoriqueCommandProperty);
            }
        }

        #endregion

        #region OuvrirSaisieTiersSurContactsCommand

        public static readonly ViewCommandProperty<FicheInfoClientFournisseurView<T>> OuvrirSaisieTiersSurContactsCommandProperty =
                                                                              new ViewCommandProperty<FicheInfoClientFournisseurView<T>>("OuvrirSaisieTiersSurContactsCommand",
                                                                                  (sender, e) =>
                                                                                  {
                                                                                      ParamClientFournisseurUI paramHistoTiers = new ParamClientFournisseurUI();
                                                                                      paramHistoTiers.CodeTiers = e.EntityView.Code;
                                                                                      paramHistoTiers.ClientFournisseurSection = ClientFournisseurSectionEnum.Contacts;
                                                                                      e.EntityView.OuvrirSaisieTiers(paramHistoTiers);
                                                                                  });

        public Lanlavik.Windows.Input.ViewCommand OuvrirSaisieTiersSurContactsCommand
        {
            get
            {
                return GetValue<Lanlavik.Windows.Input.ViewCommand>(OuvrirSaisieTiersSurContactsCommandProperty);
            }
        }

        #endregion

        public Visibility VisibiliteContacts
        {
            get { return BoolToVisibility(!FicheInformationContact.IsNullOrEmpty()); }
        }

        public Visibility VisibilitePasDeDernierDocument
        {
            get { return BoolToVisibility(this.DernierDocument == null || this.DernierDocument.NumeroDernierDocument.IsNullOrEmpty() == true); }
        }

        public Visibility VisibilitePresenceDernierDocument
        {
            get { return BoolToVisibility(this.DernierDocument != null && this.DernierDocument.NumeroDernierDocument.IsNullOrEmpty() == false); }
        }

        #endregion

        #region propriétés générées

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<T, FicheInfoClientFournisseurView<T>> FicheInfoClientFournisseurViewInstance = new EntityInstanceProperty<T, FicheInfoClientFournisseurView<T>>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, FicheInfoClientFournisseurView<T>, string> CodeProperty = new EntityValueProperty<T, FicheInfoClientFournisseurView<T>, string>("Code");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, FicheInfoClientFournisseurView<T>, string> EmailProperty = new EntityValueProperty<T, FicheInfoClientFournisseurView<T>, string>("Email");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, FicheInfoClientFournisseurView<T>, Guid> IdProperty = new EntityValueProperty<T, FicheInfoClientFournisseurView<T>, Guid>("Id");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, FicheInfoClientFournisseurView<T>, string> NomProperty = new EntityValueProperty<T, FicheInfoClientFournisseurView<T>, string>("Nom");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, FicheInfoClientFournisseurView<T>, string> PrenomProperty = new EntityValueProperty<T, FicheInfoClientFournisseurView<T>, string>("Prenom");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, FicheInfoClientFournisseurView<T>, string> TelephoneProperty = new EntityValueProperty<T, FicheInfoClientFournisseurView<T>, string>("Telephone");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, FicheInfoClientFournisseurView<T>, Guid?> TitreProperty = new EntityValueProperty<T, FicheInfoClientFournisseurView<T>, Guid?>("Titre");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, FicheInfoClientFournisseurView<T>, TypeDenomination> TypeDenominationProperty = new EntityValueProperty<T, FicheInfoClientFournisseurView<T>, TypeDenomination>("TypeDenomination");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<T, FicheInfoClientFournisseurView<T>, FicheInfoClientFournisseurDernierDocument, FicheInfoClientFournisseurDernierDocumentView> DernierDocumentProperty = new EntityReferenceProperty<T, FicheInfoClientFournisseurView<T>, FicheInfoClientFournisseurDernierDocument, FicheInfoClientFournisseurDernierDocumentView>("DernierDocument");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<T, FicheInfoClientFournisseurView<T>, FicheInfoClientFournisseurContact, FicheInfoClientFournisseurContactView> FicheInformationContactProperty = new EntityListProperty<T, FicheInfoClientFournisseurView<T>, FicheInfoClientFournisseurContact, FicheInfoClientFournisseurContactView>("FicheInformationContact");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get { return GetValue<string>(CodeProperty); }
            set { SetValue<string>(CodeProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Email
        {
            get { return GetValue<string>(EmailProperty); }
            set { SetValue<string>(EmailProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Nom
        {
            get { return GetValue<string>(NomProperty); }
            set { SetValue<string>(NomProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Prenom
        {
            get { return GetValue<string>(PrenomProperty); }
            set { SetValue<string>(PrenomProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Telephone
        {
            get { return GetValue<string>(TelephoneProperty); }
            set { SetValue<string>(TelephoneProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? Titre
        {
            get { return GetValue<Guid?>(TitreProperty); }
            set { SetValue<Guid?>(TitreProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeDenomination TypeDenomination
        {
            get { return GetValue<TypeDenomination>(TypeDenominationProperty); }
            set { SetValue<TypeDenomination>(TypeDenominationProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public FicheInfoClientFournisseurDernierDocumentView DernierDocument
        {
            get { return GetValue<FicheInfoClientFournisseurDernierDocumentView>(DernierDocumentProperty); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<FicheInfoClientFournisseurContactView> FicheInformationContact
        {
            get { return GetValue<Lanlavik.Windows.Data.ListView<FicheInfoClientFournisseurContactView>>(FicheInformationContactProperty); }
        }

        #endregion

        #region MAJ des initializer

        /// <summary>
        /// static initializer of  FicheInfoClientFournisseurView 
        /// </summary>
        static FicheInfoClientFournisseurView()
        {
        }

        #endregion

        /// <summary>
        /// Méthode commande "OuvrirSaisieTiers"
        /// </summary>
        /// <param name="paramClientFournisseurUI"></param>
        public abstract void OuvrirSaisieTiers(ParamClientFournisseurUI paramClientFournisseurUI);

        /// <summary>
        /// Méthode commande "OuvrirHistorique"
        /// </summary>
        /// <param name="codeTiers">Le code du tiers courant</param>
        public abstract void OuvrirHistorique(string codeTiers);
    }

}
