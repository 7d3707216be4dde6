// The start: loads scene 0, then runs the commands read from standard input until it ends or the game quits.
using System;

Host.Start();
string line;
while (!Host.Quit && (line = Console.ReadLine()) != null) Host.Execute(line);
