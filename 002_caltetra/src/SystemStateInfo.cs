/*
 * Reads device capabilities from Unity's SystemInfo and Screen, either as one multi-line report
 * string or as a memory size and core count used to classify the device.
 */
using UnityEngine;

public class SystemStateInfo{

	public static string printSystemInfo()
	{
		// Each entry begins with a newline, so the returned string starts with one; graphics and
		// system memory are reported in megabytes.
		return "\n显卡支持版本:" + SystemInfo.graphicsDeviceVersion
			+ "\n显存（M）：" + SystemInfo.graphicsMemorySize
			+ "\n显卡支持Shader层级：" + SystemInfo.graphicsShaderLevel
			+ "\n支持最大图片尺寸："+ SystemInfo.maxTextureSize
			+"\nnpotSupport："+ SystemInfo.npotSupport
			+ "\n操作系统："+ SystemInfo.operatingSystem
			+ "\nCPU处理核数："+ SystemInfo.processorCount
			+ "\nCPU类型："+ SystemInfo.processorType
			+ "\nsupportedRenderTargetCount："+ SystemInfo.supportedRenderTargetCount
			+ "\nsupports3DTextures："+ SystemInfo.supports3DTextures
			+ "\nsupportsAccelerometer："+ SystemInfo.supportsAccelerometer
			+ "\nsupportsComputeShaders："+ SystemInfo.supportsComputeShaders
			+ "\nsupportsGyroscope："+ SystemInfo.supportsGyroscope
			+ "\nsupportsImageEffects："+ SystemInfo.supportsImageEffects
			+ "\nsupportsInstancing："+ SystemInfo.supportsInstancing
			+ "\nsupportsLocationService："+ SystemInfo.supportsLocationService
			+ "\nsupportsRenderTextures："+ SystemInfo.supportsRenderTextures
			+ "\nsupportsRenderToCubemap："+ SystemInfo.supportsRenderToCubemap
			+ "\nsupportsShadows："+ SystemInfo.supportsShadows
			+ "\nsupportsSparseTextures："+ SystemInfo.supportsSparseTextures
			+ "\nsupportsStencil："+ SystemInfo.supportsStencil
			+ "\nsupportsVertexPrograms："+ SystemInfo.supportsVertexPrograms
			+ "\nsupportsVibration："+ SystemInfo.supportsVibration
			+ "\n内存大小：" + SystemInfo.systemMemorySize
			+ "\n屏幕分辨率宽度："+ Screen.currentResolution.width + "  高度：" + Screen.currentResolution.height
			+ "\n屏幕DPI："+ Screen.dpi
			;
	}

	/// <summary>
	/// Same megabyte value that higherLevel compares against 2500.
	/// </summary>
	public static int getSystemMemorySize()
	{
		return SystemInfo.systemMemorySize;
	}

	public static int getProcessorCount()
	{
		return SystemInfo.processorCount;
	}

	public static bool higherLevel()
	{
		printSystemInfo ();
		// Both limits are strict: 3072 MB with 4 cores gives true, while exactly 2500 MB, or 4096
		// MB with 3 cores, gives false.
		if (getSystemMemorySize () > 2500 && getProcessorCount () > 3) {
			Logger.Log("HigherLevel mobile!");
			return true;
		}
		return false;

	}

}
