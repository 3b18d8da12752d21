/*
 * Module entry point that saves a collaborator through the Tiers interop proxy.
 */
namespace Lanlavik.GC.GestionCom.Interop
{
    using System;

    public class TiersInteropServiceModuleProxy : IModuleProxy
    {
        public object Execute(object param)
        {
            // A non-Guid argument, including null, is ignored, and null is returned in every case.
            if (param is Guid)
            {
                TiersInteropServiceProxy.Instance.SauverCollaborateur((Guid)param);
            }
            return null;
        }
    }
}
