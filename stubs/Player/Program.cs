// The start: stands in for the Unity player. Registers the scenes and prefabs, loads BaseScene
// with the entrance from the command line, runs the frames, then prints the log and the texts on
// screen; then reads the user's input steps (see Steps) from standard input, printing the screen after each.
using System;
using System.Globalization;

namespace Player
{
    public static class Program
    {
        /// <summary>Arguments: [sceneType prefabsType valueId] [seconds]; default entrance 0 0 0, 5 seconds.</summary>
        public static int Main(string[] args)
        {
            int[] entrance = { 0, 0, 0 };
            float seconds = 5f;
            if (args.Length != 0 && args.Length != 1 && args.Length != 3 && args.Length != 4)
            {
                Console.Error.WriteLine("usage: Player [sceneType prefabsType valueId] [seconds]");
                return 2;
            }
            if (args.Length >= 3)
                for (int i = 0; i < 3; i++) entrance[i] = int.Parse(args[i], CultureInfo.InvariantCulture);
            if (args.Length == 1 || args.Length == 4) seconds = float.Parse(args[args.Length - 1], CultureInfo.InvariantCulture);
            Player.Start(entrance[0], entrance[1], entrance[2]);
            Player.RunSeconds(seconds);
            PrintScreen();
            for (string step; (step = Console.In.ReadLine()) != null;)
            {
                Console.WriteLine("---- " + step);
                if (!Steps.Run(step, Console.Out)) Console.WriteLine("unknown step: " + step);
                PrintScreen();
            }
            return 0;
        }

        static void PrintScreen()
        {
            Console.WriteLine("---- on screen ----");
            foreach (string line in Player.Screen()) Console.WriteLine(line);
        }
    }
}
