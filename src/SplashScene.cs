/*
 * Loads MenuScene asynchronously while the splash logo fades from black to white and a progress
 * bar grows. The bar's width is driven by elapsed time, not by the load operation's progress.
 */
using UnityEngine;
using System.Collections;

public class SplashScene : MonoBehaviour
{
    public GameObject Logo;
	public GameObject ProgressBar;
	private float i;

	private bool isPro;
	
	private AsyncOperation operation;

	void Awake()
	{
        // The logo is set to black before the first frame, so the fade in StartLoading starts from
        // black.
        Logo.renderer.material.SetColor("_Color", Color.black);
	}

	void Start ()
	{
		isPro = true;

		if (isPro)
		{
			StartCoroutine(StartLoading());
		}
		else
		{
            Logo.GetComponent<SplashFadeIn>().IsFading = false;
            Application.LoadLevel("MenuScene");
		}
	}
	
	IEnumerator StartLoading()
	{
        operation = Application.LoadLevelAsync("MenuScene");

		float timer = 0f;

		while (!operation.isDone)
		{
			// The bar timer gains 0.01 per second, so it would reach full width only after 100
			// seconds, and it stops growing at 1. The logo value i gains 4 per second, so the fade
			// takes about 0.25 s. At 60 fps that is roughly 0.067 per frame.
			timer += Time.deltaTime * 0.01f;

			if(i < 1f)
			{
                Logo.renderer.material.SetColor("_Color", new Color(i,i,i));
				i += Time.deltaTime * 4f;
			}
			else
			{
                Logo.renderer.material.SetColor("_Color", new Color(1f,1f,1f));
			}
			
			if(timer < 1f)
			{
				ProgressBar.transform.localScale = new Vector3(timer, 0.05f, 1f);
			}
			
			yield return null;
		}
	}
}
