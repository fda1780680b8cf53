// Plays Android's part: starts the app on the stand-in device, prints the screen, then carries out
// one command a line from standard input and prints the screen again.
using System;
using StandIn;

int dataArg = Array.IndexOf(args, "--data");
var device = new Device(typeof(Gefaehrdungskatalog.SplashActivity).Assembly, dataArg >= 0 ? args[dataArg + 1] : "appdata");

void Show(string happened)
{
    if (happened.Length > 0)
        Console.WriteLine(happened);
    Console.WriteLine(device.Screen());
}

Show(device.Start());
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    Console.WriteLine("> " + line);
    Show(device.Execute(line));
}
