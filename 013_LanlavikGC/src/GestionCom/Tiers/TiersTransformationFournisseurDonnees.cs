/*
 * Declares a lookup of a Titre label by nullable id, and a delegate that reads Titre items and
 * reports its outcome through an out BusinessResult.
 */
using System;
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public interface ITiersTransformationFournisseurDonnees
    {
        BusinessResult<string> DonnerLibelleTitre(Guid? titreId);
    }

    public delegate IEnumerable<Titre> LireListeTitreDelegate(out BusinessResult br);
}
