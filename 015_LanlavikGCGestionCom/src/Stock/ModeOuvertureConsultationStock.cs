/*
 * Opens stock consultation either normally (0) or in restricted mode (1).
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    public enum ModeOuvertureConsultationStock
    {
        Normal = 0,
        Restreint = 1
    }
}
