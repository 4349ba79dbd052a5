// The start: plays the Unity player's part, about 60 frames a second, and reads typed commands.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

public static class Program
{
    public static void Main()
    {
        var commands = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                commands.Add(line);
            }
            commands.Add("quit");
        }) { IsBackground = true }.Start();

        var player = new Player(Console.Out);
        player.Start();
        var clock = Stopwatch.StartNew();
        var frames = 0L;
        while (true)
        {
            while (commands.TryTake(out var command) && player.Execute(command))
            {
            }
            if (player.isQuit)
            {
                break;
            }
            // Each frame advances exactly FRAME, however long it really took, unlike Unity's
            // measured deltaTime.
            player.Step(Player.FRAME);
            frames++;
            var wait = frames * Player.FRAME * 1000 - clock.ElapsedMilliseconds;
            if (wait > 0)
            {
                Thread.Sleep((int)wait);
            }
        }
    }
}
