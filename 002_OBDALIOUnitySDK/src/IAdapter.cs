/*
 * Declares a contract whose only member is a readable and writable request-logging flag.
 */
using OBDALIO.Core;
using OBDALIO.Discovery;
using OBDALIO.GRPC;
using OBDALIO.GRPC.CVS;
using OBDALIO.GRPC.DGS;
using OBDALIO.Utilities;
using System.Collections.Concurrent;

namespace OBDALIO.Unity.SDK
{
    public interface IAdapter
	{
		bool LogRequests { set; get; }
	}
}
