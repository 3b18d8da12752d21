#region Using directives

using System;

using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.ServiceModel;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Parametres;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.Common.Entities;

#endregion

namespace Lanlavik.GC.Cuverie.Parametres
{	
	/// <summary>Service de gestion des entités TypeRaisin du module Cuverie des Services.
	/// </summary>
	public class TypeRaisinService : CodeResourceServiceBaseCV<TypeRaisin>, ITypeRaisinService
	{

	}
}
