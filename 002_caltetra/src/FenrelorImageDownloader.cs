/// <summary>
/// Load states and the callback of a native image load (ImageLoader.Load(url).IntoNatvie).
/// </summary>
public class FenrelorImageDownloader
{
	public enum State
	{
		idle,
		loading,
		failed,
		success,
		complete,
	}

	/// <summary>
	/// texId is the native texture id, or -1 when the state carries no texture.
	/// </summary>
	public delegate void ImageDownLoadCallback(int texId, State state);
}
