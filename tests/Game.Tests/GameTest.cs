using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Base of every test: a fresh engine with the start's scenes, seeded Random and the output kept.
// A run that prints an error fails.
public abstract class GameTest : IDisposable
{
    protected readonly List<string> output = new List<string>();

    protected GameTest()
    {
        Host.Reset();
        Host.Print = output.Add;
        Scenes.Register();
        UnityEngine.Random.InitState(1);
        SkillParent.canActiveSkill = true;
    }

    public void Dispose()
    {
        Host.Print = Console.WriteLine;
        Assert.DoesNotContain(output, l => l.StartsWith("error:"));
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Commands.Run(line);
        }
    }

    // Opens a scene as the start does and runs its first frame.
    protected void Open(string scene)
    {
        Host.LoadScene(scene);
        Run("wait 1");
    }

    protected static GameObject Obj(string name)
    {
        return Host.AllObjects().First(g => g.name == name);
    }

    protected static T Get<T>(string name)
    {
        return Obj(name).GetComponent<T>();
    }

    protected static IEnumerable<T> All<T>()
    {
        return Host.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>());
    }
}
