/*
 * Tells whether the harvest kg/volume came from entered hl (0), entered kg (1), or is undefined
 * (2).
 */
namespace Lanlavik.GC.GestionCom.Stock.SaisieRecolte
{
    public enum OrigineCalculNbKgVolRecolte
    {
        SaisieHl = 0,
        SaisieNrKg=1,
        NonDefini = 2
    }
}
