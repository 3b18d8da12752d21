// Missing from the first commit, written from its callers (part 013's DegustationRules and
// VisiteurMesureHistoriquesCalculees): the tasting note bounds and the decimals of measures.
namespace Lanlavik.GC.Cuverie.CuverieCst
{
    public static class Degustation
    {
        // no file shows this value; chosen: notes from 0 to 20
        public const double NoteMin = 0;
        // no file shows this value; chosen: notes from 0 to 20
        public const double NoteMax = 20;
    }

    public static class AnalyseDegustationFermentation
    {
        // no file shows this value; chosen: 2 decimals, as NbDecimales.FORMAT_PAR_DEFAUT
        public const int NbDecimalesMesureNumerique = NbDecimales.FORMAT_PAR_DEFAUT;
        // no file shows this value; chosen: 2 decimals, as NbDecimales.FORMAT_PAR_DEFAUT
        public const int NbDecimalesMesureCalculeePourcentage = NbDecimales.FORMAT_PAR_DEFAUT;
    }
}
