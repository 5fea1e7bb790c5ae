/*
 * Runs one workflow instance with an input value and blocks Main until it completes or terminates;
 * a completion handler prints the result.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using WorkflowConsoleApplication3;
using System.Workflow.Runtime;

namespace WFDemo
{
    class Program
    {
        static void Main(string[] args)
        {
            using (WorkflowRuntime workflowRuntime = new WorkflowRuntime())
            {
                AutoResetEvent waitHandle = new AutoResetEvent(false);
                // Registered before the Set lambda, so the output prints before Main resumes and
                // disposes the runtime.
                workflowRuntime.WorkflowCompleted += new EventHandler<WorkflowCompletedEventArgs>(workflowRuntime_WorkflowCompleted);
                workflowRuntime.WorkflowCompleted += (sender, e) => waitHandle.Set();
                // Termination also signals, so a failed instance cannot leave WaitOne blocked
                // forever.
                workflowRuntime.WorkflowTerminated += (sender, e) => waitHandle.Set();

                Dictionary<string, object> inputParams = new Dictionary<string, object>();
                inputParams.Add("MyInputParameter", 42);
                WorkflowInstance sampleWorkflow = workflowRuntime.CreateWorkflow(typeof(Workflow1), inputParams);
                sampleWorkflow.Start();
                waitHandle.WaitOne();
            }
        }

        private static void workflowRuntime_WorkflowCompleted(object sender, WorkflowCompletedEventArgs e)
        {
            // Reads the output stored under the same name as the input.
            Console.WriteLine("OutputParameter:{0}", e.OutputParameters["MyInputParameter"].ToString());
        }
    }
}
