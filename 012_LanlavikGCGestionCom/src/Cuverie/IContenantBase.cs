// Missing from the first commit, written from its callers (part 006 ContenantDAL.ExisterCodeContenant,
// ContenantService.ControlerModifications): what identifies a container, its code, company and place.
using System;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public interface IContenantBase
    {
        Guid Id { get; set; }
        string Code { get; set; }
        Guid? EntrepriseId { get; set; }
        Guid? LieuId { get; set; }
    }
}
