using UnityEngine;

public class Displacement : MonoBehaviour
{
    
    private float speed;
    
    // Start is called before the first frame update
    void Start()
    {
        speed = 0.8f;
    }

    // Update is called once per frame
    public void Update()
    {
        // Only a one-finger drag scrolls. x moves by its horizontal delta times 0.8, so 50 px
        // gives 40.
        if (Input.touchCount == 1)
        {
            transform.Translate(Input.touches[0].deltaPosition.x * speed, 0, 0);
            // Past either bound it snaps to 1189 or 177.6. The Vector2 also sets y to 403.5 and z
            // to 0.
            if (transform.position.x >= 1190)
                transform.position = new Vector2(1189, 403.5f);

            if (transform.position.x <= 177.6f)
                transform.position = new Vector2(177.6f, 403.5f);

        }
    }
    public void Desplazar()
    {
        
    }
}
