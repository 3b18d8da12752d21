using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows;
using CFGIP.General.Entities;
using GC.Common.UIEntities;
using GC.GestionCom.Client.DataRefAction;
using GC.GestionCom.Client.DataSessionAction;
using GC.GestionCom.Entities;
using GC.GestionCom.UIEntities;
using Lanlavik.Base.Core;
using Lanlavik.CFGIP.UC.ChoixFiltreFichier;
using Lanlavik.Data;
using Lanlavik.GC.Common.Graphique;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.GescomCommun;
using Lanlavik.GC.GestionCom.GescomCommun.Actions;
using Lanlavik.GC.GestionCom.GescomCommun.Zones;
using Lanlavik.GC.GestionCom.GRC.Commun;
using Lanlavik.GC.GestionCom.GRC.Statistiques;
using Lanlavik.GC.GestionCom.Stocks.Documents;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale
{
    public class ActionCommercialeStatistiquesSyntheseUIView : EntityViewBase<ActionCommercialeStatistiquesSyntheseUI>, IGraphique<ChoixGraphiqueStatistiqueActionCommercialeEnum>
    {
        #region Construction

        static ActionCommercialeStatistiquesSyntheseUIView()
        {
            ActionCommercialeStatistiquesSyntheseUIViewInstance.Initialized += (sender, e) => e.EntityView.ActionCommercialeStatistiquesSyntheseUIViewInstance_Initialized(sender, e);
        }

        public ActionCommercialeStatistiquesSyntheseUIView()
        {
            // module de graphiques
            ModuleGraphesStatistiques = new GraphesComparatifActionCommercialeModule(this);
            StatistiquesSynthesesProperty.SortDescriptionsChanged += StatistiquesSynthesesProperty_SortDescriptionsChanged;
        }

        #endregion

        #region Evenements

        private void StatistiquesSynthesesProperty_SortDescriptionsChanged(object sender, NotifyCollectionChangedEventArgs<ActionCommercialeStatistiquesSyntheseView> e)
        {
            // Regénère le graphique s'il y a un changement de tri, afin d'ordonner les valeurs selon le tri
            if (this.ModuleGraphesStatistiques != null && this.VisibiliteMultiActions == System.Windows.Visibility.Visible)
            {
                this.ModuleGraphesStatistiques.Rafraichir();
            }
        }

        private void ActionCommercialeStatistiquesSyntheseUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ActionCommercialeStatistiquesSyntheseUI, ActionCommercialeStatistiquesSyntheseUIView> e)
        {
            InitialiserDataTotal();
        }

        #endregion

        #region DataTotal

        private void InitialiserDataTotal()
        {
            if (StatistiquesSyntheses != null && StatistiquesSyntheses.HasDataTotal == false)
            {
                // Entite *******************************************************************************************
                StatistiquesSyntheses.DataTotal.AddSum("MontantHT");
                StatistiquesSyntheses.DataTotal.AddSum("MontantTTC");
                StatistiquesSyntheses.DataTotal.AddSum("Quantite");
                StatistiquesSyntheses.DataTotal.AddSum("Quantite2");
                StatistiquesSyntheses.DataTotal.AddSum("MargeActionCommerciale");
                StatistiquesSyntheses.DataTotal.AddSum("NombreColis");
                StatistiquesSyntheses.DataTotal.AddSum("Volume");
                StatistiquesSyntheses.DataTotal.AddSum("PoidsNet");
                StatistiquesSyntheses.DataTotal.AddSum("PoidsBrut");
                StatistiquesSyntheses.DataTotal.AddSum("Equivalent75");
                StatistiquesSyntheses.DataTotal.AddSum("NombreClients");
                StatistiquesSyntheses.DataTotal.AddSum("NombreClientsContactes");
                StatistiquesSyntheses.DataTotal.AddSum("NombreClientsNonContactes");
                StatistiquesSyntheses.DataTotal.AddSum("NombreNouveauxClients");
                StatistiquesSyntheses.DataTotal.AddSum("NombreAnciensClients");
                StatistiquesSyntheses.DataTotal.AddSum("NombreDocuments");
                StatistiquesSyntheses.DataTotal.AddSum("CoutRevient");

                // Totaux ********************************************************************************************
                StatistiquesSyntheses.InitTotals();

                // Totaux de lignes conditionnées (lignes sélectionnées)
                StatistiquesSyntheses.InitDataTotalSelectedItems();
            }
        }

        #endregion

        #region PropertyDependsOn

        [DependOn("StatistiquesSyntheses.Count")]
        public decimal PourcentageClientTotal
        {
            get
            {
                decimal total = 0;

                // compte le nombre de client total
                if (StatistiquesSyntheses.DataTotal.GetTotal("NombreClients").HasValue)
                {
                    total += StatistiquesSyntheses.DataTotal.GetTotal("NombreClients").GetValueOrDefault();
                }

                // Calcul le pourcentage entre le nombre de Client et le nombre de nouveau client
                if (StatistiquesSyntheses.DataTotal.GetTotal("NombreNouveauxClients").HasValue && total > 0)
                {
                    return StatistiquesSyntheses.DataTotal.GetTotal("NombreNouveauxClients").GetValueOrDefault() / total;
                }
                else
                {
                    return 0;
                }

            }

        }

        [DependOn("StatistiquesSyntheses.Count")]
        public decimal MargeActionCommercialeClientTotal
        {
            get
            {
                decimal total = 0;

                // compte le nombre de client total
                if (StatistiquesSyntheses.DataTotal.GetTotal("NombreClients").HasValue)
                {
                    total += StatistiquesSyntheses.DataTotal.GetTotal("NombreClients").GetValueOrDefault();
                }

                // Calcul la marge Ent
                if (StatistiquesSyntheses.DataTotal.GetTotal("MargeActionCommerciale").HasValue && total > 0)
                {
                    return StatistiquesSyntheses.DataTotal.GetTotal("MargeActionCommerciale").GetValueOrDefault() / total;
                }
                else
                {
                    return 0;
                }

            }
        }

        [DependOn("StatistiquesSyntheses.Count")]
        public Visibility VisibiliteMultiActions
        {
            get
            {
                if (this.StatistiquesSyntheses != null && this.StatistiquesSyntheses.Count > 1)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        [DependOn("StatistiquesSyntheses.Count")]
        public Visibility VisibiliteMonoAction
        {
            get
            {
                if (this.StatistiquesSyntheses != null && this.StatistiquesSyntheses.Count > 1)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Alimente la synthése des actions commerciales
        /// </summary>
        public void AlimenterSynthese(List<ActionCommerciale> lesActionsCommerciales, List<DocumentBase> lesDocuments, List<ClientListe> lesClients, Dictionary<Guid, List<Guid>> lesContacts)
        {
            this.StatistiquesSyntheses.Clear();
            this._lesSyntheses = ActionCommercialeStatistiquesRules.CalculerParActionCommerciale(lesActionsCommerciales, lesDocuments, lesClients, lesContacts);
            this.StatistiquesSyntheses.AddRangeEntity(this._lesSyntheses);
            if (StatistiquesSyntheses.Count > 1)
            {
                this.ModuleGraphesStatistiques.AlimenterCourbes(ChoixGraphiqueStatistiqueActionCommercialeEnum.MontantHT, ChoixGraphiqueStatistiqueActionCommercialeEnum.NombreClients);
            }
        }

        #region Methodes Privées

        private static string ValeurTooltip(decimal valeur)
        {
            return String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:#,0.00}", valeur);
        }

        private static string ValeurTooltip(int valeur)
        {
            return String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:#,0}", valeur);
        }

        #endregion

        #endregion

        #region Attributs

        private List<ActionCommercialeStatistiquesSynthese> _lesSyntheses;

        #endregion

        #region IGraphique<ChoixGraphiqueStatistiqueActionCommercialeEnum> Members

        public List<DescriptionPointXY> FournirSerieDonnees(ChoixGraphiqueStatistiqueActionCommercialeEnum valeurEnumere)
        {
            ListView<ActionCommercialeStatistiquesSyntheseView> lesClients = this.StatistiquesSyntheses;
            List<DescriptionPointXY> resultat = new List<DescriptionPointXY>();
            if (lesClients == null)
            {
                return resultat;
            }

            decimal valeurDecimal = 0;
            string valeurString = string.Empty;
            string intro = System.Environment.NewLine + EnumHelper.GetResourceString(valeurEnumere) + " : ";

            switch (valeurEnumere)
            {
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.NombreClients:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurString = ValeurTooltip(view.NombreClients.Value);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = view.NombreClients.Value, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.MontantHT:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurString = ValeurTooltip(view.MontantHT.Value);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = view.MontantHT.Value, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.NombreAnciensClients:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurString = ValeurTooltip(view.NombreAnciensClients.Value);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = view.NombreAnciensClients.Value, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.NombreClientsContactes:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurString = ValeurTooltip(view.NombreClientsContactes.Value);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = view.NombreClientsContactes.Value, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.NombreClientsNonContactes:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurString = ValeurTooltip(view.NombreClientsNonContactes.Value);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = view.NombreClientsNonContactes.Value, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.CoutRevient:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurString = ValeurTooltip(view.CoutRevient.Value);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = view.CoutRevient.Value, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.CoutRevientClient:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurDecimal = ActionCommercialeStatistiquesRules.CoutRevientClient(view.Entity);
                        valeurString = ValeurTooltip(valeurDecimal);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = valeurDecimal, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.Equivalent75:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurDecimal = StatistiquesSurDocumentsRules.CalculEquivalent75(view.Entity);
                        valeurString = ValeurTooltip(valeurDecimal);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = valeurDecimal, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.MargeActionCommercialeHT:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurDecimal = ActionCommercialeStatistiquesRules.MargeActionCommerciale(view.Entity);
                        valeurString = ValeurTooltip(valeurDecimal);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = valeurDecimal, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.MontantTTC:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurString = ValeurTooltip(view.MontantTTC.Value);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = view.MontantTTC.Value, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.NombreArticles:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurString = ValeurTooltip(view.NombreArticles.Value);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = view.NombreArticles.Value, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.NombreArticlesClient:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurDecimal = (decimal)StatistiquesSurDocumentsRules.NombreArticlesClient(view.Entity);
                        valeurString = ValeurTooltip(valeurDecimal);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = valeurDecimal, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.NombreColis:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurString = ValeurTooltip(view.NombreColis.Value);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = view.NombreColis.Value, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.NombreDocument:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurString = ValeurTooltip(view.NombreDocuments.Value);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = view.NombreDocuments.Value, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.NombreNouveauxClients:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurDecimal = view.NombreNouveauxClients;
                        valeurString = ValeurTooltip(valeurDecimal);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = valeurDecimal, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.PanierMoyen:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurDecimal = (decimal)StatistiquesSurDocumentsRules.PanierMoyen(view.Entity);
                        valeurString = ValeurTooltip(valeurDecimal);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = valeurDecimal, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.PoidsNet:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurString = ValeurTooltip(view.PoidsNet.Value);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = view.PoidsNet.Value, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.PourcentageClient:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurDecimal = view.PourcentageClient;
                        valeurString = ValeurTooltip(valeurDecimal);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = valeurDecimal, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.Quantite:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurString = ValeurTooltip(view.Quantite.Value);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = view.Quantite.Value, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.Quantite2:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurString = ValeurTooltip(view.Quantite2.Value);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = view.Quantite2.Value, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.QuantiteUnitaire:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurString = ValeurTooltip(view.QuantiteUnitaire.Value);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = view.QuantiteUnitaire.Value, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.Volume:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurString = ValeurTooltip(view.Volume.Value);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = view.Volume.Value, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                case ChoixGraphiqueStatistiqueActionCommercialeEnum.MargeActionCommercialeCliente:
                    for (int i = 0; i < this.StatistiquesSyntheses.FilteredCount; i++)
                    {
                        ActionCommercialeStatistiquesSyntheseView view = this.StatistiquesSyntheses.GetItemView(i);
                        valeurDecimal = view.MargeActionCommercialeClient;
                        valeurString = ValeurTooltip(valeurDecimal);
                        DescriptionPointXY item = new DescriptionPointXY { Id = view.CodeActionCommerciale, Valeur = valeurDecimal, Infobulle = view.LibelleActionCommerciale + intro + valeurString };
                        resultat.Add(item);
                    }
                    break;
                default:
                    MessageBox.Show("Type de données non géré dans le graphique");
                    break;
            }

            return resultat;
        }

        public GraphesComparatifActionCommercialeModule ModuleGraphesStatistiques { get; set; }

        #endregion

        #region Propriétés générées

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ActionCommercialeStatistiquesSyntheseView> StatistiquesSyntheses
        {
            get
            {
                return base.GetValue<ListView<ActionCommercialeStatistiquesSyntheseView>>(StatistiquesSynthesesProperty);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ActionCommercialeStatistiquesSyntheseUI, ActionCommercialeStatistiquesSyntheseUIView> ActionCommercialeStatistiquesSyntheseUIViewInstance = new EntityInstanceProperty<ActionCommercialeStatistiquesSyntheseUI, ActionCommercialeStatistiquesSyntheseUIView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ActionCommercialeStatistiquesSyntheseUI, ActionCommercialeStatistiquesSyntheseUIView, ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView> StatistiquesSynthesesProperty = new EntityListProperty<ActionCommercialeStatistiquesSyntheseUI, ActionCommercialeStatistiquesSyntheseUIView, ActionCommercialeStatistiquesSynthese, ActionCommercialeStatistiquesSyntheseView>("StatistiquesSyntheses");

        #endregion
    }
}
