using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Utilities;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Rights;

using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock.ConsultStock;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>Représente le ConsultStockParamModule.</summary>
    public class ConsultStockParamModule : UICustomModule<ConsultStockParamUI>
    {
        /// <summary>Le paramétrage de la consultation.</summary>
        public ConsultStockParamView ConsultStockParam { get { return base.GetValue(ConsultStockParamProperty); } }

        /// <summary>
        /// La liste des caractéristiques que l'utilisateur peut ajouter.
        /// </summary>
        public ListView<ConsultStockCaracUIView> ListeCaracDispo { get { return base.GetValue(ListeCaracDispoProperty); } }

        /// <summary>
        /// La liste des caractéristiques que l'utilisateur a retenu pour le 
        /// paramétrage de la consultation de stock.
        /// </summary>
        public ListView<ConsultStockCaracUIView> ListeCaracChoisi { get { return base.GetValue(ListeCaracChoisiProperty); } }

        /// <summary>
        /// La largeur des colonnes.
        /// </summary>
        private int _largeurColonnes = 75;

        /// <summary>Obtient ou affecte la largeur des colonnes.</summary>
        public int LargeurColonnes
        { 
            get { return _largeurColonnes; }
            set 
            { 
                _largeurColonnes = value;
                // The underlying setting is put into edit mode before the width is written to it,
                // so both copies hold the same width.
                ConsultStockParam.BeginEdit();
                this.ConsultStockParam.LargeurColonnes = value;
                RaisePropertyChanged("LargeurColonnes"); 
            }
        }

        /// <summary>Obtient ou affecte la sauvegarde des paramètres.</summary>
        public bool SauverParametrage { get { return GetValue(SauverParametrageProperty); } set { SetValue(SauverParametrageProperty, value); } }

        public static RightType UniteDeStockDroit
        {
            get
            {
                // Stock unit editing is writable only in the viticole variant.
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                    return RightType.Write;
                else
                    return RightType.None;
            }
        }

        public static RightType CuveRightType
        {
            get
            {
                // The inverse rule applies here: Write everywhere except in the cuve variant.
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                    return RightType.None;
                else
                    return RightType.Write;
            }
        }

        /// <summary>
        /// Instance du ProduitDataProvider.
        /// </summary>
        public ProduitDataProvider ProduitDataProvider { get { return InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription); } }

        /// <summary>
        /// Constructeur statique.
        /// </summary>
        static ConsultStockParamModule()
        {
            // Validation is hooked once for all instances, so every validation rebuilds
            // CriteresTri from the chosen list of the validated instance.
            ConsultStockParamUIViewInstance.Validating += ConsultStockParamUIViewInstance_Validating;
        }

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public ConsultStockParamModule()
        {
        }

        /// <summary>Obtient la commande pour déplacer une caractéristique dans la liste des caractéristiques choisies.</summary>
        [DependOn("ListeCaracDispo.Count")]
        [DependOn("ListeCaracDispo.CurrentPosition")]
        public ViewCommand DeplacerCaracDansChoixCommand { get { return GetValue(DeplacerCaracDansChoixCommandProperty); } }

        /// <summary>
        /// Execution de la commande de déplacement d'une caractéristique 
        /// dans la liste des caractéristiques choisies.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">ViewCommandExecutedEventArgs</param>
        private static void DeplacerCaracDansChoixCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultStockParamModule> e)
        {
            // This is the same guard as CanExecute, repeated because Execute can be invoked
            // without a prior CanExecute check.
            if (e.EntityView.ListeCaracDispo.Count > 0 && e.EntityView.ListeCaracDispo.CurrentItem != null)
            {
                ConsultStockCaracUI caracDispo = e.EntityView.ListeCaracDispo.CurrentItem.Entity;

                e.EntityView.ListeCaracDispo.BeginEdit();
                // The entity is read before removal so its critère and libellé can be copied into
                // a new item in the chosen list.
                e.EntityView.ListeCaracDispo.RemoveCurrentItem();

                e.EntityView.ListeCaracChoisi.BeginEdit();
                ConsultStockCaracUI caracUI = new ConsultStockCaracUI() 
                { 
                    ConsultStockCritere = caracDispo.ConsultStockCritere,
                    Libelle = caracDispo.Libelle,
                    Position = e.EntityView.ListeCaracChoisi.Count
                };
                
                int e2 = e.EntityView.ListeCaracChoisi.AddEntity(caracUI);
                
                e.EntityView.ListeCaracChoisi[e2].EndEdit();
            }
        }

        /// <summary>
        /// Déterminée si la commande "DeplacerCaracDansChoix" peut être exécutée. 
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">ViewCommandCanExecuteEventArgs</param>
        private static void DeplacerCaracDansChoixCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ConsultStockParamModule> e)
        {
            // DependOn on Count and CurrentPosition makes this check re-evaluate when the
            // selection or the list size changes.
            e.CanExecute = (e.EntityView.ListeCaracDispo.Count > 0 && e.EntityView.ListeCaracDispo.CurrentItem != null);
        }

        /// <summary>Obtient la commande pour retirer une caractéristique de la liste des caractéristiques choisies.</summary>
        [DependOn("ListeCaracChoisi.Count")]
        [DependOn("ListeCaracChoisi.CurrentPosition")]
        public ViewCommand RetirerCaracDansChoixCommand { get { return GetValue(RetirerCaracDansChoixCommandProperty); } }

        /// <summary>
        /// Execution de la commande de suppression d'une caractéristique 
        /// de la liste des caractéristiques choisies.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">ViewCommandExecutedEventArgs</param>
        private static void RetirerCaracDansChoixCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultStockParamModule> e)
        {
            if (e.EntityView.ListeCaracChoisi.Count > 0 && e.EntityView.ListeCaracChoisi.CurrentItem != null)
            {
                // Both lists are put into edit mode before items are moved between them.
                e.EntityView.ListeCaracChoisi.BeginEdit();
                e.EntityView.ListeCaracDispo.BeginEdit();
                ConsultStockCaracUI caracChoisi = e.EntityView.ListeCaracChoisi.CurrentItem.Entity;

                // Déplacement de la position des caractéristiques suivantes dans la liste.
                foreach (ConsultStockCaracUIView item in (e.EntityView.ListeCaracChoisi.Where(item => item.Position > e.EntityView.ListeCaracChoisi.CurrentItem.Position)))
                {
                    item.BeginEdit();
                    item.Position = item.Position - 1;
                    item.EndEdit();
                }

                // Remove only after the shift, while CurrentItem still points at the criterion
                // being removed.
                e.EntityView.ListeCaracChoisi.RemoveCurrentItem();

                // No Position is set when a criterion returns to the available list, because that
                // list is sorted by Libelle, not by position.
                ConsultStockCaracUI caracDispo = new ConsultStockCaracUI()
                {
                    ConsultStockCritere = caracChoisi.ConsultStockCritere,
                    Libelle = caracChoisi.Libelle
                };

                // AddEntity returns the index of the new item, which is used to end its edit.
                int elt = e.EntityView.ListeCaracDispo.AddEntity(caracDispo);

                e.EntityView.ListeCaracDispo[elt].EndEdit();
            }
        }

        /// <summary>
        /// Déterminée si la commande "RetirerCaracDansChoix" peut être exécutée. 
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">ViewCommandCanExecuteEventArgs</param>
        private static void RetirerCaracDansChoixCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ConsultStockParamModule> e)
        {
            e.CanExecute = e.EntityView.ListeCaracChoisi.Count > 0 && e.EntityView.ListeCaracChoisi.CurrentItem != null;
        }

        /// <summary>Obtient la commande pour remonter une caractéristique dans la liste des caractéristiques choisies.</summary>
        [DependOn("ListeCaracChoisi.Count")]
        [DependOn("ListeCaracChoisi.CurrentPosition")]
        public ViewCommand RemonterCaracDansListeCommand { get { return GetValue(RemonterCaracDansListeCommandProperty); } }

        /// <summary>
        /// Execution de la commande de remonter d'une caractéristique 
        /// dans la liste des caractéristiques choisies.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">ViewCommandExecutedEventArgs</param>
        private static void RemonterCaracDansListeCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultStockParamModule> e)
        {
            if (e.EntityView.ListeCaracChoisi.Count > 0
                && e.EntityView.ListeCaracChoisi.CurrentItem != null
                && e.EntityView.ListeCaracChoisi.CurrentPosition > 0)
            {
                // Positionnement de la carac précédant celle qu'on souhaite remonter sur sa nouvelle position.
                ConsultStockCaracUIView caracPrecedente = e.EntityView.ListeCaracChoisi.Where(carac => carac.Position + 1 == e.EntityView.ListeCaracChoisi.CurrentItem.Position).FirstOrDefault();
                // With contiguous positions a neighbour always exists when the guard passes. If
                // none is found, nothing changes.
                if (caracPrecedente != null)
                {
                    caracPrecedente.BeginEdit();
                    caracPrecedente.Position = caracPrecedente.Position + 1;
                    caracPrecedente.EndEdit();

                    // Positionnement de la carac à remonter sur sa nouvelle position.
                    e.EntityView.ListeCaracChoisi.CurrentItem.BeginEdit();
                    e.EntityView.ListeCaracChoisi.CurrentItem.Position = e.EntityView.ListeCaracChoisi.CurrentItem.Position - 1;
                    e.EntityView.ListeCaracChoisi.CurrentItem.EndEdit();

                    // Refresh reapplies the ascending Position sort so the display follows the
                    // swap.
                    e.EntityView.ListeCaracChoisi.Refresh();
                }
            }
        }

        /// <summary>
        /// Déterminée si la commande "RemonterCaracDansListe" peut être exécutée. 
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">ViewCommandCanExecuteEventArgs</param>
        private static void RemonterCaracDansListeCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ConsultStockParamModule> e)
        {
            // Moving up is disabled for the first position (0).
            e.CanExecute = (e.EntityView.ListeCaracChoisi.Count > 0 && e.EntityView.ListeCaracChoisi.CurrentItem != null && e.EntityView.ListeCaracChoisi.CurrentItem.Position > 0);
        }

        /// <summary>Obtient la commande pour descendre une caractéristique dans la liste des caractéristiques choisies.</summary>
        [DependOn("ListeCaracChoisi.Count")]
        [DependOn("ListeCaracChoisi.CurrentPosition")]
        public ViewCommand DescendreCaracDansListeCommand { get { return GetValue(DescendreCaracDansListeCommandProperty); } }

        /// <summary>
        /// Execution de la commande de descente d'une caractéristique 
        /// dans la liste des caractéristiques choisies.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">ViewCommandExecutedEventArgs</param>
        private static void DescendreCaracDansListeCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultStockParamModule> e)
        {
            if (e.EntityView.ListeCaracChoisi.Count > 0
                && e.EntityView.ListeCaracChoisi.CurrentItem != null
                && e.EntityView.ListeCaracChoisi.CurrentPosition < e.EntityView.ListeCaracChoisi.Count - 1)
            {
                // Positionnement de la carac suivant celle qu'on souhaite descendre sur sa nouvelle position.
                ConsultStockCaracUIView caracPrecedente = e.EntityView.ListeCaracChoisi.Where(carac => carac.Position - 1 == e.EntityView.ListeCaracChoisi.CurrentItem.Position).FirstOrDefault();
                if (caracPrecedente != null)
                {
                    caracPrecedente.BeginEdit();
                    caracPrecedente.Position = caracPrecedente.Position - 1;
                    caracPrecedente.EndEdit();

                    // Positionnement de la carac à descendre sur sa nouvelle position.
                    e.EntityView.ListeCaracChoisi.CurrentItem.BeginEdit();
                    e.EntityView.ListeCaracChoisi.CurrentItem.Position = e.EntityView.ListeCaracChoisi.CurrentItem.Position + 1;
                    e.EntityView.ListeCaracChoisi.CurrentItem.EndEdit();

                    // Refresh reapplies the Position sort after the swap.
                    e.EntityView.ListeCaracChoisi.Refresh();
                }
            }
        }

        /// <summary>
        /// Déterminée si la commande "DescendreCaracDansListe" peut être exécutée. 
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">ViewCommandCanExecuteEventArgs</param>
        private static void DescendreCaracDansListeCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ConsultStockParamModule> e)
        {
            // Moving down is disabled for the last position (Count - 1).
            e.CanExecute = (e.EntityView.ListeCaracChoisi.Count > 0 
                && e.EntityView.ListeCaracChoisi.CurrentItem != null 
                && e.EntityView.ListeCaracChoisi.CurrentItem.Position < (e.EntityView.ListeCaracChoisi.Count - 1));
        }

        /// <summary>
        /// Initialise le module avec les données de la tarification permettant de rappeler les paramètres avec lesquels la recherche a été effectuée.
        /// </summary>
        /// <param name="consultStockParam">Paramétrage de la consultation.</param>
        private void InitialiserDonnees(ConsultStockParam consultStockParam)
        {
            ConsultStockParamUI consultStockParamUI = new ConsultStockParamUI();

            if (consultStockParam != null)
            {
                consultStockParamUI.ConsultStockParam = consultStockParam;
            }
            else
            {
                consultStockParamUI.ConsultStockParam = new ConsultStockParam();
            }

            BusinessResult businessResult;
            IEnumerable<CompoCodeElement> compoCode = ProduitDataProvider.CompoCodeUIService.DonnerListe(out businessResult);
            // A failing business result is raised here, before the list is read.
            ThrowBusinessResult(businessResult);

            if (compoCode != null)
            {
                foreach (CompoCodeElement element in compoCode)
                {
                    // Date elements of the code composition are never offered as sort criteria.
                    // Every other element type must be handled by
                    // TransformerCompoCodeNotionConsultStockCritere, or that method throws.
                    if (element.TypeElt != ProduitCst.CompoCodeNotion.Date)
                        consultStockParamUI.ListeCaracDispo.Add(new ConsultStockCaracUI() { ConsultStockCritere = TransformerCompoCodeNotionConsultStockCritere(element.TypeElt), Libelle = element.Libelle });
                }
            }

            // Famille is always offered. Only its label depends on whether the viticole variant is
            // active.
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                consultStockParamUI.ListeCaracDispo.Add(new ConsultStockCaracUI() { ConsultStockCritere = ConsultStockCritere.Famille, Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ConsultStockParamForm.FamilleVinAlcool") });
            else
                consultStockParamUI.ListeCaracDispo.Add(new ConsultStockCaracUI() { ConsultStockCritere = ConsultStockCritere.Famille, Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.ConsultStockParamForm.Famille") });

            // i counts only criteria actually found, so positions stay contiguous from 0 even when
            // a saved criterion is no longer available. Example: saved criteria A,X,B with X
            // unavailable give A=0, B=1.
            int i = 0;
            ConsultStockCaracUI caracCritere = null;
            // On ajoute les éléments dans la liste choisie et on les supprime de celle qui est proposée.
            foreach (var item in consultStockParamUI.ConsultStockParam.CriteresTri)
            {
                // A saved criterion with no matching available entry is dropped silently. A
                // duplicate finds nothing the second time because the first match was already
                // removed from the available list.
                caracCritere = consultStockParamUI.ListeCaracDispo.FirstOrDefault(c => { return c.ConsultStockCritere == item; });
                if (caracCritere != null)
                {
                    consultStockParamUI.ListeCaracDispo.Remove(caracCritere);
                    consultStockParamUI.ListeCaracChoisi.Add(new ConsultStockCaracUI() { ConsultStockCritere = item, Position = i++, Libelle = caracCritere.Libelle });
                }
            }

            Entity.ConsultStockParam = consultStockParamUI.ConsultStockParam;
            // With no stock unit set, quantity is used as the default.
            if (string.IsNullOrEmpty(Entity.ConsultStockParam.UniteStockId))
            {
                Entity.ConsultStockParam.UniteStockId = GestionCom.Stock.StockCst.UniteStockCode.Quantite;
            }
            // The lists are built in a detached ConsultStockParamUI first, then copied into the
            // module entity.
            Entity.ListeCaracChoisi.AddRange(consultStockParamUI.ListeCaracChoisi);
            Entity.ListeCaracDispo.AddRange(consultStockParamUI.ListeCaracDispo);

            // Notifies bindings after the entity is replaced and filled, before the sort
            // descriptions are applied.
            RaisePropertiesChanged();

            // DeferRefresh groups the clear and the add into a single refresh. The available list
            // is sorted by libellé, the chosen list by position.
            using (ListeCaracDispo.DeferRefresh())
            {
                ListeCaracDispo.SortDescriptions.Clear();
                ListeCaracDispo.SortDescriptions.Add(new SortDescription() { Direction = ListSortDirection.Ascending, PropertyName = "Libelle" });
            }
            using (ListeCaracChoisi.DeferRefresh())
            {
                ListeCaracChoisi.SortDescriptions.Clear();
                ListeCaracChoisi.SortDescriptions.Add(new SortDescription() { Direction = ListSortDirection.Ascending, PropertyName = "Position" });
            }
            // The width is taken only from a supplied setting. With null, the current value (75 by
            // default) is kept.
            if (consultStockParam != null)
                this.LargeurColonnes = consultStockParam.LargeurColonnes;
        }

        /// <summary>
        /// Permet d'affecter le paramétrage searchStockParamAffectation
        /// </summary>
        /// <param name="consultStockParam">Paramétrage sélectionné</param>
        public void AffecterParametre(ConsultStockParam consultStockParam)
        {
            // Affectations du paramétrage dans le module
            InitialiserDonnees(consultStockParam);
        }

        /// <summary>
        /// Validation du paramétrage : contrôle des critères de tri et report des caractéristiques choisies dans le paramétrage.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EntityInstancePropertyValidatingEventArgs</param>
        private static void ConsultStockParamUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ConsultStockParamUI, ConsultStockParamModule> e)
        {
            // At least one sort criterion is required, except in the cuve variant, where an empty
            // selection is accepted.
            if (!UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve && e.EntityView.Entity.ListeCaracChoisi.Count == 0)
            {
                e.BusinessResult.Violations.Add(BusinessErrorKindsGestionCom.ConsultStockParam.CritereTriObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.ConsultStockParam.CritereTriObligatoire);
            }

            // The chosen criteria are written back only when no violation was recorded, so a
            // failed validation leaves CriteresTri untouched.
            if (e.BusinessResult.IsSuccess)
            {
                // Affectation de la liste des carac dans le paramétrage
                e.EntityView.ConsultStockParam.Entity.CriteresTri.Clear();
                // Criteria are stored in Position order, not in view order, so the saved order
                // matches what the user arranged.
                foreach (ConsultStockCaracUIView carac in e.EntityView.ListeCaracChoisi.OrderBy(c => c.Position))
                {
                    e.EntityView.ConsultStockParam.Entity.CriteresTri.Add(carac.Entity.ConsultStockCritere);
                }
                // The width is copied here as well, so the saved setting reflects the latest
                // value.
                e.EntityView.ConsultStockParam.Entity.LargeurColonnes = e.EntityView.LargeurColonnes;
            }
        }

        /// <summary>Enregistre les paramétrages.</summary>
        /// <returns>True si sauvegarde OK, sinon False.</returns>
        public bool Sauver()
        {
            // When saving is not requested, the call reports success without contacting the
            // service.
            if (SauverParametrage)
            {
                BusinessResult businessResult;
                ServiceProviderHelper<IParamStockService>.Instance.SauverConsultStockParam(Entity.ConsultStockParam, out businessResult);

                if (!businessResult.IsSuccess)
                {
                    // ThrowBusinessResult is called first. Return false is reached only if that
                    // call returns without throwing.
                    ThrowBusinessResult(businessResult);
                    return false;
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Méthode permettant la transformation d'un CompoCodeNotion en ConsultStockCritere.
        /// </summary>
        /// <param name="notion">Le CompoCodeNotion à transformer.</param>
        /// <returns>Le ConsultStockCritere correspondant.</returns>
        private static ConsultStockCritere TransformerCompoCodeNotionConsultStockCritere(ProduitCst.CompoCodeNotion notion)
        {
            switch (notion)
            {
                case ProduitCst.CompoCodeNotion.PremierDescriptif:
                    return ConsultStockCritere.PremierDescriptif;
                case ProduitCst.CompoCodeNotion.DeuxiemeDescriptif:
                    return ConsultStockCritere.DeuxiemeDescriptif;
                case ProduitCst.CompoCodeNotion.TroisiemeDescriptif:
                    return ConsultStockCritere.TroisiemeDescriptif;
                case ProduitCst.CompoCodeNotion.PremiereCaracteristique:
                    return ConsultStockCritere.PremiereCaracteristique;
                case ProduitCst.CompoCodeNotion.DeuxiemeCaracteristique:
                    return ConsultStockCritere.DeuxiemeCaracteristique;
                case ProduitCst.CompoCodeNotion.TroisiemeCaracteristique:
                    return ConsultStockCritere.TroisiemeCaracteristique;
                case ProduitCst.CompoCodeNotion.QuatriemeCaracteristique:
                    return ConsultStockCritere.QuatriemeCaracteristique;
                case ProduitCst.CompoCodeNotion.CinquiemeCaracteristique:
                    return ConsultStockCritere.CinquiemeCaracteristique;
                case ProduitCst.CompoCodeNotion.CategorieSaisie:
                    return ConsultStockCritere.CategorieSaisie;
                case ProduitCst.CompoCodeNotion.Chrono:
                    return ConsultStockCritere.Chrono;
                case ProduitCst.CompoCodeNotion.Annee:
                    return ConsultStockCritere.Annee;
                case ProduitCst.CompoCodeNotion.Section:
                    return ConsultStockCritere.Section;
                case ProduitCst.CompoCodeNotion.Lot:
                    return ConsultStockCritere.Lot;
                default:
                    // Any notion without a matching critère aborts InitialiserDonnees, since this
                    // method is called for every non-Date element.
                    throw new System.Exception("CompoCodeNotion is not associed with ConsultStockCritere");
            }
        }

        /// <summary>
        /// Instance property whose Validating event carries the sort criterion check.
        /// </summary>
        public static readonly EntityInstanceProperty<ConsultStockParamUI, ConsultStockParamModule> ConsultStockParamUIViewInstance = new EntityInstanceProperty<ConsultStockParamUI, ConsultStockParamModule>();

        /// <summary>Paramétrage de la consultation.</summary>
        public static readonly EntityReferenceProperty<ConsultStockParamUI, ConsultStockParamModule, ConsultStockParam, ConsultStockParamView> ConsultStockParamProperty = new EntityReferenceProperty<ConsultStockParamUI, ConsultStockParamModule, ConsultStockParam, ConsultStockParamView>("ConsultStockParam");

        /// <summary>
        /// Liste des caractéristiques disponibles pour le paramétrage de la consultation.
        /// </summary>
        public static readonly EntityListProperty<ConsultStockParamUI, ConsultStockParamModule, ConsultStockCaracUI, ConsultStockCaracUIView> ListeCaracDispoProperty = new EntityListProperty<ConsultStockParamUI, ConsultStockParamModule, ConsultStockCaracUI, ConsultStockCaracUIView>("ListeCaracDispo");

        /// <summary>
        /// Liste des caractéristiques que l'utilisateur a retenu pour le 
        /// paramétrage de la consultation de stock.
        /// </summary>
        public static readonly EntityListProperty<ConsultStockParamUI, ConsultStockParamModule, ConsultStockCaracUI, ConsultStockCaracUIView> ListeCaracChoisiProperty = new EntityListProperty<ConsultStockParamUI, ConsultStockParamModule, ConsultStockCaracUI, ConsultStockCaracUIView>("ListeCaracChoisi");

        /// <summary>Sauvegarder les paramètres.</summary>
        public static readonly ViewValueProperty<ConsultStockParamUI, ConsultStockParamModule, bool> SauverParametrageProperty = new ViewValueProperty<ConsultStockParamUI, ConsultStockParamModule, bool>("SauverParametrage", true);

        /// <summary>
        /// Each command is bound to its Execute and CanExecute handlers defined above.
        /// </summary>
        public static readonly ViewBase<ConsultStockParamUI>.ViewCommandProperty<ConsultStockParamModule> DeplacerCaracDansChoixCommandProperty = new ViewCommandProperty<ConsultStockParamModule>("DeplacerCaracDansChoixCommand", new EventHandler<ViewCommandExecutedEventArgs<ConsultStockParamModule>>(DeplacerCaracDansChoixCommandProperty_Execute), new EventHandler<ViewCommandCanExecuteEventArgs<ConsultStockParamModule>>(DeplacerCaracDansChoixCommandProperty_CanExecute));
        public static readonly ViewBase<ConsultStockParamUI>.ViewCommandProperty<ConsultStockParamModule> RetirerCaracDansChoixCommandProperty = new ViewCommandProperty<ConsultStockParamModule>("RetirerCaracDansChoixCommand", new EventHandler<ViewCommandExecutedEventArgs<ConsultStockParamModule>>(RetirerCaracDansChoixCommandProperty_Execute), new EventHandler<ViewCommandCanExecuteEventArgs<ConsultStockParamModule>>(RetirerCaracDansChoixCommandProperty_CanExecute));
        public static readonly ViewBase<ConsultStockParamUI>.ViewCommandProperty<ConsultStockParamModule> RemonterCaracDansListeCommandProperty = new ViewCommandProperty<ConsultStockParamModule>("RemonterCaracDansListeCommand", new EventHandler<ViewCommandExecutedEventArgs<ConsultStockParamModule>>(RemonterCaracDansListeCommandProperty_Execute), new EventHandler<ViewCommandCanExecuteEventArgs<ConsultStockParamModule>>(RemonterCaracDansListeCommandProperty_CanExecute));
        public static readonly ViewBase<ConsultStockParamUI>.ViewCommandProperty<ConsultStockParamModule> DescendreCaracDansListeCommandProperty = new ViewCommandProperty<ConsultStockParamModule>("DescendreCaracDansListeCommand", new EventHandler<ViewCommandExecutedEventArgs<ConsultStockParamModule>>(DescendreCaracDansListeCommandProperty_Execute), new EventHandler<ViewCommandCanExecuteEventArgs<ConsultStockParamModule>>(DescendreCaracDansListeCommandProperty_CanExecute));
    }
}
