// Stand-in for the Facebook SDK (sign-in and sharing). The SDK reports ready, nobody is logged in
// and a feed post answers cancelled, unless a test's own call logs in or sets the answer.
using System.Collections.Generic;

namespace Facebook
{
    public delegate void InitDelegate();
    public delegate void FacebookDelegate(FBResult result);

    public class FBResult
    {
        public string Text;
        public FBResult(string text) { Text = text; }
    }

    public static class FB
    {
        static bool loggedIn;
        static string feedAnswer;

        public static bool IsLoggedIn => loggedIn;

        public static void Init(InitDelegate onInitComplete) { onInitComplete?.Invoke(); }

        public static void Login(string scope, FacebookDelegate callback)
        {
            callback?.Invoke(new FBResult(loggedIn ? "{\"access_token\":\"test\"}" : "{\"error\":\"not logged in\"}"));
        }

        public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
            string picture, string mediaSource, string actionName, string actionLink, string reference,
            Dictionary<string, string[]> properties, FacebookDelegate callback)
        {
            callback?.Invoke(new FBResult(feedAnswer ?? "{\"cancelled\":true}"));
        }

        // Test-only: nothing in the game, the example or the stand-ins calls these.
        public static void SetLoggedInForTest(bool value) { loggedIn = value; }
        public static void SetFeedAnswerForTest(string text) { feedAnswer = text; }
    }
}
