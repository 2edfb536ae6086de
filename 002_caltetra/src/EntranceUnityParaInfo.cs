/*
 * Carries three ints, a scene type, a prefabs type and a value id, between callers. The
 * Serializable attribute with public fields lets Unity serializers such as JsonUtility read and
 * write them, and each getter and setter maps one-to-one onto a field.
 */
using System;

[Serializable]
public class EntranceUnityParaInfo
{
    public int mUnitySceneType;
    public int mUnityPrefabsType;
    public int mUnityValueId;

    public EntranceUnityParaInfo(int unitySceneType, int unityPrefabsType, int unityValueId)
    {
        mUnitySceneType = unitySceneType;
        mUnityPrefabsType = unityPrefabsType;
        mUnityValueId = unityValueId;
    }

    public int getUnitySceneType()
    {
        return mUnitySceneType;
    }

    public void setUnitySceneType(int mUnitySceneType)
    {
        this.mUnitySceneType = mUnitySceneType;
    }

    public int getUnityPrefabsType()
    {
        return mUnityPrefabsType;
    }

    public void setUnityPrefabsType(int mUnityPrefabsType)
    {
        this.mUnityPrefabsType = mUnityPrefabsType;
    }

    public int getUnityValueId()
    {
        return mUnityValueId;
    }

    public void setUnityValueId(int mUnityValueId)
    {
        this.mUnityValueId = mUnityValueId;
    }
}
