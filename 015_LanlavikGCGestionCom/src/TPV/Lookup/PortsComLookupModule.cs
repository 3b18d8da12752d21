/*
 * Value lookup with no parameters that lists the serial port names reported by
 * SerialPort.GetPortNames each time LoadValues runs.
 */
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using System.Collections.Generic;
using System.IO.Ports;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    public class PortsComLookupModule : UIValueLookupModule<PortsComLookupModule, string, LookupParamsEmpty>
    {
        protected override IEnumerable<string> LoadValues()
        {
            return SerialPort.GetPortNames();
        }
    }
}
