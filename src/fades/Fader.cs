/*
 * After start, each Update moves alpha by fadeDamp per second and repaints the Image in fadeColor.
 * Reaching 1 flips isFadeIn and loads fadeScene, and reaching 0 destroys the object.
 * DontDestroyOnLoad keeps it alive through that load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace fades
{
	/// <summary>
	/// Made by Initiate.Fade: fades to fadeColor, loads fadeScene, fades back and removes itself.
	/// </summary>
	public class Fader : MonoBehaviour
	{
		[HideInInspector]
		public bool start;
		[HideInInspector]
		public float fadeDamp;
		[HideInInspector]
		public string fadeScene;
		[HideInInspector]
		public Color fadeColor;
		private float alpha;
		private bool isFadeIn;
		private Image screen;

		void Awake()
		{
			DontDestroyOnLoad(gameObject);
			gameObject.AddComponent<Canvas>();
			screen = gameObject.AddComponent<Image>();
		}

		void Update()
		{
			if (!start)
				return;
			// deltaTime is scaled, so the fade stalls while timeScale is 0; with fadeDamp 2 each
			// half lasts 0.5 s.
			alpha += (isFadeIn ? -fadeDamp : fadeDamp) * Time.deltaTime;
			screen.color = new Color(fadeColor.r, fadeColor.g, fadeColor.b, Mathf.Clamp01(alpha));
			if (!isFadeIn && alpha >= 1)
			{
				isFadeIn = true;
				SceneManager.LoadScene(fadeScene);
			}
			else if (isFadeIn && alpha <= 0)
			{
				Destroy(gameObject);
			}
		}
	}
}
