/*
 * Message contract that reuses ResponseBase unchanged as the reply to saving delivery addresses.
 */
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [MessageContract]
    public class AdressesLivraisonSauverResponse : ResponseBase
    {
    }
}
