/*
 * Initialises a newly created sale detail line. The line gets a fresh Guid and is marked as an
 * ordinary line (TYPE_LIGNE_LIGNE). Its line number is the caller's counter. The derived rules
 * call this base step.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Entities.Tarifs;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Data.PropertyDescription;
using System;
using System.Windows;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.Common.Entities;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocDetailVenteClientRules : BusinessDataProviderBase
    {
        public virtual void InitialiserDocDetailVente(IDocDetail docDetail, int compteur, out BusinessResult br)
        {
            br = new BusinessResult();
            docDetail.Id = Guid.NewGuid();
            docDetail.TypeLigne = DocumentCst.TypeLigne.TYPE_LIGNE_LIGNE;
            // The counter is stored as given; nothing here checks it for zero or for duplicates,
            // so keeping the numbering unique is up to the caller.
            docDetail.NrLigne = compteur;
        }
    }
}
