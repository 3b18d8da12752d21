// Missing from the first commit, written from its callers (the screens of part 015 that keep a window state: shipment
// selection, freight optimisation, planning dashboards, communication campaigns, works lists and lookups of customers
// and suppliers). The states are the window's EtatFenetre rows, read and written through the hosted
// IEtatFenetreService (part 002); the screen gives and reads the entries through the events.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Keeps the state of a window (its entries and, but for <see cref="EtatFenetreContenuSauvegarde.ParametreCriteres"/>,
    /// its layout) as an <see cref="EtatFenetre"/>: loads it when the window shows the module, stores it when the user
    /// saves the filter, and, for the modes other than <see cref="EtatFenetreModeSauvegarde.Filtre"/>, when the window
    /// hands over its layout on close (always for <see cref="EtatFenetreModeSauvegarde.DernierEtatSauvegarde"/>, else when
    /// edited or forced). Chosen (no file shows how the states are told apart): the criterion gives the state's Code,
    /// the user and machine for UtilisateurPoste/UtilisateurPC, the user for Repartition, none otherwise.
    /// </summary>
    public class EtatFenetreManager
    {
        public EtatFenetreManager(object module, CommonCst.Fenetre fenetre, EtatFenetreModeSauvegarde modeSauvegarde, EtatFenetreContenuSauvegarde contenuSauvegarde, EtatFenetreCritere critere)
        {
            Module = module;
            Fenetre = fenetre;
            ModeSauvegarde = modeSauvegarde;
            ContenuSauvegarde = contenuSauvegarde;
            Critere = critere;
            ChargerFiltreParDefaut = true;

            ModuleManager manager = ModuleManager.De(module);
            if (manager != null)
            {
                manager.LoadFormatState += (s, e) => ChargerEtat();
                manager.SaveFormatState += (s, e) =>
                {
                    if (EstSauveALaFermeture)
                    {
                        SauverFiltre();
                    }
                };
            }
        }

        #region Events

        /// <summary>Gives the entries of a window that has no stored state.</summary>
        public event EventHandler<EtatFenetreEventArgs> InitialiserFiltre;

        /// <summary>Gives the entries to store.</summary>
        public event EventHandler<EtatFenetreEventArgs> RenseignerDictionnaireSaisies;

        /// <summary>Hands over the entries of the state loaded.</summary>
        public event EventHandler<EtatFenetreEventArgs> ApresChargementFiltre;

        /// <summary>Raised once the window's filter has been cleared.</summary>
        public event EventHandler<EtatFenetreEventArgs> ApresEffacementFiltre;

        /// <summary>Gives the layout to store.</summary>
        public event EventHandler<EtatFenetreFormatStateEventArgs> SaveFormatState;

        /// <summary>Hands over the layout of the state loaded.</summary>
        public event EventHandler<EtatFenetreFormatStateEventArgs> LoadFormatState;

        /// <summary>Raised when the state loaded has no layout.</summary>
        public event EventHandler LoadDefaultFormatState;

        /// <summary>Raised when the window has no stored state.</summary>
        public event EventHandler LoadDefaultFilterValues;

        #endregion

        #region Properties

        /// <summary>The module whose window state is kept (the sender of the events).</summary>
        public object Module { get; private set; }

        public CommonCst.Fenetre Fenetre { get; private set; }

        public EtatFenetreModeSauvegarde ModeSauvegarde { get; private set; }

        public EtatFenetreContenuSauvegarde ContenuSauvegarde { get; private set; }

        public EtatFenetreCritere Critere { get; private set; }

        /// <summary>The stored state shown (null: none).</summary>
        public Guid? EtatFenetreId { get; set; }

        /// <summary>Whether the window's default state is loaded when no state is chosen (true unless set).</summary>
        public bool ChargerFiltreParDefaut { get; set; }

        /// <summary>Whether the entries changed since the state was loaded or stored.</summary>
        public bool EstEditeFiltre { get; set; }

        /// <summary>Whether the state is stored each time the window closes, edited or not.</summary>
        public bool FormatStateModeSystematic { get; private set; }

        /// <summary>The code of the states of this window for the criterion.</summary>
        public string Code
        {
            get
            {
                if ((Critere & (EtatFenetreCritere.UtilisateurPoste | EtatFenetreCritere.UtilisateurPC)) != 0)
                {
                    return Environment.UserName + "@" + Environment.MachineName;
                }
                if ((Critere & EtatFenetreCritere.Repartition) != 0)
                {
                    return Environment.UserName;
                }
                return string.Empty;
            }
        }

        private bool AvecFormatVisuel
        {
            get { return ContenuSauvegarde != EtatFenetreContenuSauvegarde.ParametreCriteres; }
        }

        private bool EstSauveALaFermeture
        {
            get
            {
                switch (ModeSauvegarde)
                {
                    case EtatFenetreModeSauvegarde.Filtre:
                        return false;
                    case EtatFenetreModeSauvegarde.DernierEtatSauvegarde:
                        return true;
                    default:
                        return EstEditeFiltre || FormatStateModeSystematic;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>The state is stored each time the window closes.</summary>
        public void ForcerFormatStateModeSystematic()
        {
            FormatStateModeSystematic = true;
        }

        /// <summary>A window kept in cache and shown again starts from its default state.</summary>
        public void ReinitialiserFormeEnCache()
        {
            EtatFenetreId = null;
            EstEditeFiltre = false;
        }

        /// <summary>
        /// Loads the state chosen, else (unless <see cref="ChargerFiltreParDefaut"/> is false) the window's default one
        /// for the criterion's code; a window with none takes its initial entries and default layout.
        /// </summary>
        public void ChargerEtat()
        {
            if (EtatFenetreId.HasValue)
            {
                ChargerFiltre(EtatFenetreId.Value);
                return;
            }
            if (!ChargerFiltreParDefaut)
            {
                return;
            }
            BusinessResult br;
            List<EtatFenetre> etats = EtatsDeLaFenetre(out br);
            if (!Verifier(br))
            {
                return;
            }
            EtatFenetre etat = etats.FirstOrDefault(e => e.EstParDefaut) ?? etats.FirstOrDefault();
            if (etat != null)
            {
                Appliquer(etat);
                return;
            }
            var initial = new EtatFenetreEventArgs(new Dictionary<string, string>());
            InitialiserFiltre?.Invoke(Module, initial);
            if (initial.DictionnaireSaisie.Count > 0)
            {
                ApresChargementFiltre?.Invoke(Module, initial);
            }
            LoadDefaultFilterValues?.Invoke(Module, EventArgs.Empty);
            if (AvecFormatVisuel)
            {
                LoadDefaultFormatState?.Invoke(Module, EventArgs.Empty);
            }
            EstEditeFiltre = false;
        }

        /// <summary>Loads the stored state of this id; false when it cannot be read or is not stored.</summary>
        public bool ChargerFiltre(Guid id)
        {
            BusinessResult br;
            EtatFenetre etat = ObjectContext.Resolve(EtatFenetreUIService.DefaultDescription).DonnerElement(id, out br);
            if (!Verifier(br) || etat == null)
            {
                EtatFenetreId = null;
                return false;
            }
            Appliquer(etat);
            return true;
        }

        /// <summary>
        /// Stores the window's state: the one shown, or (outside the Filtre mode) the one of the window for the
        /// criterion's code, else a new one (the window's default when it has none). Sets <see cref="EtatFenetreId"/>
        /// to it once stored; leaves it as it was when the store fails.
        /// </summary>
        public void SauverFiltre()
        {
            var saisies = new EtatFenetreEventArgs(new Dictionary<string, string>());
            RenseignerDictionnaireSaisies?.Invoke(Module, saisies);

            BusinessResult br;
            EtatFenetre existant = null;
            if (EtatFenetreId.HasValue)
            {
                existant = ObjectContext.Resolve(EtatFenetreUIService.DefaultDescription).DonnerElement(EtatFenetreId.Value, out br);
                if (!Verifier(br))
                {
                    return;
                }
            }
            bool estParDefaut = existant != null && existant.EstParDefaut;
            if (existant == null)
            {
                List<EtatFenetre> etats = EtatsDeLaFenetre(out br);
                if (!Verifier(br))
                {
                    return;
                }
                if (ModeSauvegarde != EtatFenetreModeSauvegarde.Filtre)
                {
                    existant = etats.FirstOrDefault(e => e.EstParDefaut) ?? etats.FirstOrDefault();
                }
                estParDefaut = existant != null ? existant.EstParDefaut : !etats.Any(e => e.EstParDefaut);
            }

            var etat = new EtatFenetre
            {
                Id = existant != null ? existant.Id : Guid.NewGuid(),
                FenetreId = Fenetre,
                SocieteId = existant != null ? existant.SocieteId : null,
                Libelle = existant != null ? existant.Libelle : null,
                Code = existant != null ? existant.Code : Code,
                EstParDefaut = estParDefaut,
                ZoneDeSaisie = saisies.DictionnaireSaisie,
                FormatVisuel = existant != null ? existant.FormatVisuel : null,
            };
            if (AvecFormatVisuel)
            {
                var format = new EtatFenetreFormatStateEventArgs(new MainFormatState());
                SaveFormatState?.Invoke(Module, format);
                etat.FormatVisuel = format.FormatState;
            }

            br = new BusinessResult();
            ServiceProviderHelper<IEtatFenetreService>.Instance.SauverEtatFenetreMultiple(etat, ref br);
            if (!Verifier(br))
            {
                return;
            }
            ObjectContext.Resolve(EtatFenetreUIService.DefaultDescription).ModifierElement(etat);
            EtatFenetreId = etat.Id;
            EstEditeFiltre = false;
        }

        /// <summary>Clears the filter shown: no stored state is chosen any more.</summary>
        public void EffacerFiltre()
        {
            EtatFenetreId = null;
            EstEditeFiltre = false;
            ApresEffacementFiltre?.Invoke(Module, new EtatFenetreEventArgs(new Dictionary<string, string>()));
        }

        private void Appliquer(EtatFenetre etat)
        {
            EtatFenetreId = etat.Id;
            var saisies = new EtatFenetreEventArgs(etat.ZoneDeSaisie == null ? new Dictionary<string, string>() : new Dictionary<string, string>(etat.ZoneDeSaisie));
            ApresChargementFiltre?.Invoke(Module, saisies);
            if (AvecFormatVisuel)
            {
                if (etat.FormatVisuel != null)
                {
                    LoadFormatState?.Invoke(Module, new EtatFenetreFormatStateEventArgs(etat.FormatVisuel));
                }
                else
                {
                    LoadDefaultFormatState?.Invoke(Module, EventArgs.Empty);
                }
            }
            EstEditeFiltre = false;
        }

        /// <summary>The stored states of the window for the criterion's code.</summary>
        private List<EtatFenetre> EtatsDeLaFenetre(out BusinessResult br)
        {
            List<EtatFenetre> etats = ServiceProviderHelper<IEtatFenetreService>.Instance.ChargerListeSimpleEtatFenetre(Fenetre, out br);
            if (br == null)
            {
                br = new BusinessResult();
            }
            string code = Code;
            return etats == null
                ? new List<EtatFenetre>()
                : etats.Where(e => string.Equals(e.Code ?? string.Empty, code, StringComparison.Ordinal)).ToList();
        }

        /// <summary>Shows the errors through the module when it can; true when there are none.</summary>
        private bool Verifier(BusinessResult br)
        {
            if (br == null || br.IsSuccess)
            {
                return true;
            }
            var module = Module as IUIModule;
            if (module != null)
            {
                module.CheckBusinessResult(br);
            }
            return false;
        }

        #endregion
    }
}
