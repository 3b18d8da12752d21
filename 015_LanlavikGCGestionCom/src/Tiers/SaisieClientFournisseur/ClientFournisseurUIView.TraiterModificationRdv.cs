// Missing from the first commit, written from its caller (ClientFournisseurUIView.ProprietesEtCommandesGRC.cs, the change of a relation of the
// record's GRC list): an appointment is changed in the appointment entry opened on the relation, with OK and Cancel; its
// result says whether the list is to be reloaded.
namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    using Lanlavik.GC.GestionCom.GRC;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Host;

    public partial class ClientFournisseurUIView
    {
        private static DialogResult TraiterModificationRdv(ConteneurDonneesGRC conteneur, ClientFournisseurUIView clientFournisseurView)
        {
            return UIFormProxy<SaisieRendezVousGRCFormProxy>.Instance.ShowDialog(conteneur, DialogHostButton.OKCancelButtons);
        }
    }
}
