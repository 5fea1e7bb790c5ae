/*
 * Runs a one-step sequential workflow and reports the value it leaves behind. Main passes 42 under
 * the key MyInputParameter, and the runtime assigns it to the matching public property before the
 * code activity runs. The activity prints a greeting and overwrites the value with 100, which the
 * completion handler then reads back.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Workflow.Activities;
using System.Workflow.Activities.Rules;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime;

namespace WorkflowConsoleApplication3
{
    public sealed class Workflow1:SequentialWorkflowActivity
    {
        private CodeActivity codeActivity1;

        public Workflow1()
        {
            this.InitializeComponent();
        }

        public int myInputParameter = 0;

        public int MyInputParameter
        {
            get { return myInputParameter; }
            set { myInputParameter = value; }
        }

        private void codeActivity1_ExecuteCode(object sender, EventArgs e)
        {
            Console.WriteLine("Hello WorkFlow");
            MyInputParameter = 100;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            this.codeActivity1 = new CodeActivity();
            this.codeActivity1.Name = "codeActivity1";
            this.codeActivity1.ExecuteCode += new EventHandler(this.codeActivity1_ExecuteCode);
            this.Activities.Add(this.codeActivity1);
            this.Name = "Workflow1";
            this.CanModifyActivities = false;
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            //创建工作流运行时对象
            WorkflowRuntime workflowRuntime = new WorkflowRuntime();
            AutoResetEvent waitHandle = new AutoResetEvent(false);
            workflowRuntime.WorkflowCompleted += new EventHandler<WorkflowCompletedEventArgs>(workflowRuntime_WorkflowCompleted);
            workflowRuntime.WorkflowTerminated += (sender, e) =>
            {
                Console.WriteLine(e.Exception.Message);
            };


            Dictionary<string, object> inputParameters = new Dictionary<string, object>();
            // The key must exactly match a public property name on Workflow1, or CreateWorkflow
            // rejects the parameters.
            inputParameters.Add("MyInputParameter", 42);//将42 传递给MyInputParameter

            WorkflowInstance instance = workflowRuntime.CreateWorkflow(typeof(Workflow1), inputParameters);
            instance.Start();
            // Workflows run on runtime threads, so this blocking read keeps the process alive
            // until a key is pressed.
            Console.Read();
        }

        private static void workflowRuntime_WorkflowCompleted(object sender, WorkflowCompletedEventArgs e)
        {
            // Output parameters are read from the workflow's public properties after it finishes,
            // so this prints 100, not 42.
            Console.WriteLine("MyOutputParameter:{0}", e.OutputParameters["MyInputParameter"].ToString());
        }
    }
}
