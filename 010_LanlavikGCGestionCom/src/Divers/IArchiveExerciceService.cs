/*
 * Declares the WCF contract for exercice archiving. It loads a list of ArchiveExerciceListe and
 * can archive one exercice, identified by its entreprise facturante and exercice Guids with an
 * OrigineArchiveEnum reason. It can also archive a whole list of ArchiveExerciceListe in one call.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Divers
{
	[ServiceContract]
	[StandardFaults]
	public interface IArchiveExerciceService : IServiceBase
	{
		[OperationContract]
        BusinessResult<List<ArchiveExerciceListe>> ChargerListeArchiveExerciceListe();

        [OperationContract]
        BusinessResult ArchiverExerciceParId(System.Guid entrepriseFacturanteId, System.Guid exerciceId, OrigineArchiveEnum motifArchivage);

        [OperationContract]
        BusinessResult ArchiverListeExercice(List<ArchiveExerciceListe> listeExercice);
	}
}
