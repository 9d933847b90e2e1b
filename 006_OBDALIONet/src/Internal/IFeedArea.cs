using System;
using System.Threading.Tasks;

namespace OBDALIO.Net.Internal;

/// <summary>A feed area that can be activated and deactivated.</summary>
internal interface IFeedArea : IAsyncDisposable
{
    /// <summary>Activates the area.</summary>
    void Activate();

    /// <summary>Deactivates the area. Returns when the area is released.</summary>
    Task DeactivateAsync();
}
