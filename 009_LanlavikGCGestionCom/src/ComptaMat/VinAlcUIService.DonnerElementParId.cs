using System;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class VinAlcUIService
    {
        /// <summary>La famille vin/alcool d'id donné, avec le résultat de sa lecture (la forme qu'appelle la saisie d'inventaire).</summary>
        public BusinessResult<VinAlc> DonnerElementParId(Guid id)
        {
            BusinessResult br;
            var resultat = new BusinessResult<VinAlc> { Value = DonnerElementParId(id, out br) };
            resultat.Merge(br);
            return resultat;
        }
    }
}
