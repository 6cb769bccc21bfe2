// The host's entry: reads commands from the file named as the argument, or from standard input.
using System;
using System.IO;

public static class Program
{
    public static int Main(string[] args)
    {
        using (TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In)
        {
            Host.Reset();
            Host.Run(input, Console.Out);
        }
        return 0;
    }
}
