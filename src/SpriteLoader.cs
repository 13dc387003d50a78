/*
 * Runs only when graphics quality is SD. It loads an asset bundle from disk and, for every loaded
 * SpriteRenderer, looks up a bundle sprite named like the current one with "SD" replaced by "HD".
 * When that sprite exists it replaces the renderer's sprite, and the bundle is then unloaded.
 */
using UnityEngine;
using System.Collections;

public class SpriteLoader : MonoBehaviour
{
    IEnumerator Start()
    {
        if(GraphicsInitializer.GraphicsQuality == Enums.GraphicsQuality.SD)
        {
            // Every "Assets" in the data path is replaced with "AssetBundles/". For example
            // ".../Project/Assets" becomes ".../Project/AssetBundles/ANDROID.unity3d".
            string url = "file://" + Application.dataPath.Replace("Assets", "AssetBundles/") + "ANDROID.unity3d";

            WWW www = new WWW(url);

            yield return www;

            if (www.error == null)
            {
				// FindObjectsOfTypeAll also returns inactive renderers and ones that are not in
				// the open scene, so those are swapped as well.
				SpriteRenderer[] renderers = Resources.FindObjectsOfTypeAll<SpriteRenderer>();

                AssetBundle bundle = www.assetBundle;

                foreach (SpriteRenderer renderer in renderers)
                {
					if(renderer.sprite != null && renderer.sprite.name != null)
					{
	                    string hdSpriteName = renderer.sprite.name;

	                    if (hdSpriteName.Contains("SD"))
	                    {
	                        hdSpriteName = hdSpriteName.Replace("SD", "HD");
	                    }

	                    // Load returns null when the bundle has no sprite of that name. In that
	                    // case the renderer keeps its sprite, and the Contains branch below only
	                    // logs.
	                    Sprite hdSprite = bundle.Load(hdSpriteName, typeof(Sprite)) as Sprite;

	                    if (hdSprite != null)
	                    {
	                        renderer.sprite = hdSprite;
	                    }
	                    else if(bundle.Contains(hdSpriteName))
	                    {
	                        Debug.Log("löyty");
	                    }
					}
                }

                // Unload(false) frees the bundle but keeps the sprites already loaded from it,
                // which the renderers now use.
                www.assetBundle.Unload(false);
				www.Dispose();
            }
            else
            {
                Debug.Log("Couldn't load spritebundles! Did you remember to build them?");
                
                if(www != null)
                {
                    www.Dispose();
                }
            }
        }
    }
}
