namespace Lanlavik.GC
{
    // Missing from the first commit, written from its callers (RapportErreurDematerialisationModule, part 005) and its
    // implementers (the error-report forms of parts 005 and 015): the list of an error report, exported, copied or printed.
    public interface IRapportErreurImprimable
    {
        bool ExporterContenuListeDansExcelCanExecute();

        void ExporterContenuListeDansExcel();

        void CopierListeDansPressePapiers();

        void ImprimerListe();
    }
}
