/*
 * Declares operations on MillesimeCarac data: a load, a save given added, modified, deleted,
 * current and existing lists, and create-if-needed calls for one year string or for many.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IMillesimeInteropService
    {
        void Sauver(IList<MillesimeCarac> listeMillesimesCaracAjoutes, IList<MillesimeCarac> listeMillesimesCaracModifies, IList<MillesimeCarac> listeMillesimesCaracSupprimes, IList<MillesimeCarac> listeMillesimesCaracCourants, List<MillesimeCarac> listeMillesimesExistants, out BusinessResult businessResult);
        List<MillesimeCarac> Charger(out BusinessResult businessResult);
        /// <summary>
        /// The single form returns a string inside BusinessResult&lt;string&gt;, while the batch
        /// form returns a bare BusinessResult.
        /// </summary>
        BusinessResult<string> CreerMillesimeSiBesoin(string annee);
        BusinessResult CreerMillesimesSiBesoin(IEnumerable<string> millesimes);
    }
}
