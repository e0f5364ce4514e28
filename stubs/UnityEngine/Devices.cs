// Stand-in for Unity's device services: log, saved prefs, vibration, the Android bridge and Social.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    /// <summary>
    /// Ints kept in memory, read on first use from playerprefs.txt and written by Save.
    /// </summary>
    public static class PlayerPrefs
    {
        const string path = "playerprefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));

        public static void DeleteAll() => values = new Dictionary<string, int>();
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("handheld: vibrate");
    }

    /// <summary>
    /// A Java object on the phone, named after what was asked for; calls print what they send.
    /// </summary>
    public class AndroidJavaObject
    {
        readonly string javaName;

        public AndroidJavaObject(string javaName)
        {
            this.javaName = javaName;
        }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(fieldName);

        /// <summary>
        /// A bool call asks the phone, which has a vibrator; any other returns a Java object.
        /// </summary>
        public T Call<T>(string methodName, params object[] args) => typeof(T) == typeof(bool)
            ? (T)(object)true
            : (T)(object)new AndroidJavaObject(args.Length > 0 ? args[0].ToString() : methodName);

        public void Call(string methodName, params object[] args)
        {
            IEnumerable<object> shown = args.Select(a => a is long[] pattern ? "[" + string.Join(", ", pattern) + "]" : a);
            Console.WriteLine("android: " + javaName + "." + methodName + "(" + string.Join(", ", shown) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    /// <summary>
    /// Passes on to the active social platform.
    /// </summary>
    public static class Social
    {
        public static ISocialPlatform Active;

        public static ILocalUser localUser => Active.localUser;

        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportScore(long score, string board, Action<bool> callback);
    }

    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }
}
