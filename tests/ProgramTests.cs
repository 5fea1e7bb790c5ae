/*
 * Runs a console program's entry point with its output captured and scripted input, then checks
 * the exact text it printed.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;

public class ProgramTests
{
    private static string Run(Assembly program)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new EnterAfterTwoLines(output));
        // The entry point gets an empty argument array.
        program.EntryPoint.Invoke(null, new object[] { new string[0] });
        return output.ToString();
    }

    // A user who presses Enter once the program has printed two lines.
    private class EnterAfterTwoLines(StringWriter output) : StringReader(Environment.NewLine)
    {
        public override int Read()
        {
            // Waits up to five seconds for two printed lines. For example, "a" + NewLine + "b" +
            // NewLine splits into three parts. Only then does the reader hand back Enter.
            SpinWait.SpinUntil(() => { lock (Console.Out) return output.ToString().Split(Environment.NewLine).Length > 2; }, 5000);
            return base.Read();
        }
    }

    [Fact]
    public void WorkflowConsoleApplicationPrintsTheWorkflowsOutput()
    {
        string output = Run(typeof(WorkflowConsoleApplication3.Workflow1).Assembly);
        Assert.Equal("Hello WorkFlow" + Environment.NewLine + "MyOutputParameter:100" + Environment.NewLine, output);
    }

    [Fact]
    public void WFDemoPrintsTheWorkflowsOutput()
    {
        string output = Run(Assembly.Load("WFDemo"));
        Assert.Equal("Hello WorkFlow" + Environment.NewLine + "OutputParameter:100" + Environment.NewLine, output);
    }
}
