// Stands in for more of the maker's platform (Lanlavik.CFGIP.General.Parametres.Tiers.IParametresTiersService): the
// operation that writes the titles ("civilités") the titles screen added, changed and removed (its service side is
// ParametresTiersService.EnregistrerListeTitres).
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.CFGIP.General.Parametres.Tiers
{
    public partial interface IParametresTiersService
    {
        [OperationContract]
        void EnregistrerListeTitres(List<Titre> ajoutes, List<Titre> modifies, List<Titre> supprimes, out BusinessResult businessResult);
    }
}
