using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Fresh launches of the example, driven by its own commands.
/// </summary>
static class Play
{
    static StringWriter output;
    static StringWriter errors;

    /// <summary>
    /// What was logged as an error since the launch.
    /// </summary>
    public static string Errors => errors.ToString();

    /// <summary>
    /// A fresh launch over saved values such as "Coins=2000 ShipModel=3", then the commands.
    /// Returns what was printed since the launch.
    /// </summary>
    public static string Launch(string saved, params string[] commands)
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        foreach (string[] pair in saved.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')))
        {
            PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
        }
        output = new StringWriter();
        Console.SetOut(output);
        Console.SetError(errors = new StringWriter());
        Program.Launch();
        return Run(commands);
    }

    public static string Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
        return output.ToString();
    }

    /// <summary>
    /// A component of the newest object of that name, active or not.
    /// </summary>
    public static T Get<T>(string name) => UnityEngine.Object.FindObjectsOfType<GameObject>(true).Last(g => g.name == name).GetComponent<T>();
}
