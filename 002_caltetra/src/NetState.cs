/// <summary>
/// Network codes as NetWorkState.NetworkState() returns them.
/// </summary>
public static class NetState
{
    public const int NET_NONE = NetWorkState.NO_NETWORK;
}
