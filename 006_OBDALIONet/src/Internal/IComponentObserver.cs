namespace OBDALIO.Net.Internal;

/// <summary>Observers of the system's components, which are what the addresses the SDK uses are made of.</summary>
internal interface IComponentObserver
{
    /// <summary>Called with the complete list of components, every time it changes.</summary>
    void OnComponentsChanged(SystemComponents components);
}
