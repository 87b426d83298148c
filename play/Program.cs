/*
 * Seeds the random generator from "--seed N" (default 0, last one wins), loads StartScene, then
 * passes each stdin line to Commands.Run until input ends or Run returns false.
 */
using System;
using UnityStandIn;

public static class Program
{
    public static void Main(string[] args)
    {
        int seed = 0;
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--seed")
            {
                seed = int.Parse(args[i + 1]);
            }
        }
        UnityEngine.Random.InitState(seed);
        Scenes.Register();
        Host.LoadScene("StartScene");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Commands.Run(line))
            {
                break;
            }
        }
    }
}
