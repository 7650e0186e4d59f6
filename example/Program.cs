using System;

// dotnet run --project example, then one command a line on standard input (see Host.Usage).
Host.Start();
Console.WriteLine(Host.Usage);
string line;
while ((line = Console.ReadLine()) != null)
{
	Console.WriteLine("> " + line);
	try
	{
		if (!Host.Do(line))
			break;
	}
	catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException)
	{
		Console.WriteLine(e.Message);
	}
}
