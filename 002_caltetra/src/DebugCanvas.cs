/*
 * Holds UI width and distance settings and, on Android only, keeps them as JSON in config.txt
 * under the persistent data path. Awake sets the static instance and loads the config. A file that
 * exists pushes its values into UIManager; otherwise the config copies UIManager's current values.
 * The sliders read UIConfig in their Start, which relies on this Awake running first.
 */
using System.IO;
using UnityEngine;

public class DebugCanvas : MonoBehaviour
{
    public class Config
    {
        public float width;
        public float distance;
    }

    private static DebugCanvas instance;
    public static DebugCanvas Instance
    {
        get
        {
            // Falls back to a scene search when read before this object's Awake has assigned it.
            if (instance == null)
            {
                instance = FindObjectOfType<DebugCanvas>();
            }
            return instance;
        }
    }

    public Config UIConfig { get; set; }

	// Use this for initialization
	void Awake ()
    {
        instance = this;
        LoadConfig();
    }

    private void Start()
    {
    }

    public void LoadConfig()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            string path = Application.persistentDataPath + "/";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            if (File.Exists(path + "config.txt"))
            {
                StreamReader sr = new StreamReader(path + "config.txt");
                UIConfig = JsonUtility.FromJson<Config>(sr.ReadToEnd());
                sr.Close();

                // Loaded values override UIManager's current width and distance.
                UIManager.Instance.UIWidth = UIConfig.width;
                UIManager.Instance.UIDistance = UIConfig.distance;
            }
            else
            {
                UIConfig = new Config();
                UIConfig.width = UIManager.Instance.UIWidth;
                UIConfig.distance = UIManager.Instance.UIDistance;
            }
        }
        else
        {
            // Other platforms never touch a file; the config only mirrors UIManager.
            UIConfig = new Config();
            UIConfig.width = UIManager.Instance.UIWidth;
            UIConfig.distance = UIManager.Instance.UIDistance;
        }
    }

    public void WriteConfig()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            string path = Application.persistentDataPath + "/";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            if (!File.Exists(path + "config.txt"))
            {
                File.Create(path + "config.txt").Dispose();
            }
            string jsonConfig = JsonUtility.ToJson(UIConfig);
            // StreamWriter replaces the file's contents with the full JSON on every call.
            StreamWriter sw = new StreamWriter(path + "config.txt");
            sw.Write(jsonConfig);
            sw.Close();
        }
    }
}
