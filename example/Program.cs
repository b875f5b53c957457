using System;

// The start: plays the host for the game's scripts, reading commands from standard input.
var host = new Host();
string line;
while ((line = Console.ReadLine()) != null)
    host.Run(line);
