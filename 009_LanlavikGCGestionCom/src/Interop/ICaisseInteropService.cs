/*
 * Three operations keyed by cash-register day, site or company ids, each returning its outcome as
 * a BusinessResult rather than through out parameters; the last also carries
 * GrandTotauxClotureMensuelleTPV rows for several companies, one day and one site code.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface ICaisseInteropService
    {
        BusinessResult ComptabiliserMvtEspeces(Guid journeeCaisseId, Guid siteId);
        BusinessResult ComptabiliserRemboursementEspeces(Guid journeeCaisseId);
        BusinessResult<List<GrandTotauxClotureMensuelleTPV>> DonnerGrandTotaux(List<Guid> listeSocieteId, DateTime jour, string siteCode);
    }
}
