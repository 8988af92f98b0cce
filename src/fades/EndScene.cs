using UnityEngine;

namespace fades {
	public class EndScene : MonoBehaviour {

      public GameObject JohnTrigg;
		public string scene;
		public Color MyColor;

	    /// <summary>
	    /// Sent when another object enters a trigger collider attached to this
	    /// object.
	    /// </summary>
	    /// <param name="other">The other Collider involved in this collision.</param>
	    void OnTriggerEnter(Collider other)
	    {
        if (other.gameObject == JohnTrigg)
		        {
			        endScene();
		        }
	    }

	    /// <summary>
	    /// Fades to scene in MyColor with a damp of 0.6, through a newly created Fader object.
	    /// </summary>
	    public void endScene()
	    {
		    Initiate.Fade (scene, MyColor, 0.6f);
	    }
    }
}
