// The example: plays the game scene from commands typed one a line (see README).
using System;
using System.Globalization;

static class Program
{
    const string Usage = "Commands: play MODE | swipe X1 Y1 X2 Y2 | force V | hit TAG | bump | wait S | click METHOD | show";

    /// <summary>
    /// Commands are read until input ends, and blank lines are skipped. Any exception, such as
    /// IndexOutOfRangeException for a missing argument or FormatException for a bad number, is
    /// printed and the loop goes on.
    /// </summary>
    static void Main()
    {
        Console.WriteLine(Usage);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
            {
                try
                {
                    Console.WriteLine(Run(words));
                }
                catch (Exception e)
                {
                    Console.WriteLine("Error: " + e.Message);
                }
            }
        }
    }

    static string Run(string[] words)
    {
        // InvariantCulture makes "0.5" parse the same whatever the system's culture is.
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words[0])
        {
            case "play":
                GameScene.Play(words[1]);
                return "Playing " + words[1] + ".";
            case "swipe":
                return GameScene.Swipe(Number(1), Number(2), Number(3), Number(4));
            case "force":
                GameScene.Force(Number(1));
                return "Force set to " + words[1] + ".";
            case "hit":
                // The rest of the line is joined because tags contain spaces: "hit Target Red"
                // looks up "Target Red".
                return GameScene.Hit(string.Join(" ", words, 1, words.Length - 1));
            case "bump":
                return GameScene.Bump();
            case "wait":
                GameScene.Wait(Number(1));
                return "Waited " + words[1] + " s.";
            case "click":
                return GameScene.Click(words[1]);
            case "show":
                return GameScene.Show();
        }
        // An unknown command prints the usage again.
        return Usage;
    }
}
