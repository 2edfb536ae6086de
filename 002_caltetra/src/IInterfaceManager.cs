/// <summary>
/// The platform interface: the host's content requests and its reporting hooks.
/// </summary>
public interface IInterfaceManager : IProtocolProxy, IBeaconProxy
{
}
