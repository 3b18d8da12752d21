using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common.Import;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
	/// Classe InfosRetourImport
    /// C'est le retour de la fenêtre ImportGC
	/// </summary>
    [ DataContract ]
    public class InfosRetourImport
	{
        /// <summary>
        /// CheminComplet propriété de InfosRetourImport
        /// </summary>
        [ DataMember ( Order = 1 ) ]
        public string CheminComplet { get; set; }
        /// <summary>
        /// ChoixImport propriété de InfosRetourImport
        /// </summary>
        [ DataMember ( Order = 2 ) ]
        public ImportCst.TypeChoixImport ChoixImport { get; set; }
        /// <summary>
        /// EtatFenetre propriété de InfosRetourImport
        /// </summary>
        [ DataMember ( Order = 3 ) ]
        public string EtatFenetre { get; set; }
    }
}
