// Stand-in for Windows Workflow Foundation 3 (System.Workflow.*), which only the .NET Framework on Windows ships:
// just the members that the project calls. A started workflow runs its activities in order on the thread pool;
// once the runtime is disposed, workflows that have not begun do not run.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Workflow.ComponentModel;

namespace System.Workflow.ComponentModel
{
    public class Activity
    {
        public string Name { get; set; }

        internal virtual void Execute() { }
    }

    public class CompositeActivity : Activity
    {
        public List<Activity> Activities { get; } = new List<Activity>();

        /// <summary>
        /// In this stub the flag does nothing; in Workflow Foundation, changing Activities while it
        /// is false throws InvalidOperationException.
        /// </summary>
        protected bool CanModifyActivities { get; set; }

        internal override void Execute()
        {
            foreach (Activity activity in Activities)
                activity.Execute();
        }
    }
}

namespace System.Workflow.Activities
{
    public class SequentialWorkflowActivity : CompositeActivity { }

    public class CodeActivity : Activity
    {
        public event EventHandler ExecuteCode;

        internal override void Execute() => ExecuteCode?.Invoke(this, EventArgs.Empty);
    }
}

namespace System.Workflow.Activities.Rules { internal class Placeholder { } }
namespace System.Workflow.ComponentModel.Compiler { internal class Placeholder { } }
namespace System.Workflow.ComponentModel.Serialization { internal class Placeholder { } }

namespace System.Workflow.Runtime
{
    public class WorkflowRuntime : IDisposable
    {
        public event EventHandler<WorkflowCompletedEventArgs> WorkflowCompleted;
        public event EventHandler<WorkflowTerminatedEventArgs> WorkflowTerminated;

        private volatile bool stopped;

        public WorkflowInstance CreateWorkflow(Type workflowType, Dictionary<string, object> namedArgumentValues)
        {
            Activity workflow = (Activity)Activator.CreateInstance(workflowType);
            foreach (KeyValuePair<string, object> argument in namedArgumentValues)
            {
                MethodInfo setter = workflowType.GetProperty(argument.Key)?.GetSetMethod();
                if (setter == null)
                    throw new ArgumentException("No writable property " + argument.Key, nameof(namedArgumentValues));
                setter.Invoke(workflow, new[] { argument.Value });
            }
            return new WorkflowInstance { Run = () => Run(workflow) };
        }

        internal void Run(Activity workflow)
        {
            if (stopped)
                return;
            try
            {
                workflow.Execute();
            }
            catch (Exception exception)
            {
                WorkflowTerminated?.Invoke(this, new WorkflowTerminatedEventArgs { Exception = exception });
                return;
            }
            Dictionary<string, object> outputs = workflow.GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(property => property.GetGetMethod() != null)
                .ToDictionary(property => property.Name, property => property.GetValue(workflow));
            WorkflowCompleted?.Invoke(this, new WorkflowCompletedEventArgs { OutputParameters = outputs });
        }

        public void Dispose() => stopped = true;
    }

    public class WorkflowInstance
    {
        internal Action Run;

        public void Start() => ThreadPool.QueueUserWorkItem(state => Run());
    }

    public class WorkflowCompletedEventArgs : EventArgs
    {
        public Dictionary<string, object> OutputParameters { get; internal set; }
    }

    public class WorkflowTerminatedEventArgs : EventArgs
    {
        public Exception Exception { get; internal set; }
    }
}
