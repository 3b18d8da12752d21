// GC's own scale driver (Lanlavik.GC.GestionCom.Balance), written from its callers in the till: the link's settings,
// a weighing request and the scale's answer.
using System.IO.Ports;
using System.Text;

namespace Lanlavik.GC.GestionCom.Balance
{
    /// <summary>The serial framing of the scale's port.</summary>
    public class ConfigurationPortSerie
    {
        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public int DataBits { get; set; }
        public Parity Parity { get; set; }
        public StopBits StopBits { get; set; }
        public Encoding Encoding { get; set; }
        public int TimeOut { get; set; }
    }

    /// <summary>The settings of the scale link.</summary>
    public class ParametresBalance
    {
        public double TareMaximale { get; set; }
        public ConfigurationPortSerie PortSerieConfiguration { get; set; }
        public ProtocoleCommunicationEnum Protocole { get; set; }
    }

    /// <summary>A weighing request: the article's unit price and the tare (kg).</summary>
    public class ParametrePesee
    {
        public double PrixUnitaire { get; set; }
        public double Tare { get; set; }
    }

    /// <summary>What the scale measured.</summary>
    public class ValeursMesurees
    {
        public double PoidsNet { get; set; }
    }

    /// <summary>The scale's answer to a weighing request.</summary>
    public class ReponsePesee
    {
        public CodeErreurEnum CodesErreurs { get; set; }
        public ValeursMesurees ValeursMesurees { get; set; }
    }

    /// <summary>The driver's identity; Checksum is the SHA of the driver file the till checks before trusting it.</summary>
    public class InfoAssemblyBalance
    {
        public string NomDLL { get; set; }
        public string VersionDLL { get; set; }
        public string Checksum { get; set; }
    }
}
