/*
 * Prints the processor, mainboard and hard disk IDs, then each command-line argument encrypted
 * with true and with false.
 */
#:project ../src/Securities.csproj
using Dormevio;

Console.WriteLine("Processor: " + Securities.GetProcessorID());
Console.WriteLine("Mainboard: " + Securities.GetMainID());
Console.WriteLine("Hard disk: " + Securities.GetHardDiskID());
foreach (string text in args)
{
    Console.WriteLine(text + ": " + Securities.EncryptText(text, true) + " " + Securities.EncryptText(text, false));
}
