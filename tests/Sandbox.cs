/*
 * Each Run puts the data folder and language in the environment, then loads this test assembly
 * again into a new AssemblyLoadContext and invokes the body from that copy. The context reloads
 * Game, Stubs, Example and Tests from the program folder, so their statics start fresh. Returning
 * null sends any other assembly, such as xUnit, to the default context.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs a test body in a load context of its own, so that the game's and the engine's static state starts anew, as
/// at a launch. Bodies are static lambdas; PERSISTENT_DATA_PATH is the folder given.
/// </summary>
static class Sandbox
{
    static readonly string[] Fresh = { "Game", "Stubs", "Example", "Tests" };

    class Context : AssemblyLoadContext
    {
        protected override Assembly Load(AssemblyName name)
        {
            return Array.IndexOf(Fresh, name.Name) < 0 ? null
                : LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
        }
    }

    public static string NewDataPath()
    {
        string path = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(path);
        return path;
    }

    public static void Run(Action body, string dataPath = null, string lang = "en_US.UTF-8")
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath ?? NewDataPath());
        Environment.SetEnvironmentVariable("LANG", lang);
        // LC_ALL and LC_MESSAGES override LANG under POSIX, so both are cleared to let LANG
        // decide.
        Environment.SetEnvironmentVariable("LC_ALL", null);
        Environment.SetEnvironmentVariable("LC_MESSAGES", null);
        Assembly tests = new Context().LoadFromAssemblyPath(typeof(Sandbox).Assembly.Location);
        MethodInfo method = body.Method;
        Type type = tests.GetType(method.DeclaringType.FullName, true);
        // Static bodies need no target; a body that captures variables would get a new closure
        // instance whose fields are empty.
        object target = method.IsStatic ? null : Activator.CreateInstance(type, true);
        try
        {
            type.GetMethod(method.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .Invoke(target, null);
        }
        catch (TargetInvocationException e)
        {
            // Rethrows the body's own exception with its stack trace, so xUnit reports the failed
            // assertion rather than the reflection wrapper.
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }
}
