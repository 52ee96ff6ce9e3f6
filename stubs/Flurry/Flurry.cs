// Stand-in for the Flurry analytics SDK: a session start is logged, nothing is sent.
using UnityEngine;

namespace Analytics
{
    public class Flurry
    {
        public static readonly Flurry Instance = new Flurry();

        public void StartSession(string iOSApiKey, string androidApiKey)
        {
            Debug.Log("[Flurry] session started with key " + androidApiKey);
        }
    }
}
