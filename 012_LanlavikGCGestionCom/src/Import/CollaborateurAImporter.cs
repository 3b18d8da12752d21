/*
 * Import record that adds no member to TiersAImporter and exists only as its own data-contract
 * type.
 */
using System;

using System.Runtime.Serialization;

using Lanlavik.CFGIP.General.Parametres.Tiers;

namespace Lanlavik.GC.GestionCom.Import
{
    [DataContract]
    public class CollaborateurAImporter : TiersAImporter
    {

    }
}
