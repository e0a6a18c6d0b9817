// Starts City Driving and reads its commands, one a line, from standard input (see README.md).
// The first argument, where given, is the PlayerPrefs file (PlayerPrefs.txt by default).
using System;

Game game = new Game(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
string line;
while ((line = Console.ReadLine()) != null) {
	try {
		// A false result from Run ends the input loop; a throwing command only prints its error.
		if (!game.Run(line.Trim())) {
			break;
		}
	} catch (Exception e) {
		Console.WriteLine(line + ": " + e.Message);
	}
}
