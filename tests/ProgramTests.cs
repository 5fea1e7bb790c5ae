using System;
using System.IO;
using System.Reflection;
using Xunit;

public class ProgramTests
{
    private static string Run(Assembly program)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader(""));
        program.EntryPoint.Invoke(null, new object[] { new string[0] });
        return output.ToString();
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
