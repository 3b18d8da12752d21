using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>Marks a code/label form's constructor: ChargementManuel, the form loads its list itself (once its parameter is known).</summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Class)]
    public sealed class SaisieCodeLibelleFormAttribute : Attribute
    {
        public bool ChargementManuel { get; set; }
    }

    /// <summary>The module of a code/label form: the table's context, the parent key and the code/label list.</summary>
    public class SaisieCodeLibelleModule : UIModuleBase<ListOfEntities<CodeLibelle>, UIListModuleManager>
    {
        public SaisieCodeLibelleModule()
        {
            Manager = new UIListModuleManager(this);
            CodesLibelles = new ObservableCollection<CodeLibelle>();
            Contexte = new CodeLibelleContexte
            {
                CodeDescription = new DescriptionChampCodeLibelle { NomChamp = "Code" },
                LibelleDescription = new DescriptionChampCodeLibelle { NomChamp = "Libelle" },
                CouleurDescription = new DescriptionChampCodeLibelle { NomChamp = "Couleur" },
                OrdreDescritpion = new DescriptionChampCodeLibelle { NomChamp = "Ordre" },
                VisibiliteDescription = new DescriptionChampCodeLibelle { NomChamp = "Visibilite" },
                DonneeSystemeIdDescription = new DescriptionChampCodeLibelle { NomChamp = "DonneeSystemeId" },
                TypeDescription = new DescriptionChampCodeLibelle(),
            };
        }

        /// <summary>The table edited and its fields' rules.</summary>
        public CodeLibelleContexte Contexte { get; private set; }

        /// <summary>The code/label the edited list belongs to (the form's parameter), if any.</summary>
        public CodeLibelle Cle { get; private set; }

        public ObservableCollection<CodeLibelle> CodesLibelles { get; private set; }

        public void InitialiserCle(CodeLibelle cle)
        {
            Cle = cle;
        }
    }

    /// <summary>
    /// Base of the forms that edit a code/label table: the subclass describes the table (InitialiserContexte), gives
    /// the title, may build the visual once (InitialiserVisuel), and empties the caches of the list once saved.
    /// The list loads when the form is shown, unless the constructor is marked ChargementManuel.
    /// </summary>
    public abstract partial class SaisieCodeLibelleFormBase : UIFormGC
    {
        private bool _visuelInitialise;

        protected SaisieCodeLibelleFormBase()
        {
            Module = new SaisieCodeLibelleModule();
            InitialiserContexte(Module.Contexte);
            InternalModule = Module;
            Module.Manager.AfterSaveExecuted += (s, e) => ViderCachesCodesLibelles();
            Loaded += SaisieCodeLibelleFormBase_Loaded;
        }

        public SaisieCodeLibelleModule Module { get; private set; }

        protected abstract string TitreFenetre { get; }

        /// <summary>Empties the caches of the codes/labels edited, so the other screens read them again.</summary>
        public abstract void ViderCachesCodesLibelles();

        /// <summary>Describes the table edited and its fields.</summary>
        public virtual void InitialiserContexte(CodeLibelleContexte contexte) { }

        /// <summary>Builds the form's visual, once, when first shown.</summary>
        protected virtual void InitialiserVisuel() { }

        private bool ChargementManuel
        {
            get
            {
                ConstructorInfo constructeur = GetType().GetConstructor(Type.EmptyTypes);
                var attribut = constructeur == null ? null : constructeur.GetCustomAttribute<SaisieCodeLibelleFormAttribute>();
                return attribut != null && attribut.ChargementManuel;
            }
        }

        private void SaisieCodeLibelleFormBase_Loaded(object sender, RoutedEventArgs e)
        {
            if (_visuelInitialise) return;
            _visuelInitialise = true;
            if (!string.IsNullOrEmpty(TitreFenetre)) Title = TitreFenetre;
            InitialiserVisuel();
            if (!ChargementManuel) Module.Manager.LoadExecutedDefault(Module);
        }
    }

    /// <summary>The code/label grid of a code/label form: the columns its module's context makes editable.</summary>
    public partial class CodeLibelleControl : UserControl
    {
        public CodeLibelleControl()
        {
            DataContextChanged += (s, e) => Construire(e.NewValue as SaisieCodeLibelleModule);
        }

        private void Construire(SaisieCodeLibelleModule module)
        {
            if (module == null) { Content = null; return; }
            var grille = new DataGrid { AutoGenerateColumns = false, ItemsSource = module.CodesLibelles, CanUserAddRows = true, CanUserDeleteRows = true };
            foreach (var champ in new[] { module.Contexte.CodeDescription, module.Contexte.LibelleDescription })
            {
                if (!champ.EstSaisissable && !champ.EstObligatoire && champ != module.Contexte.LibelleDescription) continue;
                grille.Columns.Add(new DataGridTextColumn { Header = champ.NomChamp, Binding = new Binding(champ.NomChamp), IsReadOnly = !champ.EstSaisissable });
            }
            Content = grille;
        }
    }
}
