namespace OBDALIO.Net.Internal;

/// <summary>
/// The current address of one of the remote services, held until the registration service
/// reports otherwise.
/// </summary>
internal sealed class ServiceSlot {
    private readonly object _gate = new();
    private readonly string _serviceName;
    private ServiceAddress? _current;

    public ServiceSlot(string serviceName) {
        _serviceName = serviceName;
    }

    /// <summary>
    /// Require reads this once, so it returns exactly the address it checked, even during a
    /// concurrent Set.
    /// </summary>
    public ServiceAddress? Current {
        get {
            lock (_gate) {
                return _current;
            }
        }
    }

    /// <summary>Stores <paramref name="address"/> and reports whether it differs from the last one.</summary>
    /// <remarks>
    /// <see langword="null"/> withdraws the service.
    /// </remarks>
    public bool Set(ServiceAddress? address) {
        lock (_gate) {
            // Because the test uses ==, setting the same address, or null, a second time reports
            // no change.
            if (_current == address) {
                return false;
            }
            _current = address;
            return true;
        }
    }

    /// <returns>The current address.</returns>
    /// <exception cref="AR51Exception">No address is known.</exception>
    public ServiceAddress Require() =>
        Current ?? throw AR51Exception.ServiceUnavailable(_serviceName);
}
