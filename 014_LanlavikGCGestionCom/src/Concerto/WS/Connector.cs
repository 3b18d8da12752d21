namespace Lanlavik.GC.GestionCom.Concerto.WS
{
    /// <summary>
    /// Définit les méthodes de la classe Connector (RFE)
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://ws.cognac.fr", ConfigurationName = "Concerto.WS.Connector")]
    public interface Connector
    {
        [System.ServiceModel.OperationContractAttribute(Action = "", ReplyAction = "*")]
        wsCallResponse wsCall(wsCallRequest request);
    }
}
