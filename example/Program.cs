// The start: the host sets up the scene, then runs one typed command a line until `quit` or the end of input.
using System;

public static class Program
{
    public static void Main()
    {
        Host host = Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
            if (!host.Command(line)) return;
        host.Command("quit");
    }
}
