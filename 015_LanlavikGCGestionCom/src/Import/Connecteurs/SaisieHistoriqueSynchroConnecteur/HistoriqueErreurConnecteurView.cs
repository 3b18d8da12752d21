using System;
using Lanlavik.GC.GestionCom.Entities.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Entities.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur
{
    /// <summary>
    /// Représente la vue HistoriqueErreurConnecteurView.
    /// </summary>
    public class HistoriqueErreurConnecteurView : Lanlavik.Windows.Data.EntityViewBase<HistoriqueErreurConnecteur>
    {
        /// <summary>
        /// Gets the libellé complet du Tiers.
        /// </summary>
        public string NomCompletExterne
        {
            get { return this.NomExterne + " " + this.PrenomExterne; }
        }
        /// <summary>
        /// Libellé de traitement manuel pour l'impression.
        /// </summary>
        /// <value>The definir libelle traitement manuel.</value>
        public string DefinirLibelleTraitementManuel
        {
            get
            {
                string libelle = string.Empty;

                if (this.DtTraitementManuel.HasValue && !Lanlavik.StringHelper.IsNullOrEmpty(this.Justification))
                {
                    libelle = this.DtTraitementManuel.Value.ToShortDateString() + " « Traitée Manuellement » " + this.Justification;
                }

                return libelle;
            }
        }

        /// <summary>
        /// Type de l'erreur Synchro Connecteur traduit.
        /// </summary>
        public string TypeErreurSynchroConnecteurTraduit
        {
            get { return Lanlavik.Data.EnumHelper.GetResourceString<Lanlavik.GC.GestionCom.Import.Connecteurs.TypeErreurSynchroConnecteurEnum>(this.TypeErreurSynchroConnecteur); }
        }

        /// <summary>
        /// Type de la donnée Synchro Connecteur traduit.
        /// </summary>
        public string TypeDonneeSynchroConnecteurTraduit
        {
            get { return Lanlavik.Data.EnumHelper.GetResourceString<TypeDonneesSynchroConnecteurEnum>(this.TypeDonneeSynchroConnecteur); }
        }

        /// <summary>
        /// Type de la Synchro Connecteur traduit.
        /// </summary>
        public string TypeSynchroConnecteurTraduit
        {
            get { return Lanlavik.Data.EnumHelper.GetResourceString<Lanlavik.GC.GestionCom.Import.Connecteurs.TypeSynchroConnecteurEnum>(this.TypeSynchroConnecteur); }
        }

        public static string RapportErreurImpression
        {
            get
            {
                return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteurForm.RapportErreur");
            }
        }         

        /// <summary>
        /// Représente la méta donnée de la vue HistoriqueErreurConnecteurView.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView> HistoriqueErreurConnecteurViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView>();

        /// <summary>
        /// Permet d'accder  la proprit CodeConnecteur.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, String> CodeConnecteurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, String>("CodeConnecteur");

        /// <summary>
        /// Permet d'accder  la proprit CodeConnecteur.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeConnecteur
        {
            get { return this.GetValue<String>(CodeConnecteurProperty); }
            set { this.SetValue<String>(CodeConnecteurProperty, value); }
        }

        /// <summary>
        /// Permet d'accder  la proprit CodeTiersExterne.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, String> CodeTiersExterneProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, String>("CodeTiersExterne");

        /// <summary>
        /// Permet d'accder  la proprit CodeTiersExterne.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeTiersExterne
        {
            get { return this.GetValue<String>(CodeTiersExterneProperty); }
            set { this.SetValue<String>(CodeTiersExterneProperty, value); }
        }

        /// <summary>
        /// Permet d'accder  la proprit ConnecteurId.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, System.Guid> ConnecteurIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, System.Guid>("ConnecteurId");

        /// <summary>
        /// Permet d'accder  la proprit ConnecteurId.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ConnecteurId
        {
            get { return this.GetValue<System.Guid>(ConnecteurIdProperty); }
            set { this.SetValue<System.Guid>(ConnecteurIdProperty, value); }
        }

        /// <summary>
        /// Permet d'accder  la proprit DetailErreur.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, String> DetailErreurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, String>("DetailErreur");

        /// <summary>
        /// Permet d'accder  la proprit DetailErreur.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string DetailErreur
        {
            get { return this.GetValue<String>(DetailErreurProperty); }
            set { this.SetValue<String>(DetailErreurProperty, value); }
        }

        /// <summary>
        /// Permet d'accder  la proprit DtErreur.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, System.Nullable<System.DateTime>> DtErreurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, System.Nullable<System.DateTime>>("DtErreur");

        /// <summary>
        /// Permet d'accder  la proprit DtErreur.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtErreur
        {
            get { return this.GetValue<System.Nullable<System.DateTime>>(DtErreurProperty); }
            set { this.SetValue<System.Nullable<System.DateTime>>(DtErreurProperty, value); }
        }

        /// <summary>
        /// Permet d'accder  la proprit DtTraitementManuel.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, System.Nullable<System.DateTime>> DtTraitementManuelProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, System.Nullable<System.DateTime>>("DtTraitementManuel");

        /// <summary>
        /// Permet d'accder  la proprit DtTraitementManuel.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtTraitementManuel
        {
            get { return this.GetValue<System.Nullable<System.DateTime>>(DtTraitementManuelProperty); }
            set { this.SetValue<System.Nullable<System.DateTime>>(DtTraitementManuelProperty, value); }
        }

        /// <summary>
        /// Permet d'accder  la proprit Id.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, System.Guid>("Id");

        /// <summary>
        /// Permet d'accder  la proprit Id.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get { return this.GetValue<System.Guid>(IdProperty); }
            set { this.SetValue<System.Guid>(IdProperty, value); }
        }

        /// <summary>
        /// Permet d'accder  la proprit Justification.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, String> JustificationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, String>("Justification");

        /// <summary>
        /// Permet d'accder  la proprit Justification.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Justification
        {
            get { return this.GetValue<String>(JustificationProperty); }
            set { this.SetValue<String>(JustificationProperty, value); }
        }

        /// <summary>
        /// Permet d'accder  la proprit NomExterne.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, String> NomExterneProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, String>("NomExterne");

        /// <summary>
        /// Permet d'accder  la proprit NomExterne.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomExterne
        {
            get { return this.GetValue<String>(NomExterneProperty); }
            set { this.SetValue<String>(NomExterneProperty, value); }
        }

        /// <summary>
        /// Permet d'accder  la proprit NrDocumentExterne.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, String> NrDocumentExterneProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, String>("NrDocumentExterne");

        /// <summary>
        /// Permet d'accder  la proprit NrDocumentExterne.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrDocumentExterne
        {
            get { return this.GetValue<String>(NrDocumentExterneProperty); }
            set { this.SetValue<String>(NrDocumentExterneProperty, value); }
        }

        /// <summary>
        /// Permet d'accder  la proprit PrenomExterne.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, String> PrenomExterneProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, String>("PrenomExterne");

        /// <summary>
        /// Permet d'accder  la proprit PrenomExterne.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string PrenomExterne
        {
            get { return this.GetValue<String>(PrenomExterneProperty); }
            set { this.SetValue<String>(PrenomExterneProperty, value); }
        }

        /// <summary>
        /// Permet d'accder  la proprit TypeDonneeSynchroConnecteur.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, Lanlavik.GC.GestionCom.Import.Connecteurs.TypeDonneesSynchroConnecteurEnum> TypeDonneeSynchroConnecteurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, Lanlavik.GC.GestionCom.Import.Connecteurs.TypeDonneesSynchroConnecteurEnum>("TypeDonneeSynchroConnecteur");

        /// <summary>
        /// Permet d'accder  la proprit TypeDonneeSynchroConnecteur.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Import.Connecteurs.TypeDonneesSynchroConnecteurEnum TypeDonneeSynchroConnecteur
        {
            get { return this.GetValue<Lanlavik.GC.GestionCom.Import.Connecteurs.TypeDonneesSynchroConnecteurEnum>(TypeDonneeSynchroConnecteurProperty); }
            set { this.SetValue<Lanlavik.GC.GestionCom.Import.Connecteurs.TypeDonneesSynchroConnecteurEnum>(TypeDonneeSynchroConnecteurProperty, value); }
        }

        /// <summary>
        /// Permet d'accder  la proprit TypeErreurSynchroConnecteur.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, Lanlavik.GC.GestionCom.Import.Connecteurs.TypeErreurSynchroConnecteurEnum> TypeErreurSynchroConnecteurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, Lanlavik.GC.GestionCom.Import.Connecteurs.TypeErreurSynchroConnecteurEnum>("TypeErreurSynchroConnecteur");

        /// <summary>
        /// Permet d'accder  la proprit TypeErreurSynchroConnecteur.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Import.Connecteurs.TypeErreurSynchroConnecteurEnum TypeErreurSynchroConnecteur
        {
            get { return this.GetValue<Lanlavik.GC.GestionCom.Import.Connecteurs.TypeErreurSynchroConnecteurEnum>(TypeErreurSynchroConnecteurProperty); }
            set { this.SetValue<Lanlavik.GC.GestionCom.Import.Connecteurs.TypeErreurSynchroConnecteurEnum>(TypeErreurSynchroConnecteurProperty, value); }
        }

        /// <summary>
        /// Permet d'accder  la proprit TypeSynchroConnecteur.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, Lanlavik.GC.GestionCom.Import.Connecteurs.TypeSynchroConnecteurEnum> TypeSynchroConnecteurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueErreurConnecteur, HistoriqueErreurConnecteurView, Lanlavik.GC.GestionCom.Import.Connecteurs.TypeSynchroConnecteurEnum>("TypeSynchroConnecteur");

        /// <summary>
        /// Permet d'accder  la proprit TypeSynchroConnecteur.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Import.Connecteurs.TypeSynchroConnecteurEnum TypeSynchroConnecteur
        {
            get { return this.GetValue<Lanlavik.GC.GestionCom.Import.Connecteurs.TypeSynchroConnecteurEnum>(TypeSynchroConnecteurProperty); }
            set { this.SetValue<Lanlavik.GC.GestionCom.Import.Connecteurs.TypeSynchroConnecteurEnum>(TypeSynchroConnecteurProperty, value); }
        }
        

    }
}
