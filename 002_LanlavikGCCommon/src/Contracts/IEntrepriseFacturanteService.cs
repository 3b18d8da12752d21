using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Tiers;

// The invoicing-company reads that the client side calls (the address and movement-title interop of part 015); the
// hosted EntrepriseFacturanteService holds them.
namespace Lanlavik.GC.Common
{
    public partial interface IEntrepriseFacturanteService
    {
        [OperationContract]
        BusinessResult<EntrepriseFacturante> ChargerEntrepriseFacturanteParId(Guid entrepriseFacturanteId);

        [OperationContract]
        BusinessResult<EntrepriseFacturante> ChargerEntrepriseFacturanteParCode(string code);
    }
}
