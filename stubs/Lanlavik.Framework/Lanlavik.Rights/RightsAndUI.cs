// Stand-in for the maker's framework (Lanlavik, Lanlavik.Rights, Lanlavik.Windows*): the rights of
// the application's functions, the application's resource strings, and the dialogs that show
// messages, business violations, lookups and forms (Windows Forms message boxes here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Rights
{
    public enum RightType
    {
        None,
        Read,
        Allow,
        // The GC's rights load (FunctionManagerHelper.MiseAJourFonction) writes a granted function as Activation, and the
        // rights checks (DroitsRules.PossedeDroit) read a granted one as Allow: one right under two names.
        Activation = Allow,
        // The names the screens give the same rights (a screen element's right: hidden, read-only or writable).
        NoAccess = None,
        NotAccessible = None,
        Hidden = None,
        Invisible = None,
        ReadOnly = Read,
        ReadWrite = Allow,
        Write = Allow,
        NotReadOnly = Allow,
        ModificationAccess = Allow,
        Both = Allow,
        Accessible = Allow,
        NonModifiable = Read,
        // Names the stock and product rules give the same rights.
        Modify = Allow,
        // (the palletisation entry) the same right under another name
        Edit = Allow,
        Mandatory = Allow,
        FullAccess = Allow,
        // Names the GestionCom screens (stock, documents, expeditions, products) give the same rights.
        Writable = Allow, WritingAllowed = Allow, Editable = Allow, Modifiable = Allow, Updatable = Allow, Update = Allow,
        Alter = Allow, Normal = Allow, Full = Allow, FULL = Allow,
        Ghosted = Read, Viewable = Read, READ = Read,
        HIDDEN = None,
        // Name the stock consultation gives a hidden element (as Hidden).
        Forbidden = None,
        Writing = Allow, NotVisible = None, DisabledAndReadonly = Read,
        // names the shipment screens give the same rights: an input field, a shown-only field, a greyed one
        Input = Allow, Output = Read, Disabled = Read,
        // names the shipment's discount spreading and mixing views give the same rights
        readOnly = Read, modification = Allow, Display = Read,
        // named by callers; no file shows its code
        Undetermined = 4,
        // named by callers; no file shows its code
        Enabled = 5, UpdateAllow = 6, Modification = 7, Lecture = 8, Masquage = 9, Check = 10, Hide = 11,
        // named by callers; no file shows its code
        DependingOnUI = 12,
        // Names the GestionCom rights module gives the same rights.
        Crud = Allow, NoRight = None,
        // named by the customer/supplier record (015): a hidden element, as Hidden
        Masquee = None,
        // named by the till's quick catalogue: its filters shown but not usable while a product sheet is open (as Disabled)
        Blocked = Read,
        // named by the customer record's module, the right its code takes once the customer is saved, as Enabled
        E = Enabled,
        // Names the till screens give the same rights.
        Consult = Read, RightRead = Read, Denied = None,
        // named by callers; no file shows its code (full rights on a function, above read-write)
        RWDPUnrestricted = 13,
        // named by callers; no file shows its code: the right not yet known, as Undetermined
        Undefined = Undetermined,
        // names the oenological-product movement entry gives a hidden input and a writable one
        InputHidden = None, Edition = Allow,
        // named by the till settings: an element hidden with its container, as Hidden
        HiddenViaContainer = None,
        // named by the till's Z report: a shown, read-only element and a writable one
        ReadEnable = Read, ReadWriteEnable = Allow,
        // Names the GRC screens give the same rights.
        ReadAndWrite = Allow, Allowed = Allow,
        // Name the contacts of a customer/supplier give the same right (a field or entry allowed).
        Authorized = Allow,
        // Names the vintage settings and the customer/supplier record give the same rights: a shown-only line, a line being
        // created, a greyed field, a read-only one and full rights.
        Consultation = Read, Create = Allow, Disable = Read, LectureSeule = Read, FullAcces = Allow,
        // named by callers (the mailing's word-processor settings: the path of another word processor, entered by the user)
        Interactive = Allow,
        // named by callers (the till document list: too many results); no file shows its code
        Warning = 14,
        // named by callers; no file shows its code
        Acces = 15,
        // Names the connector and import screens give the same rights: a required or shown field, a masked one, a greyed button.
        Required = Allow, Visible = Allow, All = Allow, Masked = None, Verification = Read,
        // Names the third-party record menus give a node's right (shown read-only; Visible above); CreationOnly (shown
        // only while a record is created) is named by callers, no file shows its code.
        ViewOnly = Read, CreationOnly = 16,
        // Names the till's payment screen gives the rights of its parts: one in use (Standard), one set aside, hidden (Lache, DefinitelyNothing).
        Standard = Allow, Lache = None, DefinitelyNothing = None,
        // Names the DRM print screen gives: full rights, an editable element (Edit above), and the right granted on this computer only
        Admin = Allow, Computer = 17,
        // Name the invoicing company screen (015) gives an editable field (as Allow).
        FullControl = Allow,
        // Names the inventory's stock valuation window gives its gauge line's right: shown while the valuation runs, else none.
        AccessFull = Allow, Nothing = None,
        // Name the wine/alcohol record gives a hidden element (its visibility tests it against Collapsed).
        NonDefini = None,
        // Name the unbottling entry gives a shown-only field.
        Readable = Read,
        // Name the unbottling entry gives a read-only field.
        Readonly = Read,
        // Name the saleable-stock transfer gives a writable field that may stay empty (Required above).
        Optional = Allow,
        // Names the declassification entry gives: its taxation element allowed or forbidden, a hidden field.
        Autorise = Allow, Interdit = None, Collapsed = None,
        // Name the dressing entry gives a locked element (its navigator while entered from a bottling, a price it may not change): shown, not editable.
        Lock = Read,
        // Names the regional settings' checks give the Interpro code's box: to be entered, or shown only.
        MandatoryTextBox = Allow, ReadOnlyTextBox = Read,
        // Names the DRM help print (015's AideDRMAvanceeModule, ImpressionAideDRMDematUIView) gives the two states it switches a
        // field between: writable (update, as Edit) and closed to input (Close, allDefined: shown read-only).
        update = Allow, Close = Read, allDefined = Read,
        // Names the manufacturing-order and bottling entries give: an element enabled (writable), and one shown only.
        Enable = Allow, View = Read,
        // Names the inventory entry gives: a field the user may change (Modulation, VuEtAJour), a forced one, an unavailable one.
        Modulation = Allow, VuEtAJour = Allow, Forced = Allow, Unavailable = None,
        // Names the Spanish register export gives its edition choice's right: shown and writable for a definitive edition,
        // else shown only (as Read).
        Show = Allow, Security = Read,
        // names the re-entry entry gives the same rights: a read-only field, a hidden one
        EnLecture = Read, Masque = None,
        // name the sugar melt entry gives a hidden element
        Cache = None,
        // Names the product family entries give: an element shown (Active); the family's right while it is created
        // (RightCreate, writable) and once it is saved or loaded (RightModify: its code is then shown only, a chosen value).
        Active = Allow, RightCreate = Allow, RightModify = Read,
        // named by the family tasting entry (015): a writable element, as Allow
        Writeable = Allow,
        // names the shipment screens give: an element allowed or denied (Accept/Deny), a command shown but not enabled (Available), one not available (NotAvailable)
        Accept = Allow, Deny = None, Available = Read, NotAvailable = None,
        // named by the miscellaneous movements entry (015): an element made writable whatever else decides, as Allow
        ForcedEnabled = Allow,
        // named by the till ticket: an element shown and usable (its company choice, its product code), as Allow
        Selected = Allow, UpdatableRight = Allow,
        // (the CRM planning dashboard's advanced filter) parameters that can be chosen but not defined: read
        Selectable = Read,
        // named by the third-party families' entry (015): its code's right once the family is saved or loaded (a new one
        // takes Modification); no file shows its code
        ModificationCreation = 18,
    }

    // Lanlavik.Rights, as every file that names it opens (the rules of part 013 open only this one).
    public partial class Function
    {
        public string Id { get; set; }
        public RightType RightType { get; set; }
        public string Label { get; set; }
    }
}

namespace Lanlavik.Windows.Rights
{
    using Lanlavik.Rights;

    /// <summary>The application's functions (menu entries, actions) and the right given on each.</summary>
    public partial class FunctionManager
    {
        private static readonly FunctionManager _instance = new FunctionManager();
        private readonly Dictionary<string, Function> _functions = new Dictionary<string, Function>();

        public static FunctionManager Instance
        {
            get { return _instance; }
        }

        public bool ContainFunction(string id)
        {
            lock (_functions)
            {
                return id != null && _functions.ContainsKey(id);
            }
        }

        public Function GetFunction(string id)
        {
            lock (_functions)
            {
                Function function;
                return id != null && _functions.TryGetValue(id, out function) ? function : null;
            }
        }

        public void AddFunction(Function function)
        {
            Requires.NotNull(function, "function");
            lock (_functions)
            {
                _functions[function.Id] = function;
            }
        }

        public void Clear()
        {
            lock (_functions)
            {
                _functions.Clear();
            }
        }
    }
}

namespace Lanlavik.Windows
{
    public enum DialogResult
    {
        None,
        // named by the product import wizard, which reads it as a form's result before any button answered it (None)
        Close = None,
        OK,
        Cancel,
        Abort,
        Retry,
        Ignore,
        Yes,
        No,
        // The same result as OK, under the spelling most files use.
        Ok = OK,
        // No file shows its code (numbered after No: after the alias above it would take Cancel's).
        Send = 8,
        // named by callers; no file shows its code
        Response1, Continue, Reimport, Button1, Button2, Button3,
        // named by callers; no file shows its code
        WindowAlreadyOpen,
        Accept,
        // named by callers; no file shows its code
        Reset,
        // named by callers (the till-settings help's custom button); no file shows its code
        Custom5,
        // named by the till settings, which read the same custom button (OuvrirModaleAideUtilisateurOkEtCustomUn) under this name
        Custom1 = Custom5,
        // named by the till's cash-movement entry, which reads the same custom button (OuvrirModaleAideUtilisateurOkEtCustomUn) under this name
        CustomOne = Custom5,
        // The same result as Cancel, under the name the third-party lookups use.
        Annuler = Cancel,
        // named by callers (the Spanish register exports): the same result as OK
        Valid = OK,
        // named by the stock consultation's interop, which reads the consultation's confirmation (OK) under this name
        Submit = OK,
        // named by the customer and supplier lookups (015), which read the advanced filter dialog's confirmation (OK) under this name
        ValidateOk = OK,
        // names the inventory entry reads: a line form validated (OK), closed after it created lines, and the custom button of a message
        Validated = OK,
        Closed = 100,
        Custom = 101,
        // named by callers (the regional settings: the details window closed by its save button); no file shows its code
        Valider = 19,
        // named by the till's scales status window (OuvertureDepuisTPV): a virtual scale plugged in, the scale and display
        // accepted (Ok), or refused (Cancel); no file shows their codes
        BalanceVirtuelle = 20,
        AfficheurBalanceOk = 21,
        AfficheurBalancePasOk = 22,
        // named by the quantity-discount wizard: its result when cancelled (the caller tells it from OK); no file shows its code
        OK_CANCEL = 102,
        // named by the cellar register (SaisieRegistreCaveModule): the result of the old months' closing dialog when it
        // closed months; no file shows its code
        Strong = 23,
        // named by the till's mail dialog (SaisieEnvoiMailDocumentTPVForm): its print button's result; no file shows its code
        AdvancedCommand = 24,
        // named by the till's dialogs (the global quantity update, the customer entry, the advanced line entry): their validation, as OK
        Validate = OK,
    }

    /// <summary>The user's rights, read again once invalidated.</summary>
    public partial class DroitManager
    {
        private static readonly DroitManager _instance = new DroitManager();

        public static DroitManager Instance
        {
            get { return _instance; }
        }

        /// <summary>Forgets the rights given to the functions, until they are given again.</summary>
        public void InvaliderDonnees()
        {
            Lanlavik.Windows.Rights.FunctionManager.Instance.Clear();
        }
    }

    // Internal: the non-WPF parts (001) see it; the WPF parts see IW.Windows's (stubs/IW.Windows/Lanlavik.Windows/DialogBox.cs).
    internal static partial class DialogBox
    {
        public static void Warning(string message)
        {
            System.Windows.Forms.MessageBox.Show(message, null, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }
    }

    /// <summary>A proxy that opens a form of a UI library, found by its type name.</summary>
    public abstract partial class UIFormProxyBase
    {
        /// <summary>The form's assembly-qualified type name.</summary>
        protected abstract string FormTypeName { get; }

        /// <summary>Builds the form with these arguments, shows it modally and gives its result.</summary>
        public override object ShowDialog(params object[] arguments)
        {
            var formType = Type.GetType(FormTypeName, false);
            if (formType == null)
            {
                throw new InvalidOperationException("The form " + FormTypeName + " is not available.");
            }
            var form = Activator.CreateInstance(formType, arguments);
            return formType.GetMethod("ShowDialog", Type.EmptyTypes).Invoke(form, null);
        }

        /// <summary>Builds the form found by its type name, kept as the proxy's form instance.</summary>
        protected object CreateFormInstance()
        {
            var formType = Type.GetType(FormTypeName, false);
            if (formType == null)
            {
                throw new InvalidOperationException("The form " + FormTypeName + " is not available.");
            }
            FormInstance = Activator.CreateInstance(formType);
            return FormInstance;
        }

        /// <summary>The dialog result of what ShowDialog gave (a DialogResult, or true/false/null).</summary>
        public DialogResult GetSpecificDialogResult(object result)
        {
            if (result is bool)
            {
                return (bool)result ? DialogResult.OK : DialogResult.Cancel;
            }
            DialogResult dialogResult;
            return result != null && Enum.TryParse(result.ToString(), out dialogResult) ? dialogResult : DialogResult.None;
        }
    }

    public static partial class UIFormProxy<T> where T : UIFormProxyBase, new()
    {
        private static readonly T _instance = new T();

        public static T Instance
        {
            get { return _instance; }
        }
    }
}

namespace Lanlavik.Windows.Data
{
    public static partial class UIBusinessResultHelper
    {
        /// <summary>Shows the violations of the result, if it holds any (only its errors when onlyErrors).</summary>
        public static void ShowViolations(this BusinessResult result, bool onlyErrors)
        {
            if (result == null)
            {
                return;
            }
            var shown = result.Violations.Where(v => !onlyErrors || v.Level == BusinessViolationLevel.Error).ToList();
            if (shown.Count == 0)
            {
                return;
            }
            var icon = result.IsSuccess ? System.Windows.Forms.MessageBoxIcon.Warning : System.Windows.Forms.MessageBoxIcon.Error;
            System.Windows.Forms.MessageBox.Show(string.Join(Environment.NewLine, shown.Select(v => v.Message)), null, System.Windows.Forms.MessageBoxButtons.OK, icon);
        }

        public static void ShowViolations(this BusinessResult result)
        {
            ShowViolations(result, false);
        }
    }
}

namespace Lanlavik.Windows.Controls
{
    using Lanlavik.Windows;

    /// <summary>
    /// Opens the lookup (a selection list) of a kind of data. Each kind's lookup is registered by
    /// the UI that provides it.
    /// </summary>
    public partial class LookupHelper
    {
        private static readonly Dictionary<string, Func<LookupHelper, DialogResult>> Lookups = new Dictionary<string, Func<LookupHelper, DialogResult>>();

        public string KindId { get; set; }
        public bool IsMultiSelection { get; set; }
        /// <summary>The keys chosen: the lookup's own keys (text, entity keys, rates), as the opener gave or reads them.</summary>
        public System.Collections.IList SelectedKeys { get; set; }

        public static LookupHelper CreateHelper()
        {
            return new LookupHelper();
        }

        /// <summary>A helper opened from a module: the module's lookup events are keyed by the helper itself.</summary>
        public static LookupHelper CreateHelper(object owner)
        {
            return new LookupHelper();
        }

        public static void Register(string kindId, Func<LookupHelper, DialogResult> lookup)
        {
            lock (Lookups)
            {
                Lookups[kindId] = lookup;
            }
        }

        public T InstanceFor<T>(IObjectDescription<T> description) where T : class
        {
            return ObjectContext.Resolve(description);
        }

        public DialogResult ShowDialog()
        {
            Func<LookupHelper, DialogResult> lookup;
            lock (Lookups)
            {
                if (KindId == null || !Lookups.TryGetValue(KindId, out lookup))
                {
                    throw new InvalidOperationException("No lookup is registered for the kind " + KindId + ".");
                }
            }
            return lookup(this);
        }
    }
}

namespace Lanlavik
{
    /// <summary>
    /// The application's resource strings, looked up in the resource managers added to it; a name
    /// found in none of them is given back as it is.
    /// </summary>
    public partial class ApplicationResources
    {
        private static readonly ApplicationResources _instance = new ApplicationResources();
        private readonly List<ResourceManager> _managers = new List<ResourceManager>();

        public static ApplicationResources Instance
        {
            get { return _instance; }
        }

        public void AddResourceManager(ResourceManager manager)
        {
            lock (_managers)
            {
                _managers.Add(manager);
            }
        }

        public override string GetString(string name)
        {
            lock (_managers)
            {
                foreach (var manager in _managers)
                {
                    var value = manager.GetString(name);
                    if (value != null)
                    {
                        return value;
                    }
                }
            }
            return name;
        }
    }
}
