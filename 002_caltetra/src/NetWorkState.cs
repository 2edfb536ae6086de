/*
 * Wraps Unity's Application.internetReachability in a singleton that caches the last reading and
 * passes each change to listeners as a before/after pair. The static NetworkState() is a separate
 * path that maps reachability straight to the integer codes below without touching the cache. Each
 * Notify method queues a closure through DoOnMainThread.Enqueue. When that closure runs, it takes
 * the cached value as before, re-reads reachability and calls onNetworkChanged. GetNetType,
 * IsNetAvailable and IsWifi also refresh the cache, so a query made after a change but before the
 * queued closure runs makes before equal after.
 */
using UnityEngine;

public class NetWorkState
{
    public delegate void NetworkConnected(NetworkReachability type);

    public delegate void NetworkDisconnected(NetworkReachability type);

    public delegate void NetworkChanged(NetworkReachability before, NetworkReachability after);

    public const int NETWORK_2G = 1;
	public const int NETWORK_3G = 2;
	public const int NETWORK_4G = 3;
	public const int WIFI_NETWORK = 4;
	public const int NO_NETWORK = 5;

	/// <summary>
	/// The codes NetworkState() returns for no network and for carrier data.
	/// </summary>
	public static class NetworkType
	{
		public const int NONE = NO_NETWORK;
		public const int MOBILE = NETWORK_3G;
	}

	private static NetWorkState instance;
	/// <summary>
	/// Cached reachability; only RefreshNetType writes it, and the Notify closures read it as the
	/// previous state.
	/// </summary>
	private NetworkReachability NetType;
	/// <summary>
	/// Returns only NO_NETWORK, WIFI_NETWORK or NETWORK_3G; a reachability value matching none of
	/// the three checks also yields NO_NETWORK.
	/// </summary>
	public static int NetworkState() {
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			Logger.Log("没有联网！！！");
			return NO_NETWORK;
		}else if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			Logger.Log("使用Wi-Fi！！！");
			return WIFI_NETWORK;
		}else if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			Logger.Log("使用移动网络！！！");
			return NETWORK_3G;
		}
		return NO_NETWORK;
	}

        public static NetWorkState Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new NetWorkState();
            }
            return instance;
        }
    }

    private NetworkConnected onNetworkConnected;
    private NetworkDisconnected onNetworkDisconnected;
    private NetworkChanged onNetworkChanged;

    private NetWorkState()
    {
        RefreshNetType();
    }

    public NetworkReachability GetNetType()
    {
        RefreshNetType();
        return NetType;
    }

    public bool IsNetAvailable()
    {
        return GetNetType() != NetworkReachability.NotReachable;
    }

    public bool IsWifi()
    {
        return GetNetType() == NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    /// <summary>
    /// Delegate +=, so adding the same handler twice makes it run twice per change; each
    /// UnregisterCallback call removes one copy.
    /// </summary>
    public void RegisterCallback(NetworkChanged networkChanged)
    {
        onNetworkChanged += networkChanged;
    }

    public void UnregisterCallback(NetworkChanged networkChanged)
    {
        onNetworkChanged -= networkChanged;
    }

    private void RefreshNetType()
    {
       NetType = Application.internetReachability;
    }

    public void NotifyConnected(int apn)
    {
        DoOnMainThread.Enqueue(() =>
        {
            // prev is read when the queued closure runs, not when NotifyConnected was called.
            var prev = NetType;
            RefreshNetType();
            if (onNetworkChanged != null)
            {
                onNetworkChanged(prev, NetType);
            }
        });
    }

    public void NotifyDisconnected(int apn)
    {
        DoOnMainThread.Enqueue(() =>
        {
            var prev = NetType;
            RefreshNetType();
            if (onNetworkChanged != null)
            {
                onNetworkChanged(prev, NetType);
            }
        });
    }

    public void NotifyConnectChanged(int prevApn, int curApn)
    {
        DoOnMainThread.Enqueue(() =>
        {
            var prev = NetType;
            RefreshNetType();
            if (onNetworkChanged != null)
            {
                onNetworkChanged(prev, NetType);
            }
        });
    }
}
