/*
 * Contract returning a billing entity's company code for exercise archiving.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Divers;

public interface IArchiveExerciceDataProvider
{
	BusinessResult<string> DonnerCodeEntreprise(Guid entrepriseFacturanteId);
}
