/*
 * Declares protobuf contracts for payment backend calls; each extends IProtoBuf, requests have
 * settable fields and responses are read-only.
 */
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace Core.Payment
{
    public interface IFTARequest : IProtoBuf
    {
        string Store { get; set; }

        string TransactionId { get; set; }
    }

    public interface IOTLRequest : IProtoBuf
    {
        string Store { get; set; }
    }

    public interface IOTLResponse : IProtoBuf
    {
        /// <summary>
        /// No setter, so the list can be changed through its methods but never replaced.
        /// </summary>
        List<string> Transactions { get; }
    }

    public interface IVPPRequest : IProtoBuf
    {
        string Store { get; set; }

        string Receipt { get; set; }
    }

    public interface IVPPResponse : IProtoBuf
    {
        int ResponseCode { get; }

        string PHPResponse { get; }
    }
}
