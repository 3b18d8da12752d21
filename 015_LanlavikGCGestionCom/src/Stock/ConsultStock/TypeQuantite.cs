/*
 * Selects the unit for consulted stock quantities: Litre (0) or NombreDeCol (1).
 */
namespace Lanlavik.GC.GestionCom.Stock.ConsultStock
{
    public enum TypeQuantite
    {
        Litre = 0,
        NombreDeCol = 1
    }
}
