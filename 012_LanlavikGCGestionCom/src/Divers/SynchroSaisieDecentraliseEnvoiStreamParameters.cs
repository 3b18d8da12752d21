/*
 * Stream parameters that add the output folder, DossierSortie, as a message header.
 */
using Lanlavik.ServiceModel.Streaming;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Divers
{
	[MessageContract]
    public class SynchroSaisieDecentraliseEnvoiStreamParameters : StreamParameters
    {
        [MessageHeader]
        public string DossierSortie { get; set; }

    }
}
