// Missing from the first commit, written from its caller (ConversionQuantiteUnite1270), modelled on ParamUniteContenu: the unit
// of content of the 1270 settings.
namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class ParamUniteContenu1270
    {
        public UniteContenuEnum1270 UniteContenu { get; set; }
        public string CodeUniteContenu { get; set; }
    }
}
