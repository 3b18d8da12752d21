// Missing from the first commit, written from its caller (InterventionDAL1270, column DestinationApportId), modelled on
// DestinationApportEnum: where a 1270 harvest intake goes. No file shows other destinations nor the code: the name stands as code.
namespace Lanlavik.GC.Cuverie.Moulinette
{
    public enum DestinationApportEnum1270
    {
        Cuverie,
    }
}
