/*
 * Declares interop updates that report their outcome through a BusinessResult: moving a list of
 * capsules from one capsule type to another, and setting the estBib flag of one capsule with an
 * optional conditionnement id.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IUtilitaireInteropService
    {
        BusinessResult MettreAJourTypesCapsules(ParametreCst.TypeCapsuleEnum typeCapsuleSource, List<string> listeCapsulesSource,
                                   ParametreCst.TypeCapsuleEnum typeCapsuleDestination);

        BusinessResult MettreAJourBibBtCapsule(Guid capsuleId, Guid? conditionnementId, bool estBib);
    }
}
