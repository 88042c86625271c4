// Stand-in for the GameAnalytics plugin: each event is written as one line to standard output.
using System;

namespace GA
{
    public static class API
    {
        public static class Design
        {
            public static void NewEvent(string eventName, float? eventValue = null) { Console.WriteLine("GA design " + eventName + (eventValue.HasValue ? " " + eventValue : "")); }
        }

        public static class Business
        {
            public static void NewEvent(string eventName, string currency, int amount) { Console.WriteLine("GA business " + eventName + " " + currency + " " + amount); }
        }

        public static class Error
        {
            public static void NewEvent(GA_Error.SeverityType severity, string message) { Console.WriteLine("GA error " + severity + " " + message); }
        }
    }
}

// Imported only; the type gives the namespace a presence in the assembly.
namespace GA.SimpleJSON
{
    internal static class Imported { }
}

public class GA_Error
{
    public enum SeverityType { critical, error, warning, info, debug }
}
