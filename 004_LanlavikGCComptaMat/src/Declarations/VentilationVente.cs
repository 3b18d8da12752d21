using System;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Méthode de service pour renvoyer une date depuis un service
    /// </summary>
    public delegate DateTime? MethodeServicePourRenvoyerPremiereDate(Guid id, out BusinessResult br);
}
