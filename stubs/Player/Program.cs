// The start: stands in for the Unity player. Registers the scenes and prefabs, loads BaseScene
// with the entrance from the command line, runs the frames, then prints the log and the texts on
// screen (and the audio clips playing); then reads the user's input steps (see Steps) from standard input, printing the screen after each,
// until they end or the player quits (Application.Quit).
using System;
using System.Globalization;

namespace Player
{
    public static class Program
    {
        /// <summary>
        /// Arguments: [sceneType prefabsType valueId] [seconds]; default entrance 0 0 0, 5 seconds.
        /// Or example_scene [seconds]: the audio library's example scene first.
        /// </summary>
        public static int Main(string[] args)
        {
            int[] entrance = { 0, 0, 0 };
            float seconds = 5f;
            bool example = args.Length > 0 && args[0] == "example_scene";
            if (example ? args.Length > 2 : args.Length != 0 && args.Length != 1 && args.Length != 3 && args.Length != 4)
            {
                Console.Error.WriteLine("usage: Player [sceneType prefabsType valueId] [seconds] | example_scene [seconds]");
                return 2;
            }
            if (example)
            {
                if (args.Length == 2) seconds = float.Parse(args[1], CultureInfo.InvariantCulture);
                Player.Start("example_scene");
            }
            else
            {
                if (args.Length >= 3)
                    for (int i = 0; i < 3; i++) entrance[i] = int.Parse(args[i], CultureInfo.InvariantCulture);
                if (args.Length == 1 || args.Length == 4) seconds = float.Parse(args[args.Length - 1], CultureInfo.InvariantCulture);
                Player.Start(entrance[0], entrance[1], entrance[2]);
            }
            Player.RunSeconds(seconds);
            PrintScreen();
            for (string step; (step = Console.In.ReadLine()) != null;)
            {
                Console.WriteLine("---- " + step);
                if (!Steps.Run(step, Console.Out)) Console.WriteLine("unknown step: " + step);
                if (UnityEngine.StandIn.Frames.HasQuit) { Console.WriteLine("---- the player quit"); break; }
                PrintScreen();
            }
            return 0;
        }

        static void PrintScreen()
        {
            Console.WriteLine("---- on screen ----");
            foreach (string line in Player.Screen()) Console.WriteLine(line);
            foreach (UnityEngine.AudioSource audio in UnityEngine.Object.FindObjectsOfType<UnityEngine.AudioSource>())
                if (audio.isPlaying && audio.clip != null) Console.WriteLine("playing: " + audio.clip.name);
        }
    }
}
