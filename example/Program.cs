// The start: run from the checkout's root. Frames run at about 30 a second; each input line is one user action
// (see README.md); "wait SECONDS" lets frames run before the next line. It stops at the end of input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            BlockingCollection<string> lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();

            string root = Directory.GetCurrentDirectory();
            Game.Start(root, Path.Combine(root, "Assets", "StreamingAssets"), Path.Combine(root, "Temp", "persistent"));
            Stopwatch clock = Stopwatch.StartNew();
            double waitUntil = 0;
            while (!lines.IsCompleted || clock.Elapsed.TotalSeconds < waitUntil)
            {
                Host.RunFrame();
                string line;
                if (clock.Elapsed.TotalSeconds >= waitUntil && lines.TryTake(out line))
                {
                    if (line.StartsWith("wait ")) waitUntil = clock.Elapsed.TotalSeconds + double.Parse(line.Substring(5));
                    else
                    {
                        // As Unity, an exception out of a handler is logged and the game goes on.
                        string output = "";
                        try { output = Game.Do(line); }
                        catch (Exception e) { UnityEngine.Debug.LogException(e is System.Reflection.TargetInvocationException ? e.InnerException : e); }
                        Console.Write(output != "" ? output.TrimEnd('\n') + "\n" : "");
                    }
                }
                Thread.Sleep(33);
            }
        }
    }
}
