/*
 * Warms up the serializer for the GestionCom container types on a background thread. The
 * constructor wires the worker, and Initialiser only starts it, so startup is not blocked. Each
 * call below round-trips one type through SerializeHelperGC.
 */
using System;
using System.ComponentModel;

using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Permet d'initialiser le domaine applicatif GestionCom.
    /// </summary>
    public class InitDomaineApplicatifGestionCom : InitDomaineApplicatifBase
    {
        private BackgroundWorker _backgroundWorker = new BackgroundWorker();

        public InitDomaineApplicatifGestionCom()
        {
            _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
        }

        public override void Initialiser()
        {
            // Returns at once while the work runs on a pool thread. BackgroundWorker throws
            // InvalidOperationException if this is called again while it is still busy.
            _backgroundWorker.RunWorkerAsync();
        }

        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // On récupère les type qui peuvent potentiellement être sérialisés.
            SerializeHelperGC.SerialiserDeserialiser<TransporteurCollectionContainer>();
            // The order does not matter. Each type is handled independently, and to cover a new
            // serialized container you add one line here.
            SerializeHelperGC.SerialiserDeserialiser<GuidNullableCollectionContainer>();
            SerializeHelperGC.SerialiserDeserialiser<ClientBaseInteropListeACharger>();
            SerializeHelperGC.SerialiserDeserialiser<ClientBaseInteropCollectionContainer>();
            SerializeHelperGC.SerialiserDeserialiser<DocumentBaseInteropCollectionContainer>();
            SerializeHelperGC.SerialiserDeserialiser<StringCollectionContainer2>();
        }
    }
}
