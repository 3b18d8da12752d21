// GC's contract member CalculerStockPourEtatStock (ICalculStockServices), written nowhere. Its contract comment asks the
// theoretical stock lines of the stock report; chosen: the lines of the inventory calculation (CalculerStockPourInventaire,
// same options), each carried into a CalculStockResultatCompl. No file shows how the complement quantities (entries, outputs,
// orders, reserved) are summed, so they stay 0.
using System.Collections.Generic;
using System.Reflection;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class CalculStockServices
    {
        public List<CalculStockResultatCompl> CalculerStockPourEtatStock(CalculStockOptions options, out BusinessResult br)
        {
            List<CalculStockResultatCompl> lignes = new List<CalculStockResultatCompl>();
            foreach (CalculStockResultat resultat in CalculerStockPourInventaire(options, out br) ?? new List<CalculStockResultat>())
            {
                CalculStockResultatCompl ligne = new CalculStockResultatCompl();
                foreach (PropertyInfo propriete in typeof(CalculStockResultat).GetProperties())
                {
                    propriete.SetValue(ligne, propriete.GetValue(resultat));
                }

                lignes.Add(ligne);
            }

            return lignes;
        }
    }
}
