/*
 * Tells whether the harvest volume was entered directly (0), came from another entry (1), or is
 * undefined (2).
 */
namespace Lanlavik.GC.GestionCom.Stock.SaisieRecolte
{
    public enum OrigineCalculVolRecolte
    {
        SaisieVolRecolte = 0,
        SaisieAutre = 1,
	    NonDefini = 2
    }
}
