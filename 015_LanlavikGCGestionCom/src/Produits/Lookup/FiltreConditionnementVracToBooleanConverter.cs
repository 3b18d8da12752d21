/*
 * Links the bulk filter to a boolean: Vrac maps to true and any other value to false, while true
 * converts back to Vrac and false to Tous.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    public class FiltreConditionnementVracToBooleanConverter : IValueConverter
    {
        public Object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((ProduitListeCst.FiltreConditionnementVrac)value == ProduitListeCst.FiltreConditionnementVrac.Vrac)
                return true;

            return false;
        }

        public Object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Boolean res = (Boolean)value;

            if (res)
                return ProduitListeCst.FiltreConditionnementVrac.Vrac;

            // A filter value other than Vrac or Tous therefore comes back as Tous after a round
            // trip.
            return ProduitListeCst.FiltreConditionnementVrac.Tous;
        }
    }
}
