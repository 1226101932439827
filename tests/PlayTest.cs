using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is shared: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A test plays through the start program's own scenes as a player types; the player's log is kept.</summary>
public abstract class PlayTest : IDisposable
{
    private readonly TextWriter error = Console.Error;
    private readonly StringWriter log = new StringWriter();
    protected Shell shell;

    protected PlayTest()
    {
        Console.SetError(log);
    }

    protected string Log => log.ToString();

    protected void Start(string scene)
    {
        shell = new Shell(scene);
    }

    protected string Do(params string[] lines) => string.Concat(lines.Select(shell.Do));

    /// <summary>GameScene with the first customer standing at the counter.</summary>
    protected void OpenShop()
    {
        Start("GameScene");
        Do("wait 1", "click OpenShopButton", "wait 6");
    }

    /// <summary>Hands out a cup, adds the ingredients, pours, labels and serves it, and waits for the next customer.</summary>
    protected void Serve(params int[] ingredients)
    {
        Do("click CupButton");
        Do(ingredients.Select(i => "click Ingredient" + i).ToArray());
        Do("click Pot", "click Cup", "click Cup", "wait 5");
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static bool On(string button) => Find<Button>(button).interactable;

    public void Dispose()
    {
        Console.SetError(error);
        Assert.DoesNotContain("Exception:", Log);
    }
}
