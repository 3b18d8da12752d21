// Missing from the first commit, written from its callers (part 005's regional-settings screen, DRM print and
// electronic-filing data provider): the WCF contract of the electronic-filing (DRM dematerialisation) reference service.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    [ServiceContract]
    [StandardFaults]
    public interface IDematerialisationService : IServiceBase
    {
        /// <summary>Paramètres de dématérialisation de la DRM du pays (code ISO).</summary>
        [OperationContract]
        BusinessResult<DRMDematParam> ChargerDRMDematParam(string paysId);

        /// <summary>Code du produit à 100 % vol. déclaré s'il en existe un (chaîne vide sinon).</summary>
        [OperationContract]
        BusinessResult<string> ExisterProduitDegre100();

        [OperationContract]
        BusinessResult<List<DRMDematVinAlcActualys>> DonnerListeDRMDematVinAlcActualys(ParametreCst.TypeDRMPortailDemat portail);

        [OperationContract]
        BusinessResult<List<DRMDematVinAlcActualys>> DonnerListeDRMDematAutreProduitActualys(ParametreCst.TypeDRMPortailDemat portail);

        [OperationContract]
        BusinessResult<List<DRMDematReferentielInterloire>> DonnerListeDRMDematReferentielInterloire();
    }
}
