// Missing from the first commit (GC's own ComptaMat service), written from its callers (part 015's movement-title entry,
// which reads the excise-movement lines its title's lines come from): those lines, each read by its id through
// MvtComptaMatDAL.ChargerMvtComptaMatDetail (GCComptaMat.MvtComptaMatDetail); an id with no line gives none.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.DAL;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IMvtComptaMatService
    {
        [OperationContract(Name = "ChargerMvtComptaMatDetailParIds")]
        BusinessResult<List<MvtComptaMatDetail>> ChargerMvtComptaMatDetail(List<Guid> mvtComptaMatDetailIds);
    }

    public partial class MvtComptaMatService
    {
        /// <summary>The excise-movement lines of these ids (distinct, set ones), in their order; it stops at the first failure.</summary>
        public BusinessResult<List<MvtComptaMatDetail>> ChargerMvtComptaMatDetail(List<Guid> mvtComptaMatDetailIds)
        {
            var resultat = new BusinessResult<List<MvtComptaMatDetail>> { Value = new List<MvtComptaMatDetail>() };
            foreach (Guid id in (mvtComptaMatDetailIds ?? new List<Guid>()).Where(x => x != Guid.Empty).Distinct())
            {
                MvtComptaMatDetail detail = MvtComptaMatDAL.ChargerMvtComptaMatDetail(id, resultat);
                if (!resultat.IsSuccess)
                {
                    break;
                }
                if (detail != null)
                {
                    resultat.Value.Add(detail);
                }
            }
            return resultat;
        }
    }
}
