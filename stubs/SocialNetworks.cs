// Stand-in for the phone's share-sheet plug-in: the share is written to the engine's log.
using UnityEngine;

public static class SocialNetworks
{
    public static void ShareURL(string title, string url) { Engine.Log("Share " + title + " " + url); }
}
