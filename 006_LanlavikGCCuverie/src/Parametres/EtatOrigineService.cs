/*
 * Provides EtatOrigine entries entirely through the generic code/resource service base, adding no
 * members of its own.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public class EtatOrigineService : CodeResourceServiceBaseCV<EtatOrigine>, IEtatOrigineService
    {
    }
}
