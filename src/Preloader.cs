/*
 * Initializes translations and then loads the scene whose build index is GameInfo.NextScene.
 * Because isPro is set to true, the asynchronous path is taken, and the coroutine waits on the
 * load operation.
 */
using UnityEngine;
using System.Collections;

public class Preloader : MonoBehaviour
{
    private CurtainPanel curtain;
    private GameObject instantiatedCurtain;

	private bool isPro;
	
	private AsyncOperation operation;
	
	IEnumerator Start()
	{
		Translatable.Init();

		isPro = true;

		if (isPro)
		{
			operation = Application.LoadLevelAsync((int)GameInfo.NextScene);
			yield return operation;
		}
		else
		{
			Application.LoadLevel((int)GameInfo.NextScene);	
		}
	}

	void Update()
	{
		if (isPro)
		{
			if (Application.isLoadingLevel)
			{
				
			}
			else
			{
				
			}
		}
		else
		{
			
		}
	}
}
