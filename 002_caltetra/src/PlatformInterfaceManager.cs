/*
 * Exposes the most recently awoken instance as a static singleton and creates its platform
 * interface lazily on first access to Protocol.
 */
using UnityEngine;

public class PlatformInterfaceManager : MonoBehaviour {

    //静态变量保存唯一的实例
    private static PlatformInterfaceManager instance;

    //具体到各平台使用的方案
    private IInterfaceManager mProtocol;
	
    public static PlatformInterfaceManager Instance
    {
        get
        {
            return instance;
        }
    }

    public IInterfaceManager Protocol
    {
        get {
            // Created on first read, so no platform object exists until something asks for
            // Protocol.
            if (mProtocol == null) {
                CreatePlatformInterfaceManager();
            }
            return mProtocol;
        }
    }

    private void Awake()
    {
        instance = this;
    }

    private void Start() {
    }

    //创建平台接口代理
    private void CreatePlatformInterfaceManager() {
        mProtocol = new AndroidInterfaceManager();
    }
}
