// GC's own window (GC.Common.UI), missing from the first commit, written from its caller (001's SignatureNumeriqueInteropService,
// through SaisieParamSignatureFormProxy): the company's signature settings, opened with no argument or with the argument that
// the native side gives (the company's id, as for its deactivation command).
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.Common.SignaturesNumeriques
{
    /// <summary>
    /// Fenêtre de saisie des paramètres de signature numérique d'une société.
    /// </summary>
    public partial class SaisieParamSignatureForm : UIFormGC
    {
        public SaisieParamSignatureForm()
            : this(null)
        {
        }

        /// <summary>
        /// Ouvre les paramètres de la société dont l'identifiant est donné, sinon ceux de la société d'entrée du dossier.
        /// </summary>
        public SaisieParamSignatureForm(string arguments)
        {
            InitializeComponent();
            xTypeSignature.ItemsSource = Enum.GetValues(typeof(TypeSignatureEnum));
            xEstSignatureActive.Content = ApplicationResources.Instance.GetString("Common.SaisieParamSignatureForm.EstSignatureActive");
            xSelectionCertificat.Content = ApplicationResources.Instance.GetString("Common.SaisieParamSignatureForm.SelectionCertificat");
            this.Module = new SaisieParamSignatureModule();

            // Without a company id, the dossier's entry company (chosen: no file shows which company the window opens on).
            Guid societeId;
            if (!Guid.TryParse(arguments, out societeId))
            {
                societeId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
            }
            this.Module.ThrowBusinessResult(this.Module.Charger(societeId));
        }

        /// <summary>
        /// Le module du formulaire
        /// </summary>
        public new SaisieParamSignatureModule Module
        {
            get { return (SaisieParamSignatureModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        /// <summary>
        /// Ouvre la fenêtre avec les boutons Enregistrer et Annuler : Enregistrer sauve le module avant de fermer.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            return ShowDialog(DialogHostButton.SaveCancel);
        }
    }
}
