using System;

/// <summary>
/// The start: plays the game from commands read one a line from standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Commands.Begin();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Commands.Run(line);
        }
    }
}
