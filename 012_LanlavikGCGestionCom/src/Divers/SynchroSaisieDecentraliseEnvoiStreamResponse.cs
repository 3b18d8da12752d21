/*
 * Message contract that adds no members to StreamResponse.
 */
using Lanlavik.ServiceModel.Streaming;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Divers
{
    [MessageContract]
    public class SynchroSaisieDecentraliseEnvoiStreamResponse : StreamResponse
    {
    }
}
