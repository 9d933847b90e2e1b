using System.Numerics;

namespace OBDALIO.Net;

/// <summary>The joint positions of one hand, indexed by <see cref="HandJoint"/>.</summary>
/// <param name="Positions">The positions, in <see cref="HandJoint"/> order.</param>
public sealed record HandPose(IReadOnlyList<Vector3> Positions);
