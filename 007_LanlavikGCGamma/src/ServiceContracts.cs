using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Gamma.Commun;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Contrat commun des services de messages Gamma : créer un message typé
    /// </summary>
    [ServiceContract]
    public interface IMessagesServices<T> where T : MessageXmlGammaBody
    {
        [OperationContract]
        T Creer();
    }

    /// <summary>
    /// Services du message MFR815 (DAE)
    /// </summary>
    [ServiceContract]
    public interface IMFR815Services : IMessagesServices<MFR815.MFR815>
    {
        [OperationContract]
        byte[] CreerFichierDTIPlus(MFR815.MFR815 msg, out BusinessResult br);
    }

    /// <summary>
    /// Services du message MFR815DSA (DSA)
    /// </summary>
    [ServiceContract]
    public interface IMFR815DSAServices : IMessagesServices<MFR815DSA.MFR815DSA>
    {
        [OperationContract]
        byte[] CreerFichierDTIPlus(MFR815DSA.MFR815DSA msg, out BusinessResult br);
    }

    /// <summary>
    /// Services du message MFR1004 (DAE)
    /// </summary>
    [ServiceContract]
    public interface IMFR1004Services : IMessagesServices<MFR1004.MFR1004>
    {
        [OperationContract]
        byte[] CreerFichierDTIPlus(MFR1004.MFR1004 msg, out BusinessResult br);
    }

    /// <summary>
    /// Services du message MFR1004DSA (DSA)
    /// </summary>
    [ServiceContract]
    public interface IMFR1004DSAServices : IMessagesServices<MFR1004DSA.MFR1004DSA>
    {
        [OperationContract]
        byte[] CreerFichierDTIPlus(MFR1004DSA.MFR1004DSA msg, out BusinessResult br);
    }

    /// <summary>
    /// Services des données de référence Gamma et de vérification des numéros d'accise
    /// </summary>
    [ServiceContract]
    public interface IDonneesReferenceServices
    {
        [OperationContract]
        Dictionary<string, string> ChargerListe(TypeDonneeReference typeDonnee, out BusinessResult br);

        [OperationContract]
        String DonnerLibelle(TypeDonneeReference typeDonnee, String codeDonnee, out BusinessResult br);

        [OperationContract]
        InfoAccise VerifierAccise(string NrAccise, out BusinessResult br);
    }
}
