// Stand-in for the Google VR SDK's GvrViewer (the headset): a head pose that tests and the Player set, identity at start.
using UnityEngine;

/// <summary>A position and orientation.</summary>
public class Pose3D
{
	public Vector3 Position { get; protected set; }
	public Quaternion Orientation { get; protected set; }

	public Pose3D() : this(Vector3.zero, Quaternion.identity) { }

	public Pose3D(Vector3 position, Quaternion orientation)
	{
		Position = position;
		Orientation = orientation;
	}
}

/// <summary>The viewer profile the camera reads: lens separation and the stereo settings.</summary>
public class GvrProfile
{
	public struct Lenses { public float separation; }
	public struct Viewer { public Lenses lenses; }
	public struct Settings { public float stereoPaddingX, stereoPaddingY, screenParallax; }

	public Viewer viewer = new Viewer { lenses = new Lenses { separation = 0.064f } };
	public Settings settings;
}

public class GvrViewer
{
	public enum Eye { Left, Right }
	public enum Distortion { Distorted, Undistorted }

	static GvrViewer instance;
	RenderTexture stereoScreen;

	public static GvrViewer Instance { get { return instance ?? (instance = new GvrViewer()); } }

	/// <summary>The head pose; there is no sensor, so it is what the tests or the Player set.</summary>
	public Pose3D HeadPose { get; set; } = new Pose3D();

	public GvrProfile Profile { get; set; } = new GvrProfile();

	/// <summary>Always true: the camera recomputes its eyes once a frame.</summary>
	public bool ProfileChanged { get { return true; } }

	public RenderTexture StereoScreen { get { return stereoScreen ?? (stereoScreen = new RenderTexture(Screen.width, Screen.height, 16)); } }

	/// <summary>Reads the device: the pose stays as set.</summary>
	public void UpdateState() { }

	public void InitDevice() { }

	public void AddPrePostRenderStages() { }

	/// <summary>A symmetric 90° perspective per eye (near 0.3, far 1000); off-center terms are 0.</summary>
	public Matrix4x4 Projection(Eye eye, Distortion distortion)
	{
		float near = 0.3f, far = 1000f;
		Matrix4x4 m = new Matrix4x4();
		m[0, 0] = 1f;
		m[1, 1] = 1f;
		m[2, 2] = (near + far) / (near - far);
		m[2, 3] = 2 * near * far / (near - far);
		m[3, 2] = -1f;
		return m;
	}

	public void OnDisable() { }

	public void OnApplicationPause(bool pause) { }

	public void OnApplicationFocus(bool focus) { }

	public void OnLevelWasLoaded(int level) { }

	public void OnApplicationQuit() { }

	public void OnDestroy() { }
}
