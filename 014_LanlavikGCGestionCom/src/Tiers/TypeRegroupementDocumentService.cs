using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service de gestion des types de regroupements de documents pour la facturation des clients.
    /// </summary>
    public class TypeRegroupementDocumentService : CodeResourceServiceBaseGC<TypeRegroupementDocument>, ITypeRegroupementDocumentService
    {
    }
}
