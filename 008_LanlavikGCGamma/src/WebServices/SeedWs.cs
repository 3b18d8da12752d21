using System.ServiceModel;

namespace LANLAVIK.GC.GAMMA.WebServices.commun
{
    /// <summary>
    /// Client du service web de la douane qui renseigne sur un numéro d'accise. Sa description (WSDL)
    /// n'est pas dans les sources : les éléments portent les noms que lit l'appelant, l'adresse vient
    /// du point de terminaison client configuré.
    /// </summary>
    [ServiceContract]
    [XmlSerializerFormat]
    public interface SeedWs
    {
        [OperationContract]
        getInformationResponse getInformation(getInformationRequest request);
    }

    [MessageContract]
    public class getInformationRequest
    {
        [MessageBodyMember]
        public string[] exciseNumbers;

        public getInformationRequest()
        {
        }

        public getInformationRequest(string[] exciseNumbers)
        {
            this.exciseNumbers = exciseNumbers;
        }
    }

    [MessageContract]
    public class getInformationResponse
    {
        [MessageBodyMember]
        public informationRoot root;
    }

    public class informationRoot
    {
        public taxWarehouse[] taxWarehouse;
        public traderAuthorisation[] traderAuthorisation;
        public erreur erreur;
        public alerte[] alertes;
    }

    public class address
    {
        public string name;
        public string streetName;
        public string streetNumber;
        public string postCode;
        public string city;
        public string countryCode;
    }

    public class taxWarehouse
    {
        public string validityBeginDate;
        public string validityEndDate;
        public string referenceNumberOfExciseOffice;
        public string[] exciseProduct;
        public address[] addresses;
    }

    public class traderAuthorisation
    {
        public int operatorTypeCode;
        public string vatNumber;
        public string authorisationBeginDate;
        public string authorisationEndDate;
        public string referenceNumberOfExciseOffice;
        public string[] exciseProduct;
        public string[] usingTaxWarehouse;
        public address[] addresses;
    }

    public class erreur
    {
        public string description;
    }

    public class alerte
    {
        public int type;
        public string description;
    }
}
