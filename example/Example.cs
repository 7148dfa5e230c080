#:project ../src/PelbeRex.csproj
// Plays the COM caller's part: creates a CPelbeRex, calls it through IPelbeRex on the JSON read
// from standard input, and prints each code with its description or name, one pair a line.
using PelbeRex;

IPelbeRex rex = new CPelbeRex();
var json = Console.In.ReadToEnd();
string[] codes, texts;
switch (args.Length > 0 ? args[0] : "")
{
    case "passengers": rex.GetPassengerTypeDetails(json, out codes, out texts); break;
    case "carriers": rex.GetCarrierDetails(json, out codes, out texts); break;
    case "locations": rex.GetLocationDetails(json, out codes, out texts); break;
    default:
        Console.Error.WriteLine("usage: dotnet run example/Example.cs -- passengers|carriers|locations < input.json");
        return 2;
}
for (var i = 0; i < codes.Length; i++)
    Console.WriteLine($"{codes[i]}\t{texts[i]}");
return 0;
