// The start: loads "Title" (or the scene named as its argument) and plays the game from commands typed on standard input, one a line.
using System;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Host.Start(args.Length > 0 ? args[0] : "Title");
        Host.PrintTexts();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Engine.Print("> " + line.Trim());
            if (!Host.Run(line)) break;
        }
    }
}
