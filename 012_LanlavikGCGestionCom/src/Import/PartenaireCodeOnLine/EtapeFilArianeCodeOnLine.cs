/*
 * Breadcrumb steps of the CodeOnLine exchange, each described by a key and its step number, 0 to
 * 4.
 */
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    [EnumDescription("GestionCom.Import.PartenaireCodeOnLine.EtapeFilArianeCodeOnLine")]
    public enum EtapeFilArianeCodeOnLine
    {
        [EnumValueDescription("None", 0)]
        None,
        [EnumValueDescription("Identification", 1)]
        Identification,
        /// <summary>
        /// The description key CorrespondanceConditionnement differs from the member name.
        /// </summary>
        [EnumValueDescription("CorrespondanceConditionnement", 2)]
        Conditionnement,
        [EnumValueDescription("SelectionProduits", 3)]
        SelectionProduits,
        /// <summary>
        /// Etape4 is described as Envoi, step 4.
        /// </summary>
        [EnumValueDescription("Envoi", 4)]
        Etape4
    }
}
