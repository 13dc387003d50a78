// Builds the init scene, which MenuInit loads beside the menu on the first launch: the platform
// SDK's start-up.
using UnityEngine;

public static class InitSceneBuilder
{
    public static void Build()
    {
        Scenes.Print("Init scene");
        new GameObject("VkSDK Init").AddComponent<VkSDKInit>();
    }
}
