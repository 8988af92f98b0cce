/*
 * Starts a fade by creating an object named Fader and handing its Fader component the scene, color
 * and damp value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace fades
{
	public static class Initiate
	{
		public static void Fade(string scene, Color col, float Damp){
			GameObject init = new GameObject();
			init.name = "Fader";
			Fader fad = init.AddComponent<Fader>();
			fad.fadeDamp = Damp;
			fad.fadeScene = scene;
			fad.fadeColor = col;
			fad.start = true;
		}
	}

}
