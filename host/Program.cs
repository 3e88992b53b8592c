// The start: it does the Unity player's part. It loads the Menu and runs frames driven by the
// commands typed on standard input (see the README), until quit or the end of input.
using System;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static void Main()
        {
            PlayerPrefs.Load("PlayerPrefs.txt");
            Scenes.Register();
            Engine.LoadNow("Menu");
            Engine.Frame();
            string line;
            while (!Engine.quit && (line = Console.ReadLine()) != null)
            {
                string output = Commands.Run(line);
                if (output != null) Console.WriteLine(output);
            }
            // Closing the window saves the preferences, as Application.Quit does.
            if (!Engine.quit) Application.Quit();
        }
    }
}
