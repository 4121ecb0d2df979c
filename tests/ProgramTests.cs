/*
 * Checks a console program in-process: each test redirects the console, invokes the Program
 * assembly's entry point with one input line, and inspects the printed lines for either a
 * printable message or the refusal.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

public class ProgramTests
{
    // Runs the Program assembly's entry point with the given line as standard input and returns
    // the lines it prints.
    private static string[] Run(string input)
    {
        // The original streams are kept so the finally block can restore them even if the entry
        // point throws.
        TextReader oldIn = Console.In;
        TextWriter oldOut = Console.Out;
        StringWriter output = new StringWriter();
        try
        {
            // The trailing newline makes a line read return exactly the input.
            Console.SetIn(new StringReader(input + Environment.NewLine));
            Console.SetOut(output);
            Assembly.Load("Program").EntryPoint.Invoke(null, null);
        }
        finally
        {
            Console.SetIn(oldIn);
            Console.SetOut(oldOut);
        }
        // The prompt ends with a newline, so it lands alone in element zero and the reply in
        // element one.
        return output.ToString().Split(Environment.NewLine);
    }

    [Fact]
    public void ExpectedPasswordPrintsTheMessage()
    {
        string[] lines = Run("p@s$w0rD");
        Assert.Equal("Input password: ", lines[0]);
        Assert.NotEqual("", lines[1]);
        Assert.NotEqual("Incorrect password.", lines[1]);
        // Every character must be printable ASCII, space through tilde.
        Assert.True(lines[1].All(c => c >= ' ' && c <= '~'));
    }

    [Fact]
    public void WrongPasswordIsRefused()
    {
        string[] lines = Run("password");
        Assert.Equal("Input password: ", lines[0]);
        Assert.Equal("Incorrect password.", lines[1]);
    }
}
