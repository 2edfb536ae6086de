/*
 * Posts one serialized Jce request to a fixed server and passes the decoded reply to a callback.
 * Builder fills req and callback, and Send starts sendRequest as a coroutine on
 * PlatformInterfaceManager.Instance, so Req and Callback must be called before Send.
 */
using UnityEngine;
using Wup.Jce;
using System.Collections;
using System.Linq;

public class ProtocolEditorTask
{

	public class Builder
	{
		private ProtocolEditorTask task;

		public Builder ()
		{
			task = new ProtocolEditorTask ();
		}

		public Builder Req (JceStruct req)
		{
			task.req = req;
			return this;
		}

		public Builder Callback (ProtocolCallback callback)
		{
			task.callback = callback;
			return this;
		}

		public Builder Send ()
		{
			PlatformInterfaceManager.Instance.StartCoroutine (task.sendRequest ());
			return this;
		}
	}

	public const string SERVER = "http://protocol-server.example/play";

	private JceStruct req;

	private ProtocolCallback callback;

	IEnumerator sendRequest ()
	{
		var www = new WWW (SERVER, ProtocolPackage.PackageRequest (req));
		yield return www;
		Debug.Log ("www end");

		if (www.error == null) {
			// Drops the first five bytes before unpacking. The callback runs only when a non-null
			// JceStruct results, always with error code 0. A failed request is only logged.
			byte[] data = www.bytes.Skip (5).ToArray ();
			caltetra.Response response = ProtocolPackage.UnpackageResponse (data);
			JceStruct rsp = response == null ? null : ProtocolPackage.UnpackageJceResponse (req, response.body.ToArray ());
			if (rsp != null) {
				callback (0, req, rsp);
			}
		} else {
			Debug.LogError ("error " + www.error);
		}
	}

}
