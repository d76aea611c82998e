/*
 * Base of every test: each test gets a new Scene, captures console output so Printed shows what
 * the scripts wrote, and on Dispose fails if the engine recorded any exception.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the scene as the start does and plays it with the start's commands; no script may throw.
public abstract class Play : IDisposable
{
    protected readonly Scene scene = new Scene();
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        // Console output is process-wide, one reason the assembly runs its tests one at a time.
        Console.SetOut(output);
    }

    protected string Printed
    {
        get { return output.ToString(); }
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            scene.Command(command);
        }
    }

    protected void OpenPong()
    {
        Do("click Pong", "wait 100");
    }

    protected static GameObject Find(string name)
    {
        // Returns null when no object has that name.
        return Engine.objects.FirstOrDefault(o => o.name == name);
    }

    protected static Vector3 At(Component component)
    {
        return component.transform.position;
    }

    public void Dispose()
    {
        Assert.Empty(Engine.exceptions);
    }
}
