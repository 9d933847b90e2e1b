/*
 * Declares a named item tied to an anchor id, with icon bytes and a placement state.
 */
using OBDALIO.Core;
using System.Net.Security;

namespace OBDALIO.Unity.SDK
{
    public interface IPlaceable
    {
        string Name { get; }
        string AnchorId { get; }
        byte[] IconJpg { get; }
        PlaceableState State { get; }
    }
}
