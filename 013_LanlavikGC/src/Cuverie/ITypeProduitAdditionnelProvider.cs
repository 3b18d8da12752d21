/*
 * Contract that resolves a product identifier to its additional product type.
 */
using System;

namespace Lanlavik.GC.Cuverie;

public interface ITypeProduitAdditionnelProvider
{
	Lanlavik.Data.BusinessResult<Lanlavik.GC.Cuverie.Parametres.TypePdtAdditionnelEnum> DonnerTypeProduitAdditionnel(Guid idProduit);
}
