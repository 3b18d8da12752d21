/*
 * Declares streaming message contracts for the closing: parameters reuse the base as is, and the
 * response adds the declaration Guid as a message header.
 */
using System;

using System.ServiceModel;

using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [MessageContract]
    public class DRMClotureStreamParameters : StreamParameters
    { }

    [MessageContract]
    public class DRMClotureStreamResponse : StreamResponse
    {
        [MessageHeader]
        public Guid DrmId
        {
            get;
            set;
        }
    }
}
