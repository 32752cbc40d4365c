// 控制台入口: Play [--save DIR]; 每行一个命令 (见 Commands)
using System;
using System.IO;
using System.Text;

public static class Program
{
    public static int Main(string[] args)
    {
        string save = "save";
        // Only the last --save that has a value counts; a trailing --save with no value is
        // ignored.
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--save")
            {
                save = args[i + 1];
            }
        }
        // UTF-8 without a byte order mark keeps non-ASCII game text readable and puts no BOM at
        // the start of the output.
        Console.OutputEncoding = new UTF8Encoding(false);
        Boot.Start(Path.GetFullPath(save));
        // The first screen is printed before any input is read; reading stops at end of input or
        // when Execute returns false.
        Commands.Execute("show Canvas", Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Commands.Execute(line, Console.Out))
            {
                break;
            }
        }
        return 0;
    }
}
