#region Using directives

using System;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Parametres;

using Lanlavik.GC.Common.Services;
#endregion

namespace Lanlavik.GC.Cuverie.Parametres
{
	/// <summary>Service de gestion des entités TypeProduit du module Cuverie des Services.
	/// </summary>
	public class TypeProduitService: CodeResourceServiceBaseCV<TypeProduit>, ITypeProduitService
	{
	}

}
