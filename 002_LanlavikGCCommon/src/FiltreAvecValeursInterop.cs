using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Modele qui peut être désérialisé par OpenApi
    /// A utiliser avec syncExecServiceMetier pour retourner un filtre prérempli depuis OpenApi
    /// </summary>
    [DataContract]
    public class FiltreAvecValeursInterop
    {
        /// <summary>
        /// Identifiant de filtre dynamique
        /// </summary>
        [DataMember] public string Code { get; set; }

        /// <summary>
        /// Filtre par défaut ?
        /// </summary>
        [DataMember] public bool EstFiltreParDefaut { get; set; }

        /// <summary>
        /// Etat courant du filtre (sous forme d'expression by FormatState)
        /// </summary>
        [DataMember] public MainFormatState FormatState { get; set; }

        /// <summary>
        /// Libellé du filtre
        /// </summary>
        [DataMember] public string Libelle { get; set; }

        /// <summary>
        /// Valeurs de variables qui vont être injectées
        /// </summary>
        [DataMember] public ValeurFiltreInteropCollection ListeValeurInterop { get; private set; } = new ValeurFiltreInteropCollection();
    }
}
