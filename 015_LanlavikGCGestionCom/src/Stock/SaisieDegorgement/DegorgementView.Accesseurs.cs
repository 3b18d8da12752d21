// Missing from the first commit, written from their callers (SaisieDegorgementModule, its form, the view's other pieces
// and its line views): the generated accessors of DegorgementView, one for each property descriptor of DegorgementView.cs,
// in the form of the generated views of src/Stock (FonteSucreView): values read and written through their descriptor,
// references and lists read only.
using Lanlavik.GC.Common.SaisiesMetier;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement
{
    public partial class DegorgementView
    {
        public Lanlavik.GC.Common.ERPApplicationEnum AppliOrigineSaisie
        {
            get { return this.GetValue(DegorgementView.AppliOrigineSaisieProperty); }
            set { this.SetValue(DegorgementView.AppliOrigineSaisieProperty, value); }
        }

        public string Commentaire
        {
            get { return this.GetValue(DegorgementView.CommentaireProperty); }
            set { this.SetValue(DegorgementView.CommentaireProperty, value); }
        }

        public System.Nullable<System.Guid> CuveId
        {
            get { return this.GetValue(DegorgementView.CuveIdProperty); }
            set { this.SetValue(DegorgementView.CuveIdProperty, value); }
        }

        public DegorgementBVDLiesView DegorgementBVDLies
        {
            get { return this.GetValue(DegorgementView.DegorgementBVDLiesProperty); }
        }

        public DegorgementDestinationView DegorgementDestination
        {
            get { return this.GetValue(DegorgementView.DegorgementDestinationProperty); }
        }

        public DegorgementRetourDoseuseView DegorgementRetourDoseuse
        {
            get { return this.GetValue(DegorgementView.DegorgementRetourDoseuseProperty); }
        }

        public System.Guid DepotId
        {
            get { return this.GetValue(DegorgementView.DepotIdProperty); }
            set { this.SetValue(DegorgementView.DepotIdProperty, value); }
        }

        public System.Nullable<decimal> Dose
        {
            get { return this.GetValue(DegorgementView.DoseProperty); }
            set { this.SetValue(DegorgementView.DoseProperty, value); }
        }

        public System.Nullable<System.DateTime> Dt
        {
            get { return this.GetValue(DegorgementView.DtProperty); }
            set { this.SetValue(DegorgementView.DtProperty, value); }
        }

        public System.Nullable<System.DateTime> DtSysteme
        {
            get { return this.GetValue(DegorgementView.DtSystemeProperty); }
            set { this.SetValue(DegorgementView.DtSystemeProperty, value); }
        }

        public System.Nullable<System.Guid> EmplacementId
        {
            get { return this.GetValue(DegorgementView.EmplacementIdProperty); }
            set { this.SetValue(DegorgementView.EmplacementIdProperty, value); }
        }

        public bool EstTravailSurNonCommercialisable
        {
            get { return this.GetValue(DegorgementView.EstTravailSurNonCommercialisableProperty); }
            set { this.SetValue(DegorgementView.EstTravailSurNonCommercialisableProperty, value); }
        }

        public bool ExpanderBVDEstOuvert
        {
            get { return this.GetValue(DegorgementView.ExpanderBVDEstOuvertProperty); }
            set { this.SetValue(DegorgementView.ExpanderBVDEstOuvertProperty, value); }
        }

        public bool ExpanderRetourDoseuseEstOuvert
        {
            get { return this.GetValue(DegorgementView.ExpanderRetourDoseuseEstOuvertProperty); }
            set { this.SetValue(DegorgementView.ExpanderRetourDoseuseEstOuvertProperty, value); }
        }

        public System.Guid Id
        {
            get { return this.GetValue(DegorgementView.IdProperty); }
            set { this.SetValue(DegorgementView.IdProperty, value); }
        }

        public string LibelleVolumeADegorge
        {
            get { return this.GetValue(DegorgementView.LibelleVolumeADegorgeProperty); }
            set { this.SetValue(DegorgementView.LibelleVolumeADegorgeProperty, value); }
        }

        public string LibelleVolumeDose
        {
            get { return this.GetValue(DegorgementView.LibelleVolumeDoseProperty); }
            set { this.SetValue(DegorgementView.LibelleVolumeDoseProperty, value); }
        }

        public Lanlavik.Windows.Data.ListView<DegorgementLiqueurMCRDetailView> ListeDegorgementLiqueurMCRDetail
        {
            get { return this.GetValue(DegorgementView.ListeDegorgementLiqueurMCRDetailProperty); }
        }

        public System.Nullable<System.Guid> MvtComptaMatId
        {
            get { return this.GetValue(DegorgementView.MvtComptaMatIdProperty); }
            set { this.SetValue(DegorgementView.MvtComptaMatIdProperty, value); }
        }

        public System.Guid MvtStockId
        {
            get { return this.GetValue(DegorgementView.MvtStockIdProperty); }
            set { this.SetValue(DegorgementView.MvtStockIdProperty, value); }
        }

        public System.Nullable<int> NbBouteilles
        {
            get { return this.GetValue(DegorgementView.NbBouteillesProperty); }
            set { this.SetValue(DegorgementView.NbBouteillesProperty, value); }
        }

        public System.Nullable<int> NrPiece
        {
            get { return this.GetValue(DegorgementView.NrPieceProperty); }
            set { this.SetValue(DegorgementView.NrPieceProperty, value); }
        }

        public System.Nullable<double> PMPAProduitUtilise
        {
            get { return this.GetValue(DegorgementView.PMPAProduitUtiliseProperty); }
            set { this.SetValue(DegorgementView.PMPAProduitUtiliseProperty, value); }
        }

        public System.Guid SocieteId
        {
            get { return this.GetValue(DegorgementView.SocieteIdProperty); }
            set { this.SetValue(DegorgementView.SocieteIdProperty, value); }
        }

        public TypeAdditionEnum TypeAddition
        {
            get { return this.GetValue(DegorgementView.TypeAdditionProperty); }
            set { this.SetValue(DegorgementView.TypeAdditionProperty, value); }
        }

        public System.Nullable<decimal> VolumePerte
        {
            get { return this.GetValue(DegorgementView.VolumePerteProperty); }
            set { this.SetValue(DegorgementView.VolumePerteProperty, value); }
        }
    }
}
