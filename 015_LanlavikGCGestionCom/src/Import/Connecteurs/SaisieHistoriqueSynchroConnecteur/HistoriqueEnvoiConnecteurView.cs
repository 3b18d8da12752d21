using System;
using Lanlavik.GC.GestionCom.Entities.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur
{
    /// <summary>
    /// Représente la vue HistoriqueEnvoiConnecteurView.
    /// </summary>
    public class HistoriqueEnvoiConnecteurView : Lanlavik.Windows.Data.EntityViewBase<HistoriqueEnvoiConnecteur>
    {
        /// <summary>
        /// Type de Selection de l'Envoi Connecteur traduit.
        /// </summary>
        public string TypeSelectionEnvoiConnecteurTraduit
        {
            get { return Lanlavik.Data.EnumHelper.GetResourceString<Lanlavik.GC.GestionCom.Import.Connecteurs.TypeSelectionEnvoiConnecteurEnum>(this.TypeSelectionEnvoiConnecteur); }
        }

        public static string DetailEnvoiImpression
        {
            get
            {
                return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteurForm.DetailEnvoi");
            }
        }
            
        /// <summary>
        /// Représente la méta donnée de la vue HistoriqueEnvoiConnecteurView.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView> HistoriqueEnvoiConnecteurViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView>();

        /// <summary>
        /// Permet d'accder  la proprit CodeConnecteur.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView, String> CodeConnecteurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView, String>("CodeConnecteur");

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
        /// Permet d'accder  la proprit ConnecteurId.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView, System.Guid> ConnecteurIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView, System.Guid>("ConnecteurId");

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
        /// Permet d'accder  la proprit DetailEnvoi.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView, String> DetailEnvoiProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView, String>("DetailEnvoi");

        /// <summary>
        /// Permet d'accder  la proprit DetailEnvoi.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string DetailEnvoi
        {
            get { return this.GetValue<String>(DetailEnvoiProperty); }
            set { this.SetValue<String>(DetailEnvoiProperty, value); }
        }

        /// <summary>
        /// Permet d'accder  la proprit DtEnvoi.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView, System.Nullable<System.DateTime>> DtEnvoiProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView, System.Nullable<System.DateTime>>("DtEnvoi");

        /// <summary>
        /// Permet d'accder  la proprit DtEnvoi.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtEnvoi
        {
            get { return this.GetValue<System.Nullable<System.DateTime>>(DtEnvoiProperty); }
            set { this.SetValue<System.Nullable<System.DateTime>>(DtEnvoiProperty, value); }
        }

        /// <summary>
        /// Permet d'accder  la proprit Id.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView, System.Guid>("Id");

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
        /// Permet d'accder  la proprit TypeDonneeSynchroConnecteur.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView, Lanlavik.GC.GestionCom.Import.Connecteurs.TypeDonneesSynchroConnecteurEnum> TypeDonneeSynchroConnecteurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView, Lanlavik.GC.GestionCom.Import.Connecteurs.TypeDonneesSynchroConnecteurEnum>("TypeDonneeSynchroConnecteur");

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
        /// Permet d'accder  la proprit TypeSelectionEnvoiConnecteur.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView, Lanlavik.GC.GestionCom.Import.Connecteurs.TypeSelectionEnvoiConnecteurEnum> TypeSelectionEnvoiConnecteurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.HistoriqueEnvoiConnecteur, HistoriqueEnvoiConnecteurView, Lanlavik.GC.GestionCom.Import.Connecteurs.TypeSelectionEnvoiConnecteurEnum>("TypeSelectionEnvoiConnecteur");

        /// <summary>
        /// Permet d'accder  la proprit TypeSelectionEnvoiConnecteur.
        /// </summary>
        /// <value>La valeur de l'extension.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Import.Connecteurs.TypeSelectionEnvoiConnecteurEnum TypeSelectionEnvoiConnecteur
        {
            get { return this.GetValue<Lanlavik.GC.GestionCom.Import.Connecteurs.TypeSelectionEnvoiConnecteurEnum>(TypeSelectionEnvoiConnecteurProperty); }
            set { this.SetValue<Lanlavik.GC.GestionCom.Import.Connecteurs.TypeSelectionEnvoiConnecteurEnum>(TypeSelectionEnvoiConnecteurProperty, value); }
        }

    }
}
