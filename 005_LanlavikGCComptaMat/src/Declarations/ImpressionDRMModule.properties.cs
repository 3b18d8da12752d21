// Missing from the first commit, written from its callers (the other pieces of ImpressionDRMModule): the instance
// accessors of the module's entity and view property descriptors (ImpressionDRMModule.DescriptionsProprietes.cs), which the maker's code
// generator wrote beside them; those that a piece already declares are not repeated.
using System;
using Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class ImpressionDRMModule
    {
        public DeclarationCst.TypeEditionDRMEnum TypeEdition
        {
            get { return GetValue(TypeEditionProperty); }
            set { SetValue(TypeEditionProperty, value); }
        }

        public System.DateTime DtFinDeclaration
        {
            get { return GetValue(DtFinDeclarationProperty); }
            set { SetValue(DtFinDeclarationProperty, value); }
        }

        public DRMView DRMEdite
        {
            get { return GetValue(DRMEditeProperty); }
        }

        public ImpressionDRMUIRegistreAgriView RegistreAgri
        {
            get { return GetValue(RegistreAgriProperty); }
        }

        public ImpressionDRMUIRegistreDouaneView RegistreDouane
        {
            get { return GetValue(RegistreDouaneProperty); }
        }

        public ListView<ImpressionDRMMoisHistoView> ListeMoisHisto
        {
            get { return GetValue(ListeMoisHistoProperty); }
        }

        public ListView<ImpressionDRMUIModeCircuView> ListeModeCircu
        {
            get { return GetValue(ListeModeCircuProperty); }
        }

        public ListView<ImpressionDRMUIVinAlcView> ListeVinAlc
        {
            get { return GetValue(ListeVinAlcProperty); }
        }

        public Guid? EditeLeId
        {
            get { return GetValue(EditeLeIdProperty); }
            set { SetValue(EditeLeIdProperty, value); }
        }

        public ListView<ImpressionDRMUIEditionHistoView> EditionHisto
        {
            get { return GetValue(EditionHistoProperty); }
        }

        public string RepertoireFichierDematDRM
        {
            get { return GetValue(RepertoireFichierDematDRMProperty); }
            set { SetValue(RepertoireFichierDematDRMProperty, value); }
        }

        public DateTime DtFinDeclarationAgriEsp
        {
            get { return GetValue(DtFinDeclarationAgriEspProperty); }
            set { SetValue(DtFinDeclarationAgriEspProperty, value); }
        }
    }
}
