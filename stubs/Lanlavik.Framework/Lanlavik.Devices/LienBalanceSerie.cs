// Stands in for the weighing scale at the end of the till's serial link (the device the GC's scale driver talks to).
// These machines have no scale: the stand-in answers as no scale connected, so no status and no weight ever come back.
namespace Lanlavik.Devices
{
    /// <summary>The scale reached over a serial port.</summary>
    public sealed class LienBalanceSerie : System.IDisposable
    {
        public LienBalanceSerie(string nomPort) { NomPort = nomPort; }

        public string NomPort { get; private set; }

        /// <summary>No scale is connected here: never true.</summary>
        public bool EstConnectee { get { return false; } }

        /// <summary>Asks the scale for the net weight (kg) for a unit price and a tare; with no scale connected there is no weight (null).</summary>
        public double? LirePoidsNet(double prixUnitaire, double tare) { return null; }

        public void Fermer() { }

        public void Dispose() { Fermer(); }
    }
}
