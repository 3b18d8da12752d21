    using Lanlavik.GC.GestionCom.GRC.Statistiques;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System.CodeDom.Compiler;
    
    namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale
    {
        /// <summary>
        /// Permet la consultation de la vue ActionCommercialeStatistiquesUIView
        /// </summary>
        public class ActionCommercialeStatistiquesUIView : Lanlavik.Windows.Data.EntityViewBase < ActionCommercialeStatistiquesUI >
        {
            /// <summary>
            /// Référence sur le constructeur de la classe
            /// </summary>
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
            public static readonly EntityInstanceProperty < ActionCommercialeStatistiquesUI, ActionCommercialeStatistiquesUIView > ActionCommercialeStatistiquesUIViewInstance = new EntityInstanceProperty < ActionCommercialeStatistiquesUI, ActionCommercialeStatistiquesUIView>();
            
            /// <summary>
            /// Référence sur la définition de la propriété StatistiquesClientsUI
            /// </summary>
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
            public static readonly EntityReferenceProperty < ActionCommercialeStatistiquesUI, ActionCommercialeStatistiquesUIView, ActionCommercialeStatistiquesClientsUI, ActionCommercialeStatistiquesClientsUIView > StatistiquesClientsUIProperty = new EntityReferenceProperty < ActionCommercialeStatistiquesUI, ActionCommercialeStatistiquesUIView, ActionCommercialeStatistiquesClientsUI, ActionCommercialeStatistiquesClientsUIView>("StatistiquesClientsUI");
            
            /// <summary>
            /// Référence sur la définition de la propriété StatistiquesSyntheseUI
            /// </summary>
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
            public static readonly EntityReferenceProperty < ActionCommercialeStatistiquesUI, ActionCommercialeStatistiquesUIView, ActionCommercialeStatistiquesSyntheseUI, ActionCommercialeStatistiquesSyntheseUIView > StatistiquesSyntheseUIProperty = new EntityReferenceProperty < ActionCommercialeStatistiquesUI, ActionCommercialeStatistiquesUIView, ActionCommercialeStatistiquesSyntheseUI, ActionCommercialeStatistiquesSyntheseUIView>("StatistiquesSyntheseUI");
            
            /// <summary>
            /// Référence sur la définition de la propriété StatistiquesDocumentUI
            /// </summary>
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
            public static readonly EntityReferenceProperty < ActionCommercialeStatistiquesUI, ActionCommercialeStatistiquesUIView, ActionCommercialeStatistiquesDocumentsUI, ActionCommercialeStatistiquesDocumentsUIView > StatistiquesDocumentUIProperty = new EntityReferenceProperty < ActionCommercialeStatistiquesUI, ActionCommercialeStatistiquesUIView, ActionCommercialeStatistiquesDocumentsUI, ActionCommercialeStatistiquesDocumentsUIView>("StatistiquesDocumentUI");
            
            /// <summary>
            /// Référence sur la définition de la propriété StatistiquesArticlesUI
            /// </summary>
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
            public static readonly EntityReferenceProperty < ActionCommercialeStatistiquesUI, ActionCommercialeStatistiquesUIView, ActionCommercialeStatistiquesArticlesUI, ActionCommercialeStatistiquesArticlesUIView > StatistiquesArticlesUIProperty = new EntityReferenceProperty < ActionCommercialeStatistiquesUI, ActionCommercialeStatistiquesUIView, ActionCommercialeStatistiquesArticlesUI, ActionCommercialeStatistiquesArticlesUIView>("StatistiquesArticlesUI");
            
            /// <summary>
            /// Référence sur la définition de la propriété OngletSelection
            /// </summary>
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
            public static readonly EntityReferenceProperty < ActionCommercialeStatistiquesUI, ActionCommercialeStatistiquesUIView, ActionCommercialeSelectionUI, ActionCommercialeSelectionUIView > OngletSelectionProperty = new EntityReferenceProperty < ActionCommercialeStatistiquesUI, ActionCommercialeStatistiquesUIView, ActionCommercialeSelectionUI, ActionCommercialeSelectionUIView>("OngletSelection");
            
            /// <summary>
            /// Obtient un(e) composant(e) clients
            /// </summary>
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
            public ActionCommercialeStatistiquesClientsUIView StatistiquesClientsUI
            {
                get
                {
                    return base.GetValue(StatistiquesClientsUIProperty);
                }
            }
            
            /// <summary>
            /// Obtient un(e) composant(e) synthese
            /// </summary>
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
            public ActionCommercialeStatistiquesSyntheseUIView StatistiquesSyntheseUI
            {
                get
                {
                    return base.GetValue(StatistiquesSyntheseUIProperty);
                }
            }
            
            /// <summary>
            /// Obtient un(e) composant(e) document
            /// </summary>
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
            public ActionCommercialeStatistiquesDocumentsUIView StatistiquesDocumentUI
            {
                get
                {
                    return base.GetValue(StatistiquesDocumentUIProperty);
                }
            }
            
            /// <summary>
            /// Obtient un(e) composant(e) articles
            /// </summary>
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
            public ActionCommercialeStatistiquesArticlesUIView StatistiquesArticlesUI
            {
                get
                {
                    return base.GetValue(StatistiquesArticlesUIProperty);
                }
            }
            
            /// <summary>
            /// Obtient un(e) composant(e) selection
            /// </summary>
            [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
            public ActionCommercialeSelectionUIView OngletSelection
            {
                get
                {
                    return base.GetValue(OngletSelectionProperty);
                }
            }
        }
    }
