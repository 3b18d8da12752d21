using System;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using System.ComponentModel;


namespace Lanlavik.GC.GestionCom.Expeditions.TracabiliteSSCC
{
    /// <summary>
    /// Vue de Information traçabilité document modifiés
    /// </summary>
    public class InfosTracabiliteDocumentUIView : EntityViewBase<InfosTracabiliteDocumentUI>
    {
        
        /// <summary>
        /// Description de la propriété d'instance (EntityInstance) de la classe de l'entité (InfosTracabiliteDocumentUI) associée à cette vue
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView> InfosTracabiliteDocumentUIViewInstance = new EntityInstanceProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView>();
        
        /// <summary>
        /// Description de la propriété AdresseFacture
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String> AdresseFactureProperty = new EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String>("AdresseFacture");
        
        /// <summary>
        /// Description de la propriété AdresseLivre
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String> AdresseLivreProperty = new EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String>("AdresseLivre");
        
        /// <summary>
        /// Description de la propriété CodeClientFacture
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String> CodeClientFactureProperty = new EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String>("CodeClientFacture");
        
        /// <summary>
        /// Description de la propriété NomClientFacture
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String> NomClientFactureProperty = new EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String>("NomClientFacture");
        
        /// <summary>
        /// Description de la propriété CodeClientLivre
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String> CodeClientLivreProperty = new EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String>("CodeClientLivre");
        
        /// <summary>
        /// Description de la propriété NomClientLivre
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String> NomClientLivreProperty = new EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String>("NomClientLivre");
        
        /// <summary>
        /// Description de la propriété DtFacturation
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String> DtFacturationProperty = new EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String>("DtFacturation");
        
        /// <summary>
        /// Description de la propriété DtLivraison
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String> DtLivraisonProperty = new EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String>("DtLivraison");
        
        /// <summary>
        /// Description de la propriété NrLivraison
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String> NrLivraisonProperty = new EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String>("NrLivraison");
        
        /// <summary>
        /// Description de la propriété NrDocument
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String> NrDocumentProperty = new EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String>("NrDocument");
        
        /// <summary>
        /// Description de la propriété Societe
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String> SocieteProperty = new EntityValueProperty<InfosTracabiliteDocumentUI, InfosTracabiliteDocumentUIView, System.String>("Societe");
        
        /// <summary>
        /// Adresse de facturation, extension pour requêter les provenances de TmpIdDonnee
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String AdresseFacture
        {
            get
            {
                return this.GetValue<System.String>(AdresseFactureProperty);
            }
            set
            {
                this.SetValue<System.String>(AdresseFactureProperty, value);
            }
        }
        
        /// <summary>
        /// Adresse de livraison, extension pour requêter les provenances de TmpIdDonnee
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String AdresseLivre
        {
            get
            {
                return this.GetValue<System.String>(AdresseLivreProperty);
            }
            set
            {
                this.SetValue<System.String>(AdresseLivreProperty, value);
            }
        }
        
        /// <summary>
        /// Code client de la facture, extension pour requêter les provenances de TmpIdDonnee
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String CodeClientFacture
        {
            get
            {
                return this.GetValue<System.String>(CodeClientFactureProperty);
            }
            set
            {
                this.SetValue<System.String>(CodeClientFactureProperty, value);
            }
        }
        
        /// <summary>
        /// Nom de la facture, extension pour requêter les provenances de TmpIdDonnee
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String NomClientFacture
        {
            get
            {
                return this.GetValue<System.String>(NomClientFactureProperty);
            }
            set
            {
                this.SetValue<System.String>(NomClientFactureProperty, value);
            }
        }
        
        /// <summary>
        /// Code client de livraison, extension pour requêter les provenances de TmpIdDonnee
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String CodeClientLivre
        {
            get
            {
                return this.GetValue<System.String>(CodeClientLivreProperty);
            }
            set
            {
                this.SetValue<System.String>(CodeClientLivreProperty, value);
            }
        }
        
        /// <summary>
        /// Nom de la livraison, extension pour requêter les provenances de TmpIdDonnee
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String NomClientLivre
        {
            get
            {
                return this.GetValue<System.String>(NomClientLivreProperty);
            }
            set
            {
                this.SetValue<System.String>(NomClientLivreProperty, value);
            }
        }
        
        /// <summary>
        /// Date de la facturation, extension pour requêter les provenances de TmpIdDonnee
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String DtFacturation
        {
            get
            {
                return this.GetValue<System.String>(DtFacturationProperty);
            }
            set
            {
                this.SetValue<System.String>(DtFacturationProperty, value);
            }
        }
        
        /// <summary>
        /// Date de livraison, extension pour requêter les provenances de TmpIdDonnee
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String DtLivraison
        {
            get
            {
                return this.GetValue<System.String>(DtLivraisonProperty);
            }
            set
            {
                this.SetValue<System.String>(DtLivraisonProperty, value);
            }
        }
        
        /// <summary>
        /// Numéro de livraison, extension pour requêter les provenances de TmpIdDonnee
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String NrLivraison
        {
            get
            {
                return this.GetValue<System.String>(NrLivraisonProperty);
            }
            set
            {
                this.SetValue<System.String>(NrLivraisonProperty, value);
            }
        }
        
        /// <summary>
        /// Numéro de document, extension pour requêter les provenances de TmpIdDonnee
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String NrDocument
        {
            get
            {
                return this.GetValue<System.String>(NrDocumentProperty);
            }
            set
            {
                this.SetValue<System.String>(NrDocumentProperty, value);
            }
        }
        
        /// <summary>
        /// Société, extension pour requêter les provenances de TmpIdDonnee
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String Societe
        {
            get
            {
                return this.GetValue<System.String>(SocieteProperty);
            }
            set
            {
                this.SetValue<System.String>(SocieteProperty, value);
            }
        }
    }
}
