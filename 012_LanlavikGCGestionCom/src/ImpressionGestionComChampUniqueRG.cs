using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Classe des valeurs retournées Sql pour les règles de gestion des éditions de la gestion commerciale.
    /// Ces valeurs sont des champs Mono-lignes, à l'inverse des champs multi lignes qui sont beaucoup plus dynamiques.
    /// </summary>
    [DataContract]
    public class ImpressionGestionComChampUniqueRG : ImpressionCommonChampUniqueRG
    {
    }
}
