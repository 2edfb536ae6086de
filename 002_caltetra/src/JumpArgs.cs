/*
 * Carries named arguments in a Hashtable. Put throws on a key that is already present, and Get
 * returns the default or a given fallback for a missing key or a stored null.
 */
using System.Collections;
public class JumpArgs {

	private Hashtable mArgs;

	public JumpArgs() {
		mArgs = new Hashtable();
	}

	public bool Put<V>(string key,V value) {
		mArgs.Add (key, value);
		return true;
	}

	public V Get<V>(string key) {
		object obj = mArgs [key];
		if (obj != null) {
			return (V)obj;
		} else {
			return default(V);
		}
	}

	public V Get<V>(string key,V defaultValue) {
		object obj = mArgs[key];
		if (obj != null) {
			return (V)obj;
		} else {
			return defaultValue;
		}
	}
}
